/*
 * Copies the card's connection duration and byte counters at construction. A handler therefore
 * sees fixed values even as the card's counters keep moving. Only the device wrapper can create
 * it.
 */
using System;

namespace F3507gAPI
{
    /// <summary>Byte counters and duration of the current data connection.</summary>
    public class ConnectionStatisticsEventArgs : EventArgs
    {
        private long myMilliseconds;
        private long myRxBytes;
        private long myTxBytes;

        internal ConnectionStatisticsEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            // All three values come from the same statistics object, read one after another.
            myMilliseconds = myDevice.CardCore.Connection.Statistics.Milliseconds;
            myRxBytes = myDevice.CardCore.Connection.Statistics.RxBytes;
            myTxBytes = myDevice.CardCore.Connection.Statistics.TxBytes;
        }

        public long Milliseconds
        {
            get { return myMilliseconds; }
        }

        public long RxBytes
        {
            get { return myRxBytes; }
        }

        public long TxBytes
        {
            get { return myTxBytes; }
        }
    }
}
