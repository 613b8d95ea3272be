/*
 * Reports the outcome of a SIM lock or SIM password change, read from the card's facility lock
 * data when the argument is built.
 */
using System;

namespace F3507gAPI
{
    /// <summary>Result of SetSIMLock or SetSIMPassword: SUCCESS, or WRONG_INPUT_PARAM for a wrong PIN.</summary>
    public class FacilityLockEventArgs : EventArgs
    {
        private bool myIsActive;
        private int myErrorCode;

        internal FacilityLockEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            myIsActive = myDevice.CardCore.Hardware.FacilityLockData.IsActiveSC;
            // Only two codes are possible. Any failed operation maps to WRONG_INPUT_PARAM (1010),
            // whatever the cause.
            myErrorCode = myDevice.CardCore.Hardware.FacilityLockData.Success ? (int)Errors.SUCCESS : (int)Errors.WRONG_INPUT_PARAM;
        }

        public bool IsActive
        {
            get { return myIsActive; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
        }
    }
}
