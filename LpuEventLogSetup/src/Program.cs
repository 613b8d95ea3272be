/*
 * Registers an event source under a named log when it is not yet registered, and reports the
 * outcome through the process exit code.
 */
using System;
using System.Diagnostics;

namespace LpuEventLogSetup
{
    internal class Program
    {
        private const string Source  = "Evritra Patch Utility";
        private const string LogName = "Evritra-Evritra Patch Utility/Admin";

        private static int Main(string[] args)
        {
            // Stays 1 when the source already exists, so an exit code of 1 means nothing was
            // changed.
            int rc = 1;
            try
            {
                if (!EventLog.SourceExists(Source))
                {
                    EventLog.CreateEventSource(Source, LogName);
                    rc = 0;
                }
            }
            catch (Exception)
            {
                // Any exception from the check or the registration, such as lacking rights, gives
                // -1.
                rc = -1;
            }
            return rc;
        }
    }
}
