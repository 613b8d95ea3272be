// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the card core
// interface. The SMS and phonebook members are declared in the Messages*/Phonebook* files.
namespace Semc.MobileComputing.Pcsw.Card
{
    public partial interface ICardCore
    {
        Hardware Hardware { get; }
        Connection Connection { get; }
        Network Network { get; }
        Subscriber Subscriber { get; }
        Startup Startup { get; }
        Gps GPS { get; }
        int LastCfunSent { get; }

        void Start();
        void Stop();
        void SetUcs2State(bool on);
        void SetConnectionType(bool ndis);
        void LogString(LogLevels level, string text);
    }
}
