/*
 * Takes the signal bar count and its error code from the core's GetRssiBar once, at construction;
 * later signal changes don't alter them.
 */
using System;

namespace F3507gAPI
{
    /// <summary>Signal strength in bars, as GetRssiBar reads it.</summary>
    public class SignalStrengthEventArgs : EventArgs
    {
        private int myBars;
        private int myErrorCode;

        internal SignalStrengthEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            // The ref parameter lets GetRssiBar fill myErrorCode directly.
            myBars = myDevice.GetRssiBar(ref myErrorCode);
        }

        public int Bars
        {
            get { return myBars; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
        }
    }
}
