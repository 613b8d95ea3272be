// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the network
// (service, signal, operator list and selection).
namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Network
    {
        private CardCore myCard;
        private ServiceData myService = new ServiceData();
        private SignalData mySignal = new SignalData();
        private PlmnSearchData myPLMN = new PlmnSearchData();
        private PLMNSelectionData myPLMNSelection = new PLMNSelectionData();

        internal Network(CardCore card)
        {
            myCard = card;
        }

        public ServiceData Service { get { return myService; } }
        public SignalData Signal { get { return mySignal; } }
        public PlmnSearchData PLMN { get { return myPLMN; } }
        public PLMNSelectionData PLMNSelection { get { return myPLMNSelection; } }

        public void GetPLMNList() { }
        public void SetPLMNSelectionMode(int mode, string networkCode, int rat) { }
    }

    public partial class ServiceData : DataAbstractBase
    {
        public bool HasService { get; internal set; }
        public ServiceType ServiceType { get; internal set; }
        public RegistrationType Registration { get; internal set; }
        public string Plmn { get; internal set; }
        public string LongOperatorName { get; internal set; }
        public string ShortOperatorName { get; internal set; }
        public string CellId { get; internal set; }
    }

    public partial class SignalData : DataAbstractBase
    {
        public int Bars { get; internal set; }
    }

    public partial class PlmnSearchData : DataAbstractBase
    {
        public bool Searching { get; internal set; }
    }

    public partial class PLMNSelectionData : DataAbstractBase
    {
        public bool IsSettingSelection { get; internal set; }
        public int Mode { get; internal set; }
    }
}
