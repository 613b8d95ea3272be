/*
 * Holds the GPS receiver's on/off state, copied once from the card's receiver status when the args
 * are built, so later changes don't alter it.
 */
using System;

namespace F3507gAPI
{
    /// <summary>GPS receiver switched on or off.</summary>
    public class GPSStatusEventArgs : EventArgs
    {
        private bool myIsOn;

        internal GPSStatusEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            myIsOn = myDevice.CardCore.GPS.GPSReceiverStatus.GPSReceiverOn;
        }

        public bool IsOn
        {
            get { return myIsOn; }
        }
    }
}
