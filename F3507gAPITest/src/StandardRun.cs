/*
 * Runs one end-to-end NUnit test against a device. It waits for insertion, communication, SIM and
 * radio events, then adds, selects and deletes a custom connection profile. After that it waits
 * for network service, connects and disconnects. Device calls return an int that is compared with
 * Errors.Succ, while device state is learned by polling the EventSubscriber that the constructor
 * hands to CommonSetup.Setup together with the device. Any failing Assert throws and ends the test
 * at that step, and Assert.Ignore likewise stops it, marked as ignored.
 */
using System;

using System.Threading;
using NUnit.Framework;

using F3507gAPI;


namespace F3507gAPI_Test
{
    [TestFixture]
    public class StandardRun
    {
        private EventSubscriber mySubscriber;
        private EricssonWirelessDevice myDevice;

        // Constructor
        public StandardRun()
        {
            // NUnit creates the fixture, so the device, the subscriber and CommonSetup.Setup are
            // in place before any test method runs.
            NLog.Write("==== Testset \"CompleteAPITest\"  ====\r\n");
            myDevice = new EricssonWirelessDevice();
            mySubscriber = new EventSubscriber();
            CommonSetup.Setup(mySubscriber, myDevice);


        }

        // Destructor
        ~StandardRun() {}

        [SetUp]
        public void Init()
        {
            Thread.Sleep(500);
        }

