using System;

namespace F3507gAPI
{
    /// <summary>Result of a PIN or PUK sent with SIMVerify.</summary>
    public class SIMUnlockEventArgs : EventArgs
    {
        private bool mySuccess;

        internal SIMUnlockEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            mySuccess = myDevice.CardCore.Hardware.UnlockResult.Success;
        }

        public bool Success
        {
            get { return mySuccess; }
        }
    }
}
