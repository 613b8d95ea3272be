namespace F3507gAPI.Resources
{
    using System.Resources;

    /// <summary>The error texts, one per Errors member name.</summary>
    internal class ErrorMsgs
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("F3507gAPI.Resources.ErrorMsgs", typeof(ErrorMsgs).Assembly);
                return resourceMan;
            }
        }
    }
}
