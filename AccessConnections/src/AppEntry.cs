using System;
using System.Runtime.CompilerServices;
using System.Windows;
using Access_Connections.Resource;

namespace Access_Connections
{
    public class AppEntry
    {
        /// <summary>
        /// Startup object.
        /// </summary>
        private class Startup
        {
            /// <summary>
            /// Main method.
            /// </summary>
            [STAThread]
            public static void Main()
            {
                // WPF needs .NET 3.0 or later, so 3.0 or 4.0 Full is accepted. Both enum values
                // are checked before any WPF type is touched, because App cannot load without
                // them.
                if (CDotNETChecker.IsDotNetInstalled(EDotNet.Framework3) ||
                    CDotNETChecker.IsDotNetInstalled(EDotNet.Framework4Full))
                {
                    // WPF startup
                    WPFAppStart();
                }
                else
                {
                    // Both alternatives are listed, since installing either one lets the app
                    // start. The resource string gives the dialog title.
                    CDotNETChecker.DisplayErrorDlg(AccessConnectionsResource.AccessConnections,
                        new EDotNet[] { EDotNet.Framework3, EDotNet.Framework4Full });
                }
            }

            /// <summary>
            /// Code here will cause App class to be loaded without WPF exception.
            /// </summary>
            [MethodImpl(MethodImplOptions.NoInlining)]
            public static void WPFAppStart()
            {
                // Run application
                var app = new App();
                // InitializeComponent has to run before Run so the resources and startup settings
                // from the App markup are in place.
                app.InitializeComponent();
                app.Run();
            }
        }
    }
}
