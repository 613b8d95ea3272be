/*
 * Lists .NET Framework releases and their service packs as a single enumeration.
 */
namespace Access_Connections
{
        /// <summary>
        /// Members take implicit values in declaration order, from Framework2 as 0 to
        /// Framework4Full as 9.
        /// </summary>
        public enum EDotNet
        {
                Framework2,
                Framework2SP1,
                Framework2SP2,
                Framework3,
                Framework3SP1,
                Framework3SP2,
                Framework35,
                Framework35SP1,
                Framework4Client,
                Framework4Full,
        }
}
