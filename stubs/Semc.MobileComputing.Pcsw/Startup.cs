// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): start-up state of
// the module (found, communicating, inserted).
namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Startup
    {
        private CardFoundData myCardFound = new CardFoundData();
        private CommunicatingData myCommunicating = new CommunicatingData();
        private InsertedData myInserted = new InsertedData();

        public CardFoundData CardFound
        {
            get { return myCardFound; }
        }

        public CommunicatingData Communicating
        {
            get { return myCommunicating; }
        }

        public InsertedData Inserted
        {
            get { return myInserted; }
        }
    }

    public partial class CardFoundData : DataAbstractBase
    {
        public bool IsFound { get; internal set; }
    }

    public partial class CommunicatingData : DataAbstractBase
    {
        public bool IsCommunicating { get; internal set; }
        public string DriverVersion { get; internal set; }
    }

    public partial class InsertedData : DataAbstractBase
    {
        public bool IsInserted { get; internal set; }
    }
}
