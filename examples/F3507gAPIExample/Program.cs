/*
 * Exercises the wireless-module API from the console against one shared device object. Main opens
 * the device, registers a console handler for nine event types and starts notification for the
 * same nine, prints a status summary, runs each command in turn and closes the device. Run maps
 * the first word of a command to one API call and prints the returned code through Text, which
 * adds the API's message for that code; events raised while commands run print their own lines.
 */
using System;
using System.Collections;
using System.Threading;
using System.Windows.Forms;
using F3507gAPI;

namespace F3507gAPIExample
{
    /// <summary>
    /// Opens the wireless module, prints what the API reads, then runs the commands given as
    /// arguments, separated by commas (e.g. "lock on 1234, reset, pin 1234"). "sms" opens the SMS
    /// tool and waits until it is closed; "help" lists the commands.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Shared by every method here; all calls go through this one object between Open and
        /// Close.
        /// </summary>
        private static EricssonWirelessDevice device = new EricssonWirelessDevice();

        [STAThread]
        private static int Main(string[] args)
        {
            int err = device.Open();
            Console.WriteLine("Open: " + Text(err));
            // On a failed open the program exits with code 1 without registering handlers or
            // calling Close.
            if (err != 0)
                return 1;
            // The casts give these two lambdas an explicit delegate type for RegisterCallback; the
            // others are passed without one.
            device.RegisterCallback(EventType.RadioEvent, (RadioEventhandler)((s, e) => Console.WriteLine("  event: radio on = " + e.IsOn)));
            device.RegisterCallback(EventType.SIMLockStatusEvent, (s, e) => Console.WriteLine("  event: SIM lock = " + e.Lock));
            device.RegisterCallback(EventType.SIMUnlockEvent, (s, e) => Console.WriteLine("  event: SIM unlocked = " + e.Success));
            device.RegisterCallback(EventType.SIMUnlockRetryEvent, (s, e) => Console.WriteLine("  event: SIM retries = " + e.Retries));
            device.RegisterCallback(EventType.FacilityLockEvent, (s, e) => Console.WriteLine("  event: SIM lock on = " + e.IsActive + ", " + Text(e.ErrorCode)));
            device.RegisterCallback(EventType.ConnectionStatusEvent, (s, e) => Console.WriteLine("  event: connection " + e.State + " (" + e.ConnectionType + ", " + (ErrorCodes)e.ErrorCode + ")"));
            device.RegisterCallback(EventType.PLMNsIdentifiedEvent, (s, e) =>
            {
                Console.WriteLine("  event: operators found, " + Text(e.ErrorCode));
                foreach (PLMNData plmn in e.PLMNList)
                    Console.WriteLine("    " + plmn.networkCode + " rat " + plmn.rat);
            });
            device.RegisterCallback(EventType.PLMNSelectionModeEvent, (s, e) => Console.WriteLine("  event: selection mode " + e.Mode + ", " + Text(e.ErrorCode)));
            device.RegisterCallback(EventType.GPSStatusEvent, (GPSStatusEventhandler)((s, e) => Console.WriteLine("  event: GPS on = " + e.IsOn)));
            foreach (EventType e in new EventType[] { EventType.RadioEvent, EventType.SIMLockStatusEvent, EventType.SIMUnlockEvent,
                EventType.SIMUnlockRetryEvent, EventType.FacilityLockEvent, EventType.ConnectionStatusEvent,
                EventType.PLMNsIdentifiedEvent, EventType.PLMNSelectionModeEvent, EventType.GPSStatusEvent })
                device.StartNotify(e);

            PrintInfo();
            // Arguments are joined with spaces and cut at commas, so a command may span several
            // arguments: "lock", "on", "1234,", "reset" becomes "lock on 1234" and " reset".
            foreach (string command in string.Join(" ", args).Split(','))
            {
                // Blank pieces, such as after a trailing comma, are skipped; words are split on
                // single spaces, so two spaces in a row give an empty word.
                if (command.Trim().Length > 0)
                    Run(command.Trim().Split(' '));
            }
            Console.WriteLine("Close: " + Text(device.Close()));
            // Returns 0 once the commands have run, whatever Close or the commands reported.
            return 0;
        }

        private static string Text(int code)
        {
            // The error from the message lookup itself is ignored; code 5 with no message text
            // prints as just "5".
            int err = 0;
            string text = device.GetErrorMessage(code, ref err);
            return code + (string.IsNullOrEmpty(text) ? "" : " " + text);
        }

