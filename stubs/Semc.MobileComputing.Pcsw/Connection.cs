// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the data
// connection (connect, disconnect, status, diagnostic, byte counters).
namespace Semc.MobileComputing.Pcsw.Card
{
    public partial class Connection
    {
        private CardCore myCard;
        private StatusData myStatus = new StatusData();
        private DiagnosticData myDiagnostic = new DiagnosticData();
        private StatisticsData myStatistics = new StatisticsData();

        internal Connection(CardCore card)
        {
            myCard = card;
        }

        public bool ConnectionTypeNdis { get; internal set; }
        public StatusData Status { get { return myStatus; } }
        public DiagnosticData Diagnostic { get { return myDiagnostic; } }
        public StatisticsData Statistics { get { return myStatistics; } }

        public void Connect(string apn, string userName, string password, string dns, string alternateDns, bool ndis) { }
        public void Disconnect() { }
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
        public ulong RxBytes { get; internal set; }
        public ulong TxBytes { get; internal set; }
    }
}