        // Testprogram to run the API
        [Test]
        public void CompleteTest()
        {

            // error receives every device return code, either by assignment or as the ref argument
            // of GetCurrentProfile and AddProfile, and recTest holds each WaitForEvents result.
            int error = 0;
            bool recTest = false;

            NLog.Write(">> Running CompleteAPITest");
            NLog.Write("  ");

            //------------------------------
            // Test if the device is inserted
            //------------------------------
            NLog.Write("1.  Checking that a device inserted...");
            // Nothing is reset before steps 1 to 5, so events received since setup already satisfy
            // these waits, which then return at once.
            recTest = mySubscriber.WaitForEvents((int)EventFilter.DeviceInsertion, 20);
            if (false == recTest)
            {
                NLog.Write("    Timeout - No device found");
                Assert.Fail("Timeout - No device found");
            }
            // The handler stores its arguments before setting the bit, so after a successful wait
            // this is not null, and a timeout has already thrown through Assert.Fail.
            if (mySubscriber.latestDeviceInsertedArgs.IsInserted)
            {
                NLog.Write("    A device is inserted");
            }
            else
            {
                NLog.Write("    No device inserted");
                Assert.Fail("No device inserted");
            }
            
            //-----------------------------------
            // Test if the device is communicating
            //-----------------------------------
            NLog.Write("  ");
            NLog.Write("2.  Checking that the device is communicating...");
            recTest = mySubscriber.WaitForEvents((int)EventFilter.DeviceCommunication, 20);
            if (false == recTest)
            {
                NLog.Write("    Timeout - Device not communicating");
                Assert.Fail("Timeout - Device not communicating");
            }
            if (mySubscriber.latestDeviceCommunicatingArgs.IsCommunicating)
            {
                NLog.Write("    The device is communicating");
            }
            else
            {
                NLog.Write("    Device is not communicating");
                Assert.Fail("Device is not communicating");
            }

            //------------------------
            //Test GetSIMLockState
            //------------------------

            NLog.Write("  ");
            NLog.Write("3.  Check if SIM is inserted...");
            recTest = mySubscriber.WaitForEvents((int)EventFilter.SIMLockStatus, 20);
            // The null check covers a timed-out wait. In that case this step logs "SIM inserted",
            // and the recTest check in step 4 then fails the test.
            if ((null != mySubscriber.latestSIMLockStatusArgs) && (LockType.Missing == mySubscriber.latestSIMLockStatusArgs.Lock))
            {
                NLog.Write("    No SIM inserted");
                Assert.Fail("No SIM inserted");
            }
            else
            {
                NLog.Write("    SIM inserted");
            }

            NLog.Write("  ");
            NLog.Write("4.  Get SIM lock status...");
            if (false == recTest)
            {
                NLog.Write("    Timeout - No SIM status received");
                Assert.Fail("Timeout - No SIM status received");
            }
            // Unlocked continues and Missing fails. Unknown, PIN and PUK mark the test as ignored
            // rather than failed. Any other value falls to default and continues.
            switch (mySubscriber.latestSIMLockStatusArgs.Lock)
            {
                case LockType.Unlocked:
                    NLog.Write("    SIM is unlocked");
                    break;
                case LockType.Unknown:
                    NLog.Write("    SIM is locked. Locktype is unknown");
                    Assert.Ignore("SIM is locked. Locktype is unknown");
                    break;
                case LockType.Missing:
                    NLog.Write("    No SIM is inserted");
                    Assert.Fail("No SIM is inserted");
                    break;
                case LockType.PIN:
                    NLog.Write("    SIM is PIN locked");
					Assert.Ignore("SIM is PIN locked");
                    break;
                case LockType.PUK:
                    NLog.Write("    SIM is PUK locked");
					Assert.Ignore("SIM is PUK locked");
                    break;
                default:
                    break;
            }

            NLog.Write("  ");
            NLog.Write("5.  Wait for radio condition...");
            recTest = mySubscriber.WaitForEvents((int)EventFilter.RadioState, 30);
            if (false == recTest)
            {
                NLog.Write("    Timeout - No radio notification recieved");
                Assert.Fail("Timeout - No radio notification recieved");
            }
            if (mySubscriber.latestRadioArgs.IsOn)
            {
                NLog.Write("    Radio is ON");
            }
            else
            {
                NLog.Write("    Radio is not on. Turn radio on");

                // ------------------
                // Set Radio State
                // ------------------
                NLog.Write("    SetRadioState(true)");
                // Both resets matter here: clearing the bit forces a new radio event to be
                // awaited, and nulling the arguments drops the old IsOn = false.
                mySubscriber.ResetEventListener();
                mySubscriber.ResetEventArgs();
                error = myDevice.SetRadioState(true, RadioMode.Automatic);
                NLog.FormatResult(error, Errors.Succ);
                Assert.AreEqual(error, (int)Errors.Succ);

                // Each pass gets its own 30-second wait. An event still reporting the radio off
                // clears only the bit and waits again, so the loop ends on an IsOn event or on a
                // 30-second silence.
                while (recTest = mySubscriber.WaitForEvents((int)EventFilter.RadioState, 30))
                {
                    if (mySubscriber.latestRadioArgs.IsOn)
                    {
                        NLog.Write("    Radio is ON");
                        break;
                    }
                    mySubscriber.ResetEventListener();
                }

                if (false == recTest)
                {
                    NLog.Write("    Timeout - No radio ON notification recieved");
                    Assert.Fail("Timeout - No radio ON notification recieved");
                }
            }

            NLog.Write("  ");
            NLog.Write("6.  Get conection profile...");

            NLog.Write("    GetCurrentProfile(ref err)");
            // The profile is returned while its status comes back through the ref argument, and
            // prof is read only when that status is Succ.
            CurrentProfile prof = myDevice.GetCurrentProfile(ref error);
            NLog.FormatResult(error, Errors.Succ);

            if (error == (int)Errors.Succ)
            {
                NLog.Write("    Connection profile is set");
                NLog.Write("    Name: " + prof.profileName);
                NLog.Write("    ID: " + prof.id);
            }
            else
            {

                Assert.Fail("No current profile");
            }

            NLog.Write("  ");
            NLog.Write("7.  Add a customized profile...");
            int id;
            Profile pTest = new Profile();
            pTest.profileName = "TestProfile";
            pTest.authenticationProtocols = "11000";
            NLog.Write("    Add a profile, pTest with name TestProfile");
            NLog.Write("    id = AddProfile(pTest, ref err)");
            // Only the name and the authentication protocols are set on pTest; the other Profile fields keep their defaults.
            id = myDevice.AddProfile(pTest, ref error);
            NLog.FormatResult(error, Errors.Succ);
            Assert.AreEqual(error, (int)Errors.Succ);

            NLog.Write("");
            NLog.Write("8.  Profile added. id = " + id + ". Set it to the current profile");
            NLog.Write("    SetCurrentProfile(id)");
            error = myDevice.SetCurrentProfile(id);

            NLog.FormatResult(error, Errors.Succ);
            Assert.AreEqual(error, (int)Errors.Succ);

            // Only the returned id is asserted against the one from AddProfile, and the error from
            // this call is not checked.
            CurrentProfile cp = myDevice.GetCurrentProfile(ref error);
            Assert.AreEqual(id, cp.id, "Profile has not been set correctly");
            NLog.Write("    Profile set successfully");

            NLog.Write("    Get new current profile ");
            NLog.Write("    GetCurrentProfile(ref err)");
            prof = myDevice.GetCurrentProfile(ref error);
            NLog.FormatResult(error, Errors.Succ);
            if (error == (int)Errors.Succ)
            {
                NLog.Write("    Current profile name: " + prof.profileName);
                NLog.Write("    Current profile id: " + prof.id);
            }
            else
            {
                NLog.Write("    No profile is set");
                Assert.AreEqual(error, (int)Errors.Succ);
            }


            NLog.Write("");
            NLog.Write("9.  Clean up. Delete test profile");
            NLog.Write("    DeleteProfile(id)");
            error = myDevice.DeleteProfile(id);

            NLog.FormatResult(error, Errors.Succ);
            Assert.AreEqual(error, (int)Errors.Succ);
            NLog.Write("    Test profile deleted successfully");

            NLog.Write("");
            NLog.Write("10. Go back to stadard (automatically selected) profile");
            NLog.Write("    SetCurrentProfile(0)");
            // Step 10 treats id 0 as the standard, automatically selected profile and asserts that
            // GetCurrentProfile reports it back.
            error = myDevice.SetCurrentProfile(0);

            NLog.FormatResult(error, Errors.Succ);
            Assert.AreEqual(error, (int)Errors.Succ);

            cp = myDevice.GetCurrentProfile(ref error);
            Assert.AreEqual(0, cp.id, "Profile has not been set correctly");
            NLog.Write("    Standard profile set successfully");

            NLog.Write("    Get new current profile ");
            NLog.Write("    GetCurrentProfile(ref err)");
            prof = myDevice.GetCurrentProfile(ref error);
            NLog.FormatResult(error, Errors.Succ);
            if (error == (int)Errors.Succ)
            {
                NLog.Write("    Current profile name: " + prof.profileName);
                NLog.Write("    Current profile id: " + prof.id);
            }
            else
            {
                NLog.Write("    No profile is set");
                Assert.AreEqual(error, (int)Errors.Succ);
            }

            // --------------------------------
            // Wait for networkstatus event-message
            // --------------------------------
            NLog.Write("  ");
            NLog.Write("11. Wait for Network Service...");
            mySubscriber.ResetEventListener();
            mySubscriber.ResetEventArgs();

            // Each wait may last up to 60 seconds. An event without service clears only the bit,
            // and the loop waits again.
            while (recTest = mySubscriber.WaitForEvents((int)EventFilter.NetworkStatus, 60))
            {
                if (mySubscriber.latestNetworkStatusArgs.HasService)
                    break;
                mySubscriber.ResetEventListener();
            }

            // A null here means no network event arrived at all. If events came but none had
            // service, the arguments are set and the HasService check below fails instead. For
            // example, one event with HasService false followed by 60 silent seconds ends as "No
            // network service available".
            if (mySubscriber.latestNetworkStatusArgs == null)
            {
                NLog.Write("    Timeout - No network service indication received");
                Assert.Fail("Timeout - No network service indication received");
            }
            if (mySubscriber.latestNetworkStatusArgs.HasService)
            {
                NLog.Write("    Network service available");
                NLog.Write("    Operator name: " + mySubscriber.latestNetworkStatusArgs.OperatorName);
                NLog.Write("    Type of service: " + mySubscriber.latestNetworkStatusArgs.Service);
            }
            else
            {
                NLog.Write("    No network service available");
                Assert.Fail("No network service available");
            }

            //------------------
            // Test Connect
            //----------------
            NLog.Write("  ");
            NLog.Write("12. Connect...");
            mySubscriber.ResetEventListener();
            mySubscriber.ResetEventArgs();
            NLog.Write("    Connect()");
            // The resets just before this call mean that only connection events caused by it are
            // seen.
            error = myDevice.Connect(ConnectionType.Automatic);

            NLog.FormatResult(error, Errors.Succ);
            Assert.AreEqual(error, (int)Errors.Succ);

            while (recTest = mySubscriber.WaitForEvents((int)EventFilter.ConnectionState, 20))
            {
                if (mySubscriber.latestConnectionStatusArgs.State == ConnectionState.Connected)
                    break;
                mySubscriber.ResetEventListener();
            }

            if (mySubscriber.latestConnectionStatusArgs == null)
            {
                NLog.Write("    Timeout - No connection status received");
                Assert.Fail("Timeout - No connection status received");
            }
            // The loop exits on Connected or after 20 silent seconds. If the last state is still
            // one of the connecting phases listed, the test is ignored, and any other state fails
            // it.
            switch (mySubscriber.latestConnectionStatusArgs.State)
            {
                case ConnectionState.Connected:
                    NLog.Write("    Connected");
                    break;
                case ConnectionState.StartConnecting:
                case ConnectionState.InOpeningState:
                case ConnectionState.Authenticating:
                case ConnectionState.InActiveState:
                case ConnectionState.StartReconnecting:
                    NLog.Write("    Timeout - Still in Start connecting state");
                    Assert.Ignore("Timeout - Still in Start connecting state");
                    break;
                default:
                    NLog.Write("    Timeout - Connection attempt failed");
                    Assert.Fail("Timeout - Connection attempt failed");
                    break;
            }

            //-------------------
            // TEST Disconnect
            //-------------------
            NLog.Write("");
            NLog.Write("13. Disconnect...");
            mySubscriber.ResetEventListener();
            mySubscriber.ResetEventArgs();
            NLog.Write("    Disconnect()");
            error = myDevice.Disconnect();

            NLog.FormatResult(error, Errors.Succ);
            Assert.AreEqual(error, (int)Errors.Succ);

            // This follows the same pattern as Connect, but with 60 seconds per wait. A timeout is
            // caught by the null check if no event came, or by the Disconnected check if the last
            // state was something else.
            while (recTest = mySubscriber.WaitForEvents((int)EventFilter.ConnectionState, 60))
            {
                if (mySubscriber.latestConnectionStatusArgs.State == ConnectionState.Disconnected)
                    break;
                mySubscriber.ResetEventListener();
            }

            if (mySubscriber.latestConnectionStatusArgs == null)
            {
                NLog.Write("    Timeout - Connection status has not changed");
                Assert.Fail("Timeout - Connection status has not changed");
            }
            if (mySubscriber.latestConnectionStatusArgs.State == ConnectionState.Disconnected)
            {
                NLog.Write("    Disconnected");
            }
            else
            {
                NLog.Write("    Has not been able to disconnect");
                Assert.Fail("Has not been able to disconnect");
            }

        }

    }
}
