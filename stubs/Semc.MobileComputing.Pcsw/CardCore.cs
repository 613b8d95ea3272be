// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the card core, one
// session on the simulated module (Module.cs). Start finds the module and reads it; a poll every
// two seconds refreshes service and signal and counts the traffic of an open connection. The SMS
// and phonebook parts are in the Messages*/Phonebook* files and hook in through the partial
// methods StartMessages and StopMessages.
using System.Threading;
using Semc.MobileComputing.Pcsw.Device;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class CardCore : ICardCore
    {
        private const int PollMilliseconds = 2000;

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
        private bool myUcs2;
        private Timer myPoll;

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

        /// <summary>The function level last sent to the radio, as GetRegistryLastCfun read it.</summary>
        public int LastCfunSent
        {
            get { return myLastCfunSent; }
        }

        internal int LastCfun
        {
            set { myLastCfunSent = value; }
        }

        partial void StartMessages();
        partial void StopMessages();

        public void Start()
        {
            LogString(LogLevels.Logic, "CardCore Start");
            PowerUp();
            myPoll = new Timer(delegate(object state) { Poll(); }, null, PollMilliseconds, PollMilliseconds);
        }

        public void Stop()
        {
            LogString(LogLevels.Logic, "CardCore Stop");
            if (myPoll != null)
                myPoll.Dispose();
            myPoll = null;
            PowerDown();
        }

        public void SetUcs2State(bool on)
        {
            myUcs2 = on;
        }

        public void SetConnectionType(bool ndis)
        {
            myConnection.ConnectionTypeNdis = ndis;
        }

        public void LogString(LogLevels level, string text)
        {
            Log.TheLog().Add(level, text);
        }

        /// <summary>The module is found and answers: it is read from scratch.</summary>
        internal void PowerUp()
        {
            myStartup.CardFound.IsFound = (myDevice != null);
            myStartup.CardFound.IsValid = true;
            myStartup.CardFound.Notify();
            if (!myStartup.CardFound.IsFound)
                return;
            myHardware.PowerUp();
            myStartup.Communicating.DriverVersion = SimulatedModule.DriverVersion;
            myStartup.Communicating.IsCommunicating = true;
            myStartup.Communicating.IsValid = true;
            myStartup.Communicating.Notify();
            myStartup.Inserted.IsInserted = true;
            myStartup.Inserted.IsValid = true;
            myStartup.Inserted.Notify();
            myGps.PowerUp(myGpsDevice != null);
            UpdateService();
            StartMessages();
        }

        /// <summary>The module stops answering (stop, reset): the connection and the radio drop.</summary>
        internal void PowerDown()
        {
            StopMessages();
            myConnection.Drop();
            myGps.DisableGPS();
            myHardware.Radio.IsOn = false;
            myHardware.Radio.FunctionLevel = 0;
            myHardware.Radio.Notify();
            myStartup.Communicating.IsCommunicating = false;
            myStartup.Communicating.Notify();
            myStartup.Inserted.IsInserted = false;
            myStartup.Inserted.Notify();
            myNetwork.Update();
        }

        /// <summary>Radio or SIM changed: service follows; without service the connection and GPS drop.</summary>
        internal void UpdateService()
        {
            myNetwork.Update();
            if (!myNetwork.Service.HasService)
                myConnection.Drop();
            if (!myHardware.Radio.IsOn)
                myGps.DisableGPS();
        }

        private void Poll()
        {
            if (!myStartup.Communicating.IsCommunicating)
                return;
            myNetwork.Update();
            myConnection.Tick();
        }
    }
}
