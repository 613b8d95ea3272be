// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the data
// connection. Connect goes through the connecting states to Connected on a worker thread;
// while connected the byte counters run; Disconnect ends it.
using System;
using System.Threading;

namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Connection
    {
        private CardCore myCard;
        private StatusData myStatus = new StatusData();
        private DiagnosticData myDiagnostic = new DiagnosticData();
        private StatisticsData myStatistics = new StatisticsData();
        private DateTime myConnectedAt;
        private int myAttempt;

        internal Connection(CardCore card)
        {
            myCard = card;
            myStatus.State = ConnectionState.Invalid;
            myStatus.IsValid = true;
            myDiagnostic.CMEError = CmeeErrorCodes.CmeeUnknown;
            myStatistics.IsValid = true;
        }

        public bool ConnectionTypeNdis { get; internal set; }
        public StatusData Status { get { return myStatus; } }
        public DiagnosticData Diagnostic { get { return myDiagnostic; } }
        public StatisticsData Statistics { get { return myStatistics; } }

        public void Connect(string apn, string userName, string password, string dns, string alternateDns, bool ndis)
        {
            int attempt;
            lock (SimulatedModule.Sync)
            {
                attempt = ++myAttempt;
                ConnectionTypeNdis = ndis;
                myDiagnostic.IsValid = false;
                myDiagnostic.CMEError = CmeeErrorCodes.CmeeUnknown;
            }
            myCard.LogString(LogLevels.Logic, "Connect " + apn + (ndis ? " NDIS" : " RAS"));
            Thread worker = new Thread(delegate()
            {
                ConnectionState[] steps = { ConnectionState.Start, ConnectionState.OpeningDevice, ConnectionState.ConnectingDevice,
                    ConnectionState.Authenticating, ConnectionState.EstablishingConnection };
                foreach (ConnectionState step in steps)
                {
                    if (!SetState(attempt, step, ConnectionReason.None))
                        return;
                    Thread.Sleep(100);
                }
                // The network refuses an empty access point name.
                if (String.IsNullOrEmpty(apn))
                {
                    lock (SimulatedModule.Sync)
                    {
                        myDiagnostic.SMCause = SMCauses.SM_MISSING_OR_UNKNOWN_APN;
                        myDiagnostic.IsValid = true;
                    }
                    SetState(attempt, ConnectionState.Invalid, ConnectionReason.None);
                    return;
                }
                lock (SimulatedModule.Sync)
                {
                    myConnectedAt = DateTime.Now;
                    myStatistics.RxBytes = 0;
                    myStatistics.TxBytes = 0;
                    myStatistics.Milliseconds = 0;
                }
                SetState(attempt, ConnectionState.Connected, ConnectionReason.None);
            });
            worker.IsBackground = true;
            worker.Start();
        }

        public void Disconnect()
        {
            int attempt;
            lock (SimulatedModule.Sync)
                attempt = ++myAttempt;
            myCard.LogString(LogLevels.Logic, "Disconnect");
            SetState(attempt, ConnectionState.Disconnecting, ConnectionReason.UserRequest);
            SetState(attempt, ConnectionState.Invalid, ConnectionReason.UserRequest);
        }

        /// <summary>The connection is lost (no service, reset): it ends without a user request.</summary>
        internal void Drop()
        {
            int attempt;
            lock (SimulatedModule.Sync)
            {
                if (myStatus.State == ConnectionState.Invalid)
                    return;
                attempt = ++myAttempt;
            }
            SetState(attempt, ConnectionState.Invalid, ConnectionReason.None);
        }

        /// <summary>Counts the traffic of the open connection (the link's keep-alive exchange).</summary>
        internal void Tick()
        {
            lock (SimulatedModule.Sync)
            {
                if (myStatus.State != ConnectionState.Connected)
                    return;
                myStatistics.Milliseconds = (long)(DateTime.Now - myConnectedAt).TotalMilliseconds;
                myStatistics.RxBytes += 128;
                myStatistics.TxBytes += 64;
            }
            myStatistics.Notify();
        }

        /// <summary>Moves to a state unless a later Connect or Disconnect took over.</summary>
        private bool SetState(int attempt, ConnectionState state, ConnectionReason reason)
        {
            lock (SimulatedModule.Sync)
            {
                if (attempt != myAttempt)
                    return false;
                myStatus.State = state;
                myStatus.Reason = reason;
            }
            myCard.LogString(LogLevels.Logic, "Connection " + state);
            myStatus.Notify();
            return true;
        }
    }

    public partial class StatusData : DataAbstractBase
    {
        public ConnectionState State { get; internal set; }
        public ConnectionReason Reason { get; internal set; }
        public bool IsConnected { get { return State == ConnectionState.Connected; } }
        public bool IsDisconnected { get { return State == ConnectionState.Invalid; } }
        public bool IsConnecting { get { return !IsConnected && !IsDisconnected; } }
    }

    public partial class DiagnosticData : DataAbstractBase
    {
        public SMCauses SMCause { get; internal set; }
        public CmeeErrorCodes CMEError { get; internal set; }
    }

    public partial class StatisticsData : DataAbstractBase
    {
        public long RxBytes { get; internal set; }
        public long TxBytes { get; internal set; }
        public long Milliseconds { get; internal set; }
    }
}
