// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the module's GPS
// receiver (control, device found, receiver status).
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
        }

        public GPSControlData GPSControl { get { return myGPSControl; } }
        public GPSDeviceFoundData GPSDeviceFound { get { return myGPSDeviceFound; } }
        public GPSReceiverStatusData GPSReceiverStatus { get { return myGPSReceiverStatus; } }

        public bool EnableGPS(GPSMode mode, int fixInterval) { return false; }
        public void DisableGPS() { }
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
