/*
 * Copies the card's GPS mode and fix interval when the argument is built.
 */
using System;

namespace F3507gAPI
{
    /// <summary>GPS mode and fix interval after a change.</summary>
    public class GPSModeChangedEventArgs : EventArgs
    {
        private GPSMode myMode;
        private int myFixInterval;

        internal GPSModeChangedEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            // A plain cast, so a card mode number with no GPSMode member, such as 7, passes
            // through as an unnamed value.
            myMode = (GPSMode)myDevice.CardCore.GPS.GPSControl.Mode;
            myFixInterval = myDevice.CardCore.GPS.GPSControl.FixInterval;
        }

        public GPSMode Mode
        {
            get { return myMode; }
        }

        public int FixInterval
        {
            get { return myFixInterval; }
        }
    }
}
