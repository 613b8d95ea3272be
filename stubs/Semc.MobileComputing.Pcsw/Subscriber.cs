// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): subscriber data of
// the SIM (IMSI, country and network codes, ICCID, numbers).
namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Subscriber
    {
        private SimData mySim = new SimData();
        private SubscriberNetworkData myNetwork = new SubscriberNetworkData();

        public SimData Sim { get { return mySim; } }
        public SubscriberNetworkData Network { get { return myNetwork; } }
    }

    public partial class SimData : DataAbstractBase
    {
        public string Imsi { get; internal set; }
        public string MobileCountryCode { get; internal set; }
        public string MobileNetworkCode2Digit { get; internal set; }
        public string MobileNetworkCode3Digit { get; internal set; }
        public MncLengthType MncLengthEfad { get; internal set; }
        public MncLengthType MncLengthOperator { get; internal set; }
    }

    public partial class SubscriberNetworkData : DataAbstractBase
    {
        public string ICCID { get; internal set; }
        public string VoicemailNumber { get; internal set; }
    }
}
