// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the card log. Lines
// given to it are kept; SaveLog writes them to a file.
using System;
using System.Collections.Generic;
using System.IO;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Log
    {
        private static Log ourLog = new Log();
        private static bool ourSaveToFileSupported;
        private List<string> myLines = new List<string>();

        public static void SaveToFileSupported(bool supported)
        {
            ourSaveToFileSupported = supported;
        }

        public static Log TheLog()
        {
            return ourLog;
        }

        /// <summary>Keeps the line once saving to a file is supported (the API turns it on).</summary>
        internal void Add(LogLevels level, string text)
        {
            if (!ourSaveToFileSupported)
                return;
            lock (myLines)
                myLines.Add(DateTime.Now.ToString("HH:mm:ss.fff") + " " + level + " " + text);
        }

        public bool SaveLog(string fileName)
        {
            try
            {
                lock (myLines)
                    File.WriteAllLines(fileName, myLines.ToArray());
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
