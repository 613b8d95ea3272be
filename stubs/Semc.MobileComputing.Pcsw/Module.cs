// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the simulated
// module itself. What a real module and its SIM keep between sessions (PIN, PIN lock, retries,
// last radio function level, identity, the networks in reach) lives here; each CardCore is one
// session on it.
using System.Collections.Generic;

namespace Semc.MobileComputing.Pcsw.Card
{
    internal static class SimulatedModule
    {
        internal static readonly object Sync = new object();

        // Identity of the module and its SIM (ITU test network 001-01).
        internal const string Imei = "004999010640000";
        internal const string Model = "F3507g";
        internal const string FirmwareVersion = "R1A001";
        internal const string FirmwareBuildDate = "2008-06-12";
        internal const string HardwareVersion = "1.0";
        internal const string DriverVersion = "1.0.0.0";
        internal const string Imsi = "001010123456789";
        internal const int MobileCountryCode = 1;
        internal const int MobileNetworkCode = 1;
        internal const string Iccid = "8900101000000000014";
        internal const string OwnNumber = "+15550100";
        internal const string HomePlmn = "00101";
        internal const int GpsComPort = 5;
        internal const int PinAttempts = 3;
        internal const int PukAttempts = 10;

        // SIM state kept between sessions.
        internal static string Pin = "1234";
        internal static string Puk = "12345678";
        internal static bool PinLockEnabled = false;
        internal static int PinRetries = PinAttempts;
        internal static int PukRetries = PukAttempts;

        /// <summary>Last function level sent to the radio (AT+CFUN), kept like the registry value.</summary>
        internal static int LastCfun = 1;

        /// <summary>The networks in reach: network code, access technology, names, signal bars, cell.</summary>
        internal static readonly List<PlmnEntry> Networks = new List<PlmnEntry>(new PlmnEntry[]
        {
            new PlmnEntry(HomePlmn, RATType.Wcdma, "Test Network", "TestNet", 4, "0001A2B3"),
            new PlmnEntry(HomePlmn, RATType.Gsm, "Test Network", "TestNet", 3, "00001F2E"),
            new PlmnEntry("00102", RATType.Gsm, "Test Network 2", "TestNet2", 2, "00004C5D")
        });
    }

    /// <summary>A network found by the operator search.</summary>
    public class PlmnEntry
    {
        private string myNetworkCode;
        private RATType myRat;
        internal readonly string LongName;
        internal readonly string ShortName;
        internal readonly int Bars;
        internal readonly string CellId;

        internal PlmnEntry(string networkCode, RATType rat, string longName, string shortName, int bars, string cellId)
        {
            myNetworkCode = networkCode;
            myRat = rat;
            LongName = longName;
            ShortName = shortName;
            Bars = bars;
            CellId = cellId;
        }

        public string NetworkCode
        {
            get { return myNetworkCode; }
        }

        public RATType Rat
        {
            get { return myRat; }
        }
    }
}
