using System.Windows;

namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        /// <summary>
        /// Never null after startup; an empty array when no arguments were given.
        /// </summary>
        public static string[] CommandLineArgs;

        private void App_Startup(object sender, StartupEventArgs e)
        {
            CommandLineArgs = new string[e.Args.Length];

            if (e.Args.Length > 0)
            {
                CommandLineArgs = e.Args; 
            }
        }

        /// <summary>
        /// Marking every UI-thread exception handled keeps the application running; the error is
        /// traced.
        /// </summary>
        private void App_DispatcherUnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            System.Diagnostics.Trace.TraceError(e.Exception.ToString());
            e.Handled = true;
        }
    }
}
