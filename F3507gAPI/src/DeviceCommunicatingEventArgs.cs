/*
 * Captures, when the event is built, whether the card is communicating, as a snapshot. ErrorCode
 * is always Success, since the constructor assigns nothing else.
 */
using System;
using Semc.MobileComputing.Pcsw;
using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI
{
    public class DeviceCommunicatingEventArgs : EventArgs
    {
        private bool myIsCommunicating;
        private int myErrorCode;

        internal DeviceCommunicatingEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            // Read once here; later changes in the card's communicating state do not update this
            // instance.
            myIsCommunicating = myDevice.CardCore.Startup.Communicating.IsCommunicating;
            myErrorCode = (int)ErrorCodes.Success;
        }

        public bool IsCommunicating
        {
            get { return myIsCommunicating; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
        }
    }
}
