/*
 * Reads the SIM lock state and its error code through the core's GetSIMLockState, once, when the
 * args are built.
 */
using System;

namespace F3507gAPI
{
    /// <summary>SIM lock state, as GetSIMLockState reads it.</summary>
    public class SIMLockStatusEventArgs : EventArgs
    {
        private LockType myLock;
        private int myErrorCode;

        internal SIMLockStatusEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            // The ref parameter lets GetSIMLockState write the error code straight into
            // myErrorCode.
            myLock = myDevice.GetSIMLockState(ref myErrorCode);
        }

        public LockType Lock
        {
            get { return myLock; }
        }

        public int ErrorCode
        {
            get { return myErrorCode; }
        }
    }
}
