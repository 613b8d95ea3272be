/*
 * Starts the main form only when no other process with the same name is running in the current
 * user session.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace Export_Wlan_Profiles
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Remains 0 when only this process is found; otherwise the loop also counts this
            // process, so a value above 1 means another copy is in the same session.
            var runningInstances = 0;
            Process[] proc = Process.GetProcessesByName(Process.GetCurrentProcess().ProcessName);
            if (proc.Length > 1)
            {
                Process cur = Process.GetCurrentProcess();
                for (int i = 0; i < proc.Length; i++)
                {
                    if (proc[i].SessionId == cur.SessionId)
                        runningInstances++;
                }
            }
            if (runningInstances > 1)
            {
                // No message loop is running yet, so Main simply returns and no window appears.
                Application.Exit();
            }
            else
            {
                
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new ExportProfiles());
            }
            
        }
    }
}
