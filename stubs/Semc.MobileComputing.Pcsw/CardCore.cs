// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the card core, a
// simulated module kept in memory. The SMS and phonebook parts are in the Messages*/Phonebook* files.
using Semc.MobileComputing.Pcsw.Device;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class CardCore : ICardCore
    {
        private IDevice myDevice;
        private IRas myRas;
        private IGpsDevice myGpsDevice;
        private Hardware myHardware;
        private Connection myConnection;
        private Network myNetwork;
        private Subscriber mySubscriber = new Subscriber();
        private Startup myStartup = new Startup();
        private Gps myGps;
        private int myLastCfunSent = 1;

        public CardCore(IDevice device, IRas ras, IGpsDevice gpsDevice)
        {
            myDevice = device;
            myRas = ras;
            myGpsDevice = gpsDevice;
            myHardware = new Hardware(this);
            myConnection = new Connection(this);
            myNetwork = new Network(this);
            myGps = new Gps(this);
        }

        public Hardware Hardware { get { return myHardware; } }
        public Connection Connection { get { return myConnection; } }
        public Network Network { get { return myNetwork; } }
        public Subscriber Subscriber { get { return mySubscriber; } }
        public Startup Startup { get { return myStartup; } }
        public Gps GPS { get { return myGps; } }

        public int LastCfunSent
        {
            get { return myLastCfunSent; }
        }

        public void Start() { }
        public void Stop() { }
        public void SetUcs2State(bool on) { }
        public void SetConnectionType(bool ndis) { }

        public void LogString(LogLevels level, string text)
        {
            Log.TheLog().Add(level, text);
        }
    }
}
