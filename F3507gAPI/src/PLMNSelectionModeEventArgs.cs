/*
 * Snapshots the card's operator selection mode and turns its Success flag into an Errors code when
 * the args are built.
 */
using System;

namespace F3507gAPI
{
    /// <summary>Operator selection mode after SetPLMNSelectionMode (0 automatic, 1 manual).</summary>
    public class PLMNSelectionModeEventArgs : EventArgs
    {
        private int myMode;
        private int myErrorCode;

        internal PLMNSelectionModeEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            myMode = myDevice.CardCore.Network.PLMNSelection.Mode;
            // Success gives Errors.SUCCESS and any failure gives WRONG_INPUT_PARAM; no other codes
            // are produced.
            myErrorCode = myDevice.CardCore.Network.PLMNSelection.Success ? (int)Errors.SUCCESS : (int)Errors.WRONG_INPUT_PARAM;
        }

        public int Mode
        {
            get { return myMode; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
        }
    }
}
