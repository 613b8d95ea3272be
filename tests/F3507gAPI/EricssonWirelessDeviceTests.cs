/*
 * Tests the module API class against the simulated card. Each test gets a session opened in the
 * constructor and closed in Dispose, with XDG_CONFIG_HOME pointing at a fresh temporary folder.
 * Calls report success as 0, either as their return value or through the shared err argument, and
 * failures as Errors or F3507gAPIErrors codes. Asynchronous results come through handlers added
 * with RegisterCallback, which fire only after StartNotify; WaitFor polls for the ones that arrive
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using F3507gAPI;
using Xunit;

namespace Connections.Tests.F3507gAPI
{
	// Each test opens the module API on the card stand-in, with the user's application data (profiles,
	// messages) in a temporary folder, and leaves the simulated module as it found it.
	[Collection("process environment")]
	public class EricssonWirelessDeviceTests : IDisposable
	{
		private readonly string home = Path.Combine(Path.GetTempPath(), "f3507gapi-" + Guid.NewGuid().ToString("N"));
		private readonly string previous = Environment.GetEnvironmentVariable("XDG_CONFIG_HOME");
		/// <summary>
		/// Created before the constructor body sets XDG_CONFIG_HOME, but opened only after it.
		/// </summary>
		private readonly EricssonWirelessDevice device = new EricssonWirelessDevice();
		/// <summary>
		/// Shared by the getters' ref argument; each call overwrites it, so when one expression
		/// makes several calls only the last one's code is checked.
		/// </summary>
		private int err;

		public EricssonWirelessDeviceTests()
		{
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
			Assert.Equal(0, device.Open());
		}

		public void Dispose()
		{
			// Closed before the variable is restored and the folder deleted.
			device.Close();
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", previous);
			Directory.Delete(home, true);
			// Without MONO_IOMAP the SMS tool's backslash paths are single names beside home.
			foreach (string name in Directory.GetFileSystemEntries(Path.GetTempPath(), Path.GetFileName(home) + "*"))
			{
				if (Directory.Exists(name))
					Directory.Delete(name, true);
				else
					File.Delete(name);
			}
		}

		/// <summary>
		/// Tries for about ten seconds (100 checks, 100 ms apart), then evaluates once more and
		/// returns that result for the caller to assert.
		/// </summary>
		private static bool WaitFor(Func<bool> condition)
		{
			for (int i = 0; i < 100 && !condition(); i++)
				Thread.Sleep(100);
			return condition();
		}

		private static Profile NewProfile(string name, string apn)
		{
			Profile p = new Profile();
			p.profileName = name;
			p.apn = apn;
			// NewProfile leaves id at its default; ModifyProfile on such a profile is expected to
			// address the primary profile.
			p.authenticationProtocols = "11000";
			return p;
		}

		[Fact]
		public void OpenGivesTheSessionAndCloseEndsIt()
		{
			// A second Open is refused, and after Close the calls answer DEVICE_NOT_OPEN. The last
			// Open restores the session that Dispose closes.
			Assert.Equal(F3507gAPIErrors.DEVICE_ALREADY_OPENED, device.Open());
			Assert.Equal(0, device.Close());
			Assert.Equal("", device.GetIMEI(ref err));
			Assert.Equal(F3507gAPIErrors.DEVICE_NOT_OPEN, err);
			Assert.Equal(F3507gAPIErrors.DEVICE_NOT_OPEN, device.SetRadioState(true));
			Assert.Equal(0, device.Open());
		}

		[Fact]
		public void StartNotifyReportsTheCurrentValueThenEachChangeUntilStopped()
		{
			List<bool> radio = new List<bool>();
			device.RegisterCallback(EventType.RadioEvent, (RadioEventhandler)((s, e) => radio.Add(e.IsOn)));
			Assert.Empty(radio);
			// StartNotify delivers the current value at once, so the first entry is the radio's
			// present state, not a change.
			device.StartNotify(EventType.RadioEvent);
			Assert.Equal(new[] { true }, radio);
			Assert.Equal(0, device.SetRadioState(false));
			Assert.Equal(new[] { true, false }, radio);
			device.StopNotify(EventType.RadioEvent);
			Assert.Equal(0, device.SetRadioState(true));
			Assert.Equal(2, radio.Count);
		}

		[Fact]
		public void DeviceIdentityIsRead()
		{
			Assert.NotEmpty(device.GetIMEI(ref err));
			Assert.Equal(0, err);
			Assert.NotEmpty(device.GetDeviceType(ref err));
			Assert.NotEmpty(device.GetFirmwareVersion(ref err) + device.GetFirmwareBuildDate(ref err) + device.GetHardwareVersion(ref err));
			Assert.NotEmpty(device.GetDriverVersion(ref err));
			Assert.Equal(0, err);
		}

		[Fact]
		public void SimDataIsReadAndImsiStartsWithTheHomeNetwork()
		{
			string imsi = device.GetIMSI(ref err);
			Assert.Equal(0, err);
			// Zero padding builds the expected prefix, for example country 240 and network 1 give
			// 24001; only a two-digit network code is checked.
			Assert.StartsWith(device.GetMCC(ref err).ToString("000") + device.GetMNC(ref err).ToString("00"), imsi);
			Assert.NotEmpty(device.GetICCID(ref err));
			Assert.NotEmpty(device.GetMSISDN(ref err));
			Assert.Equal(0, err);
		}

		[Fact]
		public void RadioOffDropsServiceAndRadioModeSelectsTheTechnology()
		{
			Assert.Equal(0, device.SetRadioState(false));
			Assert.False(device.GetRadioState(ref err));
			// With the radio off, a second off, a network status request and a mode change are
			// each refused with their own code.
			Assert.Equal((int)Errors.RADIO_ALREADY_OFF, device.SetRadioState(false));
			device.GetNetworkStatus(ref err);
			Assert.Equal((int)Errors.NO_SERVICE, err);
			Assert.Equal((int)Errors.RADIO_OFF, device.SetRadioMode(RadioMode.TwoG));

			Assert.Equal(0, device.SetRadioState(true, RadioMode.TwoG));
			Assert.Equal(RadioMode.TwoG, device.GetRadioMode(ref err));
			Assert.Equal(ServiceType.Gsm, device.GetNetworkStatus(ref err).service);
			Assert.Equal((int)Errors.RADIO_MODE_ALREADY_SET, device.SetRadioMode(RadioMode.TwoG));
			Assert.Equal(0, device.SetRadioMode(RadioMode.Automatic));
			// Automatic mode is expected to read back as ThreeGPreferred.
			Assert.Equal(RadioMode.ThreeGPreferred, device.GetRadioMode(ref err));
		}

		[Fact]
		public void NetworkStatusSignalAndCellAreRead()
		{
			NetworkStatus status = device.GetNetworkStatus(ref err);
			Assert.Equal(0, err);
			Assert.True(status.hasService);
			Assert.NotEmpty(status.OperatorName);
			Assert.Equal(RegistrationType.Home, status.registration);
			Assert.InRange(device.GetRssiBar(ref err), 1, 5);
			Assert.NotEmpty(device.GetCellID(ref err));
		}

		[Fact]
		public void OperatorSearchListsNetworksAndManualSelectionCampsOnOne()
		{
			PLMNsIdentifiedEventArgs found = null;
			PLMNSelectionModeEventArgs selected = null;
			device.RegisterCallback(EventType.PLMNsIdentifiedEvent, (PLMNSIdentifiedEventhandler)((s, e) => found = e));
			device.RegisterCallback(EventType.PLMNSelectionModeEvent, (PLMNSelectionModeEventhandler)((s, e) => selected = e));
			device.StartNotify(EventType.PLMNsIdentifiedEvent);
			device.StartNotify(EventType.PLMNSelectionModeEvent);

			// The call returns at once and the network list arrives later through the event, hence
			// the wait.
			Assert.Equal(0, device.GetPLMNSelection());
			Assert.True(WaitFor(() => found != null));
			// The assertion after it fails when no network other than the current one was listed.
			PLMNData other = found.PLMNList.Find(p => p.networkCode != device.GetNetworkStatus(ref err).networkCode);
			Assert.NotNull(other.networkCode);

			selected = null;
			// Mode 1 with a network selects it by hand; mode 0 with empty data returns to
			// automatic selection, which is expected to leave that network.
			Assert.Equal(0, device.SetPLMNSelectionMode(1, other));
			Assert.True(WaitFor(() => selected != null));
			Assert.Equal(0, selected.ErrorCode);
			Assert.Equal(1, device.GetPLMNSelectionMode(ref err));
			Assert.Equal(other.networkCode, device.GetNetworkStatus(ref err).networkCode);

			selected = null;
			Assert.Equal(0, device.SetPLMNSelectionMode(0, new PLMNData()));
			Assert.True(WaitFor(() => selected != null));
			Assert.NotEqual(other.networkCode, device.GetNetworkStatus(ref err).networkCode);
		}

		[Fact]
		public void OperatorSelectionRefusesAnUnknownTechnology()
		{
			PLMNData data = new PLMNData();
			data.rat = 2;
			Assert.Equal((int)Errors.WRONG_INPUT_PARAM, device.SetPLMNSelectionMode(1, data));
		}

		[Fact]
		public void PinLockSurvivesAResetAndThePinUnlocksTheSim()
		{
			List<int> facility = new List<int>();
			List<bool> unlock = new List<bool>();
			device.RegisterCallback(EventType.FacilityLockEvent, (FacilityLockEventhandler)((s, e) => facility.Add(e.ErrorCode)));
			device.RegisterCallback(EventType.SIMUnlockEvent, (SIMUnlockEventhandler)((s, e) => unlock.Add(e.Success)));
			device.StartNotify(EventType.FacilityLockEvent);
			device.StartNotify(EventType.SIMUnlockEvent);

			// A wrong PIN still returns 0 from the call; the refusal comes through the event,
			// which the test expects before the call returns.
			Assert.Equal(0, device.SetSIMLock(true, "0000"));
			Assert.Equal((int)Errors.WRONG_INPUT_PARAM, facility[0]);
			Assert.False(device.GetSIMLock(ref err));
			Assert.Equal(0, device.SetSIMLock(true, "1234"));
			Assert.Equal(0, facility[1]);
			Assert.True(device.GetSIMLock(ref err));
			Assert.Equal((int)Errors.SIMLOCK_ALREADY_ON, device.SetSIMLock(true, "1234"));

			Assert.Equal(0, device.Reset());
			Assert.Equal(LockType.Pin, device.GetSIMLockState(ref err));
			// After a reset with the lock on the SIM waits for its PIN, so connecting is refused
			// and the IMSI answers NO_SIM.
			Assert.Equal((int)Errors.SIMLOCK_PIN_REQUIRED, device.Connect(ConnectionType.Ndis));
			device.GetIMSI(ref err);
			Assert.Equal((int)Errors.NO_SIM, err);

			// A wrong PIN also returns 0 here; only the unlock event's false shows the failure.
			Assert.Equal(0, device.SIMVerify(0, "0000", ""));
			Assert.Equal(0, device.SIMVerify(0, "1234", ""));
			Assert.Equal(new[] { false, true }, unlock);
			Assert.Equal(LockType.Ready, device.GetSIMLockState(ref err));
			Assert.Equal((int)Errors.UNLOCK_NOT_NEEDED, device.SIMVerify(0, "1234", ""));
			Assert.True(WaitFor(() => device.GetNetworkStatus(ref err).hasService));

			// The PIN is changed and then put back to 1234 with the lock off, the state the other
			// tests start from.
			Assert.Equal(0, device.SetSIMPassword("1234", "4321"));
			Assert.Equal(0, device.SetSIMLock(false, "4321"));
			Assert.False(device.GetSIMLock(ref err));
			Assert.Equal(0, device.SetSIMPassword("4321", "1234"));
		}

		[Fact]
		public void ThreeWrongPinsBlockTheSimUntilThePuk()
		{
			// Three wrong PINs block the SIM; a PIN given with type 0 afterwards returns 0 but
			// leaves the PUK lock in place.
			for (int i = 0; i < 3; i++)
				device.SetSIMLock(true, "0000");
			Assert.Equal(LockType.Puk, device.GetSIMLockState(ref err));
			Assert.Equal((int)Errors.SIMLOCK_PUK_REQUIRED, device.Connect(ConnectionType.Ndis));
			Assert.Equal(0, device.SIMVerify(0, "1234", ""));
			Assert.Equal(LockType.Puk, device.GetSIMLockState(ref err));

			// Type 1 with both codes unblocks the SIM and leaves the PIN lock off.
			Assert.Equal(0, device.SIMVerify(1, "1234", "12345678"));
			Assert.Equal(LockType.Ready, device.GetSIMLockState(ref err));
			Assert.False(device.GetSIMLock(ref err));
		}

		[Fact]
		public void ConnectCountsBytesAndDisconnectEndsTheConnection()
		{
			List<ConnectionState> states = new List<ConnectionState>();
			device.RegisterCallback(EventType.ConnectionStatusEvent, (ConnectionStatusEventhandler)((s, e) => states.Add(e.State)));
			device.StartNotify(EventType.ConnectionStatusEvent);

			Assert.Equal(0, device.Connect(ConnectionType.Ndis));
			Assert.True(WaitFor(() => states.Contains(ConnectionState.Connected)));
			// While connected, a second connect is refused; the counters become readable and grow
			// once traffic flows.
			Assert.Equal((int)Errors.ALREADY_IN_CONNECTED_STATE, device.Connect(ConnectionType.Ndis));
			Assert.True(WaitFor(() => device.GetDataCounters(ref err).RxBytes > 0));
			Assert.Equal(0, err);

			Assert.Equal(0, device.Disconnect());
			// Disconnected is expected as the last state as soon as Disconnect returns, without
			// waiting.
			Assert.Equal(ConnectionState.Disconnected, states[states.Count - 1]);
			device.GetDataCounters(ref err);
			Assert.Equal((int)Errors.NOT_CONNECTED, err);
			Assert.Equal((int)Errors.NOT_CONNECTED, device.Disconnect());
		}

		[Fact]
		public void RadioOffEndsAnOpenConnection()
		{
			Assert.Equal(0, device.Connect(ConnectionType.Ras));
			// Waits until the counters can be read without error, which shows the connection is
			// up.
			Assert.True(WaitFor(() => device.GetDataCounters(ref err).RxBytes >= 0 && err == 0));
			Assert.Equal(0, device.SetRadioState(false));
			device.GetDataCounters(ref err);
			Assert.Equal((int)Errors.NOT_CONNECTED, err);
			Assert.Equal(0, device.SetRadioState(true));
		}

		[Fact]
		public void UserProfilesAreKeptAndTheActiveOneFallsBackToThePrimary()
		{
			CurrentProfile primary = device.GetCurrentProfile(ref err);
			// The primary profile has id 0, so the first added profile is expected to get 1.
			Assert.Equal(0, primary.id);

			int id = device.AddProfile(NewProfile("Work", "work.apn"), ref err);
			Assert.Equal(0, err);
			Assert.Equal(1, id);
			Assert.Equal(0, device.SetCurrentProfile(id));
			Assert.Equal("work.apn", device.GetCurrentProfile(ref err).apn);

			Profile modified = NewProfile("Work", "other.apn");
			modified.id = id;
			Assert.Equal(0, device.ModifyProfile(modified));
			// Reopening shows that the profile was stored under the config folder; the list holds
			// only user profiles, not the primary.
			device.Close();
			device.Open();
			ArrayList list = device.GetProfileList(ref err);
			Assert.Single(list);
			Assert.Equal("other.apn", ((Profile)list[0]).apn);

			Assert.Equal(0, device.DeleteProfile(id));
			// Deleting the active profile makes the primary one active again.
			Assert.Equal(primary.profileName, device.GetCurrentProfile(ref err).profileName);
			Assert.Empty(device.GetProfileList(ref err));
		}

		[Fact]
		public void ProfileRulesRefuseBadRequests()
		{
			Profile noProtocols = NewProfile("A", "a");
			noProtocols.authenticationProtocols = null;
			device.AddProfile(noProtocols, ref err);
			Assert.Equal((int)Errors.INVALID_PROFILE, err);
			device.AddProfile(NewProfile("A", "a"), ref err);
			// A second profile with a used name gives -1 and DUPLICATE_PROFILE_NAME.
			Assert.Equal(-1, device.AddProfile(NewProfile("A", "b"), ref err));
			Assert.Equal((int)Errors.DUPLICATE_PROFILE_NAME, err);
			Assert.Equal((int)Errors.CANNOT_MODIFY_PRIMARY_PROFILE, device.ModifyProfile(NewProfile("B", "b")));
			Assert.Equal((int)Errors.CANNOT_DELETE_PRIMARY_PROFILE, device.DeleteProfile(0));
			Assert.Equal((int)Errors.NONEXISTING_PROFILE, device.DeleteProfile(99));
			Assert.Equal((int)Errors.NONEXISTING_PROFILE, device.SetCurrentProfile(99));
		}

		[Fact]
		public void GpsIsEnabledWithItsModeAndFixInterval()
		{
			Assert.True(device.GetGPSComPort(ref err) > 0);
			Assert.Equal(0, device.EnableGPS(GPSMode.Standalone, 10));
			Assert.Equal(GPSMode.Standalone, device.GetGPSMode(ref err));
			Assert.Equal((int)Errors.GPS_ALREADY_ON, device.EnableGPS(GPSMode.Standalone, 10));
			Assert.Equal(0, device.SetGPSFixInterval(30));
			Assert.Equal(30, device.GetGPSFixInterval(ref err));
			Assert.Equal(0, device.SetGPSMode(GPSMode.MSBased));
			Assert.Equal(GPSMode.MSBased, device.GetGPSMode(ref err));
			Assert.Equal(0, device.DisableGPS());
			Assert.Equal((int)Errors.GPS_ALREADY_OFF, device.DisableGPS());
			Assert.Equal(GPSMode.Disabled, device.GetGPSMode(ref err));
		}

		[Fact]
		public void GpsRulesRefuseBadRequests()
		{
			// The fix interval must lie between 0 and 3600 as these calls show: 3601 and -1 are
			// refused, and 3600 is accepted.
			Assert.Equal((int)Errors.WRONG_INPUT_PARAM, device.EnableGPS(GPSMode.Standalone, 3601));
			Assert.Equal((int)Errors.GPS_AGPS_NOT_SUPPORTED, device.EnableGPS(GPSMode.AssistedMEBased, 10));
			// Setting the interval while GPS is off is refused, and so is setting the same
			// interval again.
			Assert.Equal((int)Errors.GPS_ALREADY_OFF, device.SetGPSFixInterval(10));
			Assert.Equal(0, device.EnableGPS(GPSMode.Standalone, 3600));
			Assert.Equal((int)Errors.GPS_FIX_INTERVAL_ALREADY_SET, device.SetGPSFixInterval(3600));
			Assert.Equal((int)Errors.WRONG_INPUT_PARAM, device.SetGPSFixInterval(-1));
			// Turning the radio off also turns GPS off, and GPS cannot be enabled while the radio
			// is off.
			Assert.Equal(0, device.SetRadioState(false));
			Assert.Equal((int)Errors.GPS_ALREADY_OFF, device.DisableGPS());
			Assert.Equal((int)Errors.RADIO_OFF, device.EnableGPS(GPSMode.Standalone, 10));
			Assert.Equal(0, device.SetRadioState(true));
		}

		[Fact]
		public void ErrorMessagesAreReadForTheCodesTheCallsReturn()
		{
			Assert.Equal(0, device.SetRadioState(false));
			// Evaluated left to right, so each call sees the state the one before it left. Codes
			// in order: radio already off, mode refused while off, on, already on, lock already
			// off, locked, already locked, unlocked, already opened. The radio is left on and the
			// lock off.
			int[] codes = { device.SetRadioState(false), device.SetRadioMode(RadioMode.Automatic), device.SetRadioState(true),
				device.SetRadioState(true), device.SetSIMLock(false, "1234"), device.SetSIMLock(true, "1234"), device.SetSIMLock(true, "1234"),
				device.SetSIMLock(false, "1234"), device.Open() };
			Assert.Equal(new[] { 1602, 1007, 0, 1601, 1205, 0, 1204, 0, 1004 }, codes);
			foreach (int code in codes)
			{
				Assert.NotEmpty(device.GetErrorMessage(code, ref err));
				Assert.Equal(0, err);
			}
			// A code with no message gives an empty string and WRONG_INPUT_PARAM.
			Assert.Equal("", device.GetErrorMessage(5, ref err));
			Assert.Equal((int)Errors.WRONG_INPUT_PARAM, err);
		}

		[Fact]
		public void TheSmsToolOpensOnceAtATime()
		{
			// The tool's forms are counted through Application.OpenForms and closed through Invoke
			// on the thread that owns them.
			Assert.Equal(0, device.LaunchSMSUtility());
			Assert.True(WaitFor(() => Application.OpenForms.Count > 0));
			Assert.Equal((int)Errors.SMS_TOOL_ALREADY_ACTIVE, device.LaunchSMSUtility());
			Form form = Application.OpenForms[0];
			form.Invoke((MethodInvoker)form.Close);
			Assert.True(WaitFor(() => Application.OpenForms.Count == 0));
			// Gives the tool time to finish ending after its last form has closed, so that the
			// next launch is not refused as still active.
			Thread.Sleep(500);
			Assert.Equal(0, device.LaunchSMSUtility());
			Assert.True(WaitFor(() => Application.OpenForms.Count > 0));
			form = Application.OpenForms[0];
			form.Invoke((MethodInvoker)form.Close);
			Assert.True(WaitFor(() => Application.OpenForms.Count == 0));
		}

		[Fact]
		public void ResetDropsTheConnectionAndBringsTheModuleBack()
		{
			// A second session waits out the reset and takes back its GPS notification.
			EricssonWirelessDevice other = new EricssonWirelessDevice();
			Assert.Equal(0, other.Open());
			int gpsReports = 0;
			other.RegisterCallback(EventType.GPSStatusEvent, (GPSStatusEventhandler)((s, e) => gpsReports++));
			other.StartNotify(EventType.GPSStatusEvent);
			Assert.Equal(0, device.Connect(ConnectionType.Ndis));
			Assert.True(WaitFor(() => device.GetDataCounters(ref err).RxBytes >= 0 && err == 0));
			Assert.Equal(0, device.Reset());
			// The second session is expected to have two GPS reports by this time.
			Assert.True(WaitFor(() => gpsReports == 2));
			other.Close();
			Assert.NotEmpty(device.GetIMEI(ref err));
			Assert.Equal(0, err);
			// After the reset the session still answers, the connection is gone and the radio is
			// on again.
			device.GetDataCounters(ref err);
			Assert.Equal((int)Errors.NOT_CONNECTED, err);
			Assert.True(device.GetRadioState(ref err));
		}

		[Fact]
		public void TheApiLogIsWrittenToTheFile()
		{
			device.GetPLMNSelection();
			string file = Path.Combine(home, "api.log");
			Assert.Equal(0, device.WriteLogToFile(file));
			// The log is expected to contain this start text; a path in a folder that does not
			// exist gives INTERNAL_ERROR.
			Assert.Contains("API CalvalinWirelessDevice Start", File.ReadAllText(file));
			Assert.Equal(F3507gAPIErrors.INTERNAL_ERROR, device.WriteLogToFile(Path.Combine(home, "no", "such", "folder")));
		}
	}
}