        private static void PrintInfo()
        {
            int err = 0;
            Console.WriteLine("IMEI:         " + device.GetIMEI(ref err));
            Console.WriteLine("Device:       " + device.GetDeviceType(ref err) + ", firmware " + device.GetFirmwareVersion(ref err)
                + " (" + device.GetFirmwareBuildDate(ref err) + "), hardware " + device.GetHardwareVersion(ref err) + ", driver " + device.GetDriverVersion(ref err));
            // A separate error variable, so the PIN-lock value is shown only when its own call
            // succeeded and is otherwise replaced by that call's code.
            int lockErr = 0;
            bool pinLock = device.GetSIMLock(ref lockErr);
            Console.WriteLine("SIM lock:     " + device.GetSIMLockState(ref err) + ", PIN lock on: " + (lockErr == 0 ? pinLock.ToString() : Text(lockErr)));
            string imsi = device.GetIMSI(ref err);
            // The condition tests the error left by GetIMSI; the ICCID, MCC, MNC and number calls
            // happen only when it was 0.
            Console.WriteLine("IMSI:         " + (err == 0 ? imsi + ", ICCID " + device.GetICCID(ref err) + ", MCC " + device.GetMCC(ref err)
                + ", MNC " + device.GetMNC(ref err) + ", number " + device.GetMSISDN(ref err) : Text(err)));
            bool radioOn = device.GetRadioState(ref err);
            RadioMode mode = device.GetRadioMode(ref err);
            Console.WriteLine("Radio:        " + (radioOn ? "on, " + mode : "off"));
            NetworkStatus status = device.GetNetworkStatus(ref err);
            // Without service the line shows the code set by GetNetworkStatus instead of operator
            // details.
            Console.WriteLine("Operator:     " + (status.hasService ? status.OperatorName + " (" + status.networkCode + ", " + status.service + ", " + status.registration + ")" : Text(err)));
            int bars = device.GetRssiBar(ref err);
            Console.WriteLine("Signal:       " + (err == 0 ? bars + " bars, cell " + device.GetCellID(ref err) : Text(err)));
            CurrentProfile profile = device.GetCurrentProfile(ref err);
            Console.WriteLine("Profile:      " + (err == 0 ? profile.id + " " + profile.profileName + " (APN " + profile.apn + ")" : Text(err)));
        }

        /// <summary>
        /// Reads word i as an integer; int.Parse throws on a non-numeric word, the array index
        /// throws when the word is missing, and nothing here catches either.
        /// </summary>
        private static int Int(string[] c, int i)
        {
            return int.Parse(c[i]);
        }

