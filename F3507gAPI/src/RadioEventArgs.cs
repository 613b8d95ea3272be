using System;

namespace F3507gAPI
{
    /// <summary>Radio switched on or off; a snapshot taken when the args are built.</summary>
    public class RadioEventArgs : EventArgs
    {
        private bool myIsOn;

        internal RadioEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            myIsOn = myDevice.CardCore.Hardware.Radio.IsOn;
        }

        public bool IsOn
        {
            get { return myIsOn; }
        }
    }
}
