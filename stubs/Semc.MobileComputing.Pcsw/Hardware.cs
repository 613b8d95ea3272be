// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the module's
// hardware (radio, SIM lock, identity, PIN facility lock, authentication data).
namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Hardware
    {
        private CardCore myCard;
        private RadioData myRadio = new RadioData();
        private LockData myLock = new LockData();
        private InformationData myInformation = new InformationData();
        private FacilityLockDataData myFacilityLockData = new FacilityLockDataData();

        internal Hardware(CardCore card)
        {
            myCard = card;
        }

        public RadioData Radio { get { return myRadio; } }
        public LockData Lock { get { return myLock; } }
        public InformationData Information { get { return myInformation; } }
        public FacilityLockDataData FacilityLockData { get { return myFacilityLockData; } }

        public void EnableGsmRadio(int functionLevel) { }
        public void DisableGsmRadio() { }
        public int GetRegistryLastCfun() { return 1; }
        public void ResetModule() { }
        public void FacilityLockScControl(string pin, bool enable) { }
        public void FacilityLockScChangePin(string oldPin, string newPin) { }
        public void SetPapChapData(PapChapEntry entry) { }
        public void Unlock(string pin) { }
        public void UnlockPuk(string puk, string pin) { }
    }

    public partial class RadioData : DataAbstractBase
    {
        public bool IsOn { get; internal set; }
        public int FunctionLevel { get; internal set; }
        public bool W_DisableIsBlocking { get; internal set; }
    }

    public partial class LockData : DataAbstractBase
    {
        public LockType Lock { get; internal set; }
        public bool IsSimInserted { get; internal set; }
        public bool IsSimLocked { get; internal set; }
    }

    public partial class InformationData : DataAbstractBase
    {
        public string SerialNumber { get; internal set; }
        public string Model { get; internal set; }
        public string FwBuildDate { get; internal set; }
        public string HardwareVersion { get; internal set; }
        public string Version { get; internal set; }
        public bool ResetDone { get; internal set; }
    }

    public partial class FacilityLockDataData : DataAbstractBase
    {
        public bool IsActiveSC { get; internal set; }
    }

    public struct PapChapEntry
    {
        public int index;
        public BearerType bearerType;
        public string userID;
        public string password;
        public string authenticationProtocols;
        public bool ask4password;
    }
}