        private static void Run(string[] c)
        {
            int err = 0;
            Console.WriteLine("> " + string.Join(" ", c));
            // The command word is matched case-sensitively.
            switch (c[0])
            {
                // These two return early, so no result code is printed for them.
                case "info": PrintInfo(); return;
                case "wait": Thread.Sleep(Int(c, 1) * 1000); return;
                // Any word other than "on" switches the radio off.
                case "radio": err = (c[1] == "on") ? device.SetRadioState(true) : device.SetRadioState(false); break;
                // The mode name is parsed ignoring case, so "threeg" gives RadioMode.ThreeG.
                case "mode": err = device.SetRadioMode((RadioMode)Enum.Parse(typeof(RadioMode), c[1], true)); break;
                // The one-second pause comes before the result line and the next command, leaving
                // time for the operators event to print.
                case "operators": err = device.GetPLMNSelection(); Thread.Sleep(1000); break;
                case "select":
                    PLMNData data = new PLMNData();
                    // With fewer than four words, as in "select 0", the operator data stays at its
                    // defaults; "select 1 <code> <rat>" fills networkCode and rat.
                    if (c.Length > 3) { data.networkCode = c[2]; data.rat = Int(c, 3); }
                    err = device.SetPLMNSelectionMode(Int(c, 1), data);
                    Thread.Sleep(500);
                    break;
                // PIN entry passes 0 and an empty third argument; for "puk <puk> <new pin>" the
                // call gets 1, the new PIN, then the PUK, the reverse of the typed order.
                case "pin": err = device.SIMVerify(0, c[1], ""); break;
                case "puk": err = device.SIMVerify(1, c[2], c[1]); break;
                case "lock": err = device.SetSIMLock(c[1] == "on", c[2]); break;
                case "changepin": err = device.SetSIMPassword(c[1], c[2]); break;
                case "connect":
                    err = device.Connect(ConnectionType.Ndis);
                    Thread.Sleep(1500);
                    break;
                case "disconnect": err = device.Disconnect(); break;
                case "counters":
                    DataCount count = device.GetDataCounters(ref err);
                    Console.WriteLine("  received " + count.RxBytes + ", sent " + count.TxBytes + " bytes");
                    break;
                case "profiles":
                    ArrayList list = device.GetProfileList(ref err);
                    foreach (Profile p in list)
                        Console.WriteLine("  " + p.id + " " + p.profileName + " (APN " + p.apn + ", user " + p.name + ")");
                    break;
                case "addprofile":
                case "modifyprofile":
                    Profile profile = new Profile();
                    // i is the index of the profile name: 1 for addprofile, 2 for modifyprofile,
                    // where word 1 is the id. "modifyprofile 3 home web" gives id 3, name home,
                    // APN web and an empty user and password.
                    int i = (c[0] == "addprofile") ? 1 : 2;
                    profile.id = (i == 2) ? Int(c, 1) : 0;
                    profile.profileName = c[i];
                    profile.apn = c[i + 1];
                    profile.name = (c.Length > i + 2) ? c[i + 2] : "";
                    profile.password = (c.Length > i + 3) ? c[i + 3] : "";
                    profile.authenticationProtocols = "11000";
                    // AddProfile returns the new id, printed here, and reports its error through
                    // err.
                    if (i == 1)
                        Console.WriteLine("  id " + device.AddProfile(profile, ref err));
                    else
                        err = device.ModifyProfile(profile);
                    break;
                case "deleteprofile": err = device.DeleteProfile(Int(c, 1)); break;
                case "useprofile": err = device.SetCurrentProfile(Int(c, 1)); break;
                case "gps":
                    // Unless word 1 is "off", it names the GPS mode and word 2 the fix interval;
                    // both branches then print the current GPS settings with a separate error
                    // variable, so err keeps the enable or disable result.
                    if (c[1] == "off")
                        err = device.DisableGPS();
                    else
                        err = device.EnableGPS((GPSMode)Enum.Parse(typeof(GPSMode), c[1], true), Int(c, 2));
                    int gpsErr = 0;
                    Console.WriteLine("  GPS port " + device.GetGPSComPort(ref gpsErr) + ", mode " + device.GetGPSMode(ref gpsErr) + ", fix interval " + device.GetGPSFixInterval(ref gpsErr));
                    break;
                case "gpsmode": err = device.SetGPSMode((GPSMode)Enum.Parse(typeof(GPSMode), c[1], true)); break;
                case "gpsinterval": err = device.SetGPSFixInterval(Int(c, 1)); break;
                case "error":
                    // Prints the message text for the given code; the lookup's own result code is
                    // printed after the switch.
                    Console.WriteLine("  \"" + device.GetErrorMessage(Int(c, 1), ref err) + "\"");
                    break;
                case "reset": err = device.Reset(); break;
                case "log": err = device.WriteLogToFile(c[1]); break;
                case "sms":
                    // A nonzero result from the launch skips both waits.
                    err = device.LaunchSMSUtility();
                    // The SMS tool runs on its own thread; wait until its window has opened and closed.
                    while ((err == 0) && (Application.OpenForms.Count == 0))
                        Thread.Sleep(200);
                    // Polls every half second until no form is open.
                    while ((err == 0) && (Application.OpenForms.Count > 0))
                        Thread.Sleep(500);
                    break;
                default:
                    // Any unknown word, "help" among them, prints this list and returns without a
                    // result code.
                    Console.WriteLine("  commands: info, wait <s>, radio on|off, mode TwoG|ThreeG|Automatic, operators, select 0 | select 1 <code> <rat>,"
                        + " pin <pin>, puk <puk> <new pin>, lock on|off <pin>, changepin <old> <new>, connect, disconnect, counters,"
                        + " profiles, addprofile <name> <apn> [user] [password], modifyprofile <id> <name> <apn> [user] [password],"
                        + " deleteprofile <id>, useprofile <id>, gps Standalone|MSBased <interval> | gps off, gpsmode <mode>,"
                        + " gpsinterval <s>, error <code>, reset, log <file>, sms");
                    return;
            }
            // Every command that breaks out of the switch ends here with its result code and
            // message.
            Console.WriteLine("  " + Text(err));
        }
    }
}
