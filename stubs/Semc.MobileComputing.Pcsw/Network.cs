// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the network
// (service, signal, operator search and selection). Service needs the radio on and the SIM
// unlocked; the module camps on the home network or the manually selected one.
using System.Collections.Generic;
using System.Threading;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Network
    {
        private CardCore myCard;
        private ServiceData myService = new ServiceData();
        private SignalData mySignal = new SignalData();
        private PlmnSearchData myPLMN = new PlmnSearchData();
        private PLMNSelectionData myPLMNSelection = new PLMNSelectionData();
        private string mySelectedPlmn = SimulatedModule.HomePlmn;

        internal Network(CardCore card)
        {
            myCard = card;
            myPLMNSelection.Mode = 0;
            myPLMNSelection.Success = true;
            myPLMNSelection.IsValid = true;
            myPLMN.IsValid = true;
        }

        public ServiceData Service { get { return myService; } }
        public SignalData Signal { get { return mySignal; } }
        public PlmnSearchData PLMN { get { return myPLMN; } }
        public PLMNSelectionData PLMNSelection { get { return myPLMNSelection; } }

        /// <summary>Recomputes the service from the radio and the SIM; tells the subscribers.</summary>
        internal void Update()
        {
            lock (SimulatedModule.Sync)
            {
                Hardware hardware = myCard.Hardware;
                PlmnEntry cell = null;
                if (hardware.Radio.IsOn && (hardware.Lock.Lock == LockType.Ready))
                {
                    // Function level 5 is GSM only, 6 WCDMA only; automatic prefers WCDMA.
                    foreach (PlmnEntry entry in SimulatedModule.Networks)
                    {
                        if ((entry.NetworkCode != mySelectedPlmn)
                            || ((hardware.Radio.FunctionLevel == (int)FunctionLevelType.Gsm) && (entry.Rat != RATType.Gsm))
                            || ((hardware.Radio.FunctionLevel == (int)FunctionLevelType.Wcdma) && (entry.Rat != RATType.Wcdma)))
                            continue;
                        if ((cell == null) || (entry.Rat == RATType.Wcdma))
                            cell = entry;
                    }
                }
                myService.HasService = (cell != null);
                myService.ServiceType = (cell == null) ? ServiceType.None : ((cell.Rat == RATType.Gsm) ? ServiceType.Gsm : ServiceType.Wcdma);
                myService.Registration = (cell == null) ? RegistrationType.None
                    : ((cell.NetworkCode == SimulatedModule.HomePlmn) ? RegistrationType.Home : RegistrationType.Roaming);
                myService.Plmn = (cell == null) ? "" : cell.NetworkCode;
                myService.LongOperatorName = (cell == null) ? "" : cell.LongName;
                myService.ShortOperatorName = (cell == null) ? "" : cell.ShortName;
                myService.CellId = (cell == null) ? "" : cell.CellId;
                myService.IsValid = true;
                mySignal.Bars = (cell == null) ? 0 : cell.Bars;
                mySignal.IsValid = true;
            }
            myService.Notify();
            mySignal.Notify();
        }

        /// <summary>Searches the networks in reach; the result comes as a PLMN change a moment later.</summary>
        public void GetPLMNList()
        {
            lock (SimulatedModule.Sync)
                myPLMN.Searching = true;
            Thread worker = new Thread(delegate()
            {
                Thread.Sleep(500);
                lock (SimulatedModule.Sync)
                {
                    myPLMN.PlmnList = myCard.Hardware.Radio.IsOn ? new List<PlmnEntry>(SimulatedModule.Networks) : new List<PlmnEntry>();
                    myPLMN.Searching = false;
                }
                myCard.LogString(LogLevels.Logic, "PLMN search found " + myPLMN.PlmnList.Count);
                myPLMN.Notify();
            });
            worker.IsBackground = true;
            worker.Start();
        }

        /// <summary>Mode 0 selects the home network automatically; mode 1 selects the given network by hand.</summary>
        public void SetPLMNSelectionMode(int mode, string networkCode, int rat)
        {
            lock (SimulatedModule.Sync)
                myPLMNSelection.IsSettingSelection = true;
            Thread worker = new Thread(delegate()
            {
                Thread.Sleep(200);
                lock (SimulatedModule.Sync)
                {
                    bool found = (mode == 0) || ((mode == 1) && SimulatedModule.Networks.Exists(delegate(PlmnEntry e)
                    {
                        return (e.NetworkCode == networkCode) && ((int)e.Rat == rat);
                    }));
                    myPLMNSelection.Success = found;
                    if (found)
                    {
                        myPLMNSelection.Mode = mode;
                        mySelectedPlmn = (mode == 0) ? SimulatedModule.HomePlmn : networkCode;
                    }
                    myPLMNSelection.IsSettingSelection = false;
                }
                myPLMNSelection.Notify();
                myCard.UpdateService();
            });
            worker.IsBackground = true;
            worker.Start();
        }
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
        private List<PlmnEntry> myPlmnList = new List<PlmnEntry>();

        public bool Searching { get; internal set; }

        /// <summary>The networks the last search found.</summary>
        public List<PlmnEntry> PlmnList
        {
            get { return myPlmnList; }
            internal set { myPlmnList = value; }
        }
    }

    public partial class PLMNSelectionData : DataAbstractBase
    {
        public bool IsSettingSelection { get; internal set; }
        public int Mode { get; internal set; }
        /// <summary>Whether the last selection was accepted (the network is in reach).</summary>
        public bool Success { get; internal set; }
    }
}
