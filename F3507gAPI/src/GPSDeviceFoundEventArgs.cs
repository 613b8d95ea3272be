/*
 * Carries whether the GPS device is present and its COM port, copied from the card when the
 * argument is built so later changes on the card don't alter it.
 */
using System;

namespace F3507gAPI
{
    /// <summary>GPS device found or lost, with its COM port.</summary>
    public class GPSDeviceFoundEventArgs : EventArgs
    {
        private bool myIsFound;
        private int myComPort;

        internal GPSDeviceFoundEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            myIsFound = myDevice.CardCore.GPS.GPSDeviceFound.IsFound;
            // The port is copied even when IsFound is false, so it is meaningful only together
            // with IsFound.
            myComPort = myDevice.CardCore.GPS.GPSDeviceFound.GPSComPortNumber;
        }

        public bool IsFound
        {
            get { return myIsFound; }
        }

        public int ComPort
        {
            get { return myComPort; }
        }
    }
}
