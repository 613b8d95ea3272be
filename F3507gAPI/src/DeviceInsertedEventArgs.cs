/*
 * Captures, at construction, whether the card is found, as a snapshot. ErrorCode is always
 * Success, because no other value is ever assigned.
 */
using System;

namespace F3507gAPI
{
    public class DeviceInsertedEventArgs : EventArgs
    {
        private bool myIsInserted;
        private int myErrorCode;

        internal DeviceInsertedEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            // Read once; a later removal or insertion does not change this value.
            myIsInserted = myDevice.CardCore.Startup.CardFound.IsFound;
            myErrorCode = (int)ErrorCodes.Success;
        }

        public bool IsInserted
        {
            get { return myIsInserted; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
        }
    }
}
