using System;

namespace F3507gAPI
{
    /// <summary>Attempts left for the code the SIM asks for (the PIN, or the PUK once the PIN is blocked).</summary>
    public class SIMUnlockRetryEventArgs : EventArgs
    {
        private int myRetries;

        internal SIMUnlockRetryEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            myRetries = myDevice.CardCore.Hardware.Lock.Retries;
        }

        public int Retries
        {
            get { return myRetries; }
        }
    }
}
