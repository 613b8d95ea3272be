// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the module's GPS
// receiver (control, device found, receiver status). It runs only while the radio is on.
namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Gps
    {
        private CardCore myCard;
        private GPSControlData myGPSControl = new GPSControlData();
        private GPSDeviceFoundData myGPSDeviceFound = new GPSDeviceFoundData();
        private GPSReceiverStatusData myGPSReceiverStatus = new GPSReceiverStatusData();

        internal Gps(CardCore card)
        {
            myCard = card;
            myGPSControl.Mode = GPSMode.Disabled;
            myGPSControl.FixInterval = 1;
        }

        public GPSControlData GPSControl { get { return myGPSControl; } }
        public GPSDeviceFoundData GPSDeviceFound { get { return myGPSDeviceFound; } }
        public GPSReceiverStatusData GPSReceiverStatus { get { return myGPSReceiverStatus; } }

        internal void PowerUp(bool found)
        {
            lock (SimulatedModule.Sync)
            {
                myGPSDeviceFound.IsFound = found;
                myGPSDeviceFound.GPSComPortNumber = found ? SimulatedModule.GpsComPort : 0;
                myGPSDeviceFound.IsValid = true;
                myGPSControl.IsValid = found;
                myGPSReceiverStatus.IsValid = found;
            }
            myGPSDeviceFound.Notify();
            if (!found)
                DisableGPS();
        }

        /// <summary>Starts the receiver in the mode with the fix interval (seconds); false without a GPS device or radio.</summary>
        public bool EnableGPS(GPSMode mode, int fixInterval)
        {
            lock (SimulatedModule.Sync)
            {
                if (!myGPSDeviceFound.IsFound || !myCard.Hardware.Radio.IsOn)
                    return false;
                myGPSControl.Mode = mode;
                myGPSControl.FixInterval = fixInterval;
                myGPSReceiverStatus.GPSReceiverOn = true;
            }
            myCard.LogString(LogLevels.Logic, "GPS " + mode + " " + fixInterval);
            myGPSControl.Notify();
            myGPSReceiverStatus.Notify();
            return true;
        }

        public void DisableGPS()
        {
            lock (SimulatedModule.Sync)
            {
                if (!myGPSReceiverStatus.GPSReceiverOn)
                    return;
                myGPSControl.Mode = GPSMode.Disabled;
                myGPSReceiverStatus.GPSReceiverOn = false;
            }
            myCard.LogString(LogLevels.Logic, "GPS off");
            myGPSControl.Notify();
            myGPSReceiverStatus.Notify();
        }
    }

    public partial class GPSControlData : DataAbstractBase
    {
        public GPSMode Mode { get; internal set; }
        public int FixInterval { get; internal set; }
    }

    public partial class GPSDeviceFoundData : DataAbstractBase
    {
        public bool IsFound { get; internal set; }
        public int GPSComPortNumber { get; internal set; }
    }

    public partial class GPSReceiverStatusData : DataAbstractBase
    {
        public bool GPSReceiverOn { get; internal set; }
    }
}
