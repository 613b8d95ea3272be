/*
 * Removes an event source and then its event log, and uses the exit code to report whether the log
 * was deleted.
 */
using System;
using System.Diagnostics;

namespace LpuEventLogUninstall
{
    class Program
    {
        private const string Source = "Evritra Patch Utility";
        private const string LogName = "Evritra-Evritra Patch Utility/Admin";

        static int Main(string[] args)
        {
            // Stays 1 when the log does not exist, even if the source was just removed.
            int result = 1;
            try
            {
                if (EventLog.SourceExists(Source))
                {
                    EventLog.DeleteEventSource(Source);
                }
                if (EventLog.Exists(LogName))
                {
                    EventLog.Delete(LogName);
                    result = 0;
                }
            }
            catch (Exception)
            {
                // An exception from any lookup or delete returns -1.
                result = -1;
            }
            return result;
        }
    }
}
