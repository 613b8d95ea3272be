// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): subscriber data of
// the SIM (IMSI, country and network codes, ICCID, own number), readable once the SIM is unlocked.
namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Subscriber
    {
        private SimData mySim = new SimData();
        private SubscriberNetworkData myNetwork = new SubscriberNetworkData();

        public SimData Sim { get { return mySim; } }
        public SubscriberNetworkData Network { get { return myNetwork; } }

        internal void SimReady(bool ready)
        {
            mySim.Imsi = ready ? SimulatedModule.Imsi : "";
            mySim.MobileCountryCode = ready ? SimulatedModule.MobileCountryCode : 0;
            mySim.MobileNetworkCode2Digit = ready ? SimulatedModule.MobileNetworkCode : 0;
            mySim.MobileNetworkCode3Digit = ready ? SimulatedModule.MobileNetworkCode : 0;
            mySim.MncLengthEfad = ready ? MncLengthType.Dd : MncLengthType.Unknown;
            mySim.MncLengthOperator = ready ? MncLengthType.Dd : MncLengthType.Unknown;
            mySim.IsValid = ready;
            myNetwork.ICCID = ready ? SimulatedModule.Iccid : "";
            myNetwork.VoicemailNumber = ready ? SimulatedModule.OwnNumber : "";
            myNetwork.IsValid = ready;
        }
    }

    public partial class SimData : DataAbstractBase
    {
        public string Imsi { get; internal set; }
        public int MobileCountryCode { get; internal set; }
        public int MobileNetworkCode2Digit { get; internal set; }
        public int MobileNetworkCode3Digit { get; internal set; }
        public MncLengthType MncLengthEfad { get; internal set; }
        public MncLengthType MncLengthOperator { get; internal set; }
    }

    public partial class SubscriberNetworkData : DataAbstractBase
    {
        public string ICCID { get; internal set; }
        public string VoicemailNumber { get; internal set; }
    }
}
