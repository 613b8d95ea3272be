using System;
using System.Collections.Generic;
using System.Threading;
using System.Text;
using F3507gAPI_SMS;
using System.Globalization;
using System.Collections;

using Semc.MobileComputing.Pcsw.Device;
using Semc.MobileComputing.Pcsw.Card;

using Microsoft.Win32;

namespace F3507gAPI
{
    /// <summary>
    /// The Core_EricssonWirelessDevice is a singleton object and is the master interface 
    /// to the entire system.  All modules and access to the system is done through 
    /// the Core_EricssonWirelessDevice object.
    /// </summary>
    internal sealed class Core_EricssonWirelessDevice
    {
        /// <summary>Log application number. 
        /// <para>Instance counter keeps track of the number of created Core_EricssonWirelessDevice instances.</para>
        /// </summary>
        private static int instanceCount = 0;

        /// <summary>
        /// Session ids start here and are pre-incremented on each successful GetEricssonDevice
        /// call, so the first caller gets 1001, the next 1002, and so on. The failure id 101 can
        /// never clash with a real session id.
        /// </summary>
        private static int sessionId = 1000;


        /// <summary>This is the singleton instance of this class.</summary>
        private static Core_EricssonWirelessDevice instance = null;

        /// <summary>
        /// This is a mutex used to allow more than one instance of the object 
        /// to run within the process context.
        /// </summary>
        private static Mutex mutex = null;

        /// <summary>The delegate for the Reset event.</summary>
        public delegate void ResetEventHandler( object sender);
        /// <summary>
        /// DeviceReset event handler.
        /// </summary>
        public event ResetEventHandler ResetEvent;

        #region Modules
        private ConnectionProfileManager myConnectionProfileManager;
        /// <summary>The component that implements all connection profile functions.</summary>
        internal ConnectionProfileManager ConnectionProfileManager
        {
            get { return myConnectionProfileManager; }
            private set { myConnectionProfileManager = value; }
        }

        private ICardCore myCard;
        /// <summary>The component that performs all communication with the Driver.</summary>
        internal ICardCore CardCore
        {
            get { return myCard; }
        }

        private bool myPersistence;

        private GsmStateMachine myGsmStateMachine;
        internal GsmStateMachine GsmStateMachine
        {
            get { return myGsmStateMachine; }
        }

        internal bool Persistence
        {
            get { return myPersistence; }
            set { myPersistence = value; }
        }

        private SystemEventHandler mySystemEventHandler;

        private SMSCore mySMSCore;
        #endregion Modules

        /// <summary>Constructor</summary>
        private Core_EricssonWirelessDevice()
        {
            // Needed when constructing in-house classes (for API log).
            Semc.MobileComputing.Pcsw.Card.Log.SaveToFileSupported(true);

            // Initialize directory path.
            try
            {
                // An optional install path is read from the machine-wide registry. If the key or
                // the BinPath value is missing, the current directory is left unchanged.
                RegistryKey appRegKey = Registry.LocalMachine.OpenSubKey(@"Software\Calvalin\WirelessModule");
                if (appRegKey != null)
                {
                    string[] keyNames = appRegKey.GetValueNames();
                    foreach (string key in keyNames)
                    {
                        if (key == "BinPath")
                        {
                            // This changes the process-wide current directory before any card
                            // objects are built. Relative paths resolved later therefore use
                            // BinPath, and this affects the whole host process, not just this
                            // library.
                            System.Environment.CurrentDirectory = (string)appRegKey.GetValue(key);
                        }
                    }
                }
            }
            catch (SystemException) { }

            // The card core is assembled from three transports: the device channel, the RAS
            // dial-up channel and the GPS device. Every module below reaches the hardware through
            // myCard.
            IDevice device = new DeviceGcxx();
            IRas radioTransport = new Ras();
            IGpsDevice gpsDevice = new GpsDevice();
            myCard = new CardCore(device, radioTransport, gpsDevice);
            // Persistence defaults to on for every new instance.
            myPersistence = true;

            // Start the log before all other modules.
            Log.Start(myCard);
            // Log.Start must run before this call and before the module constructors, because they
            // may log while starting.
            Log.API("CalvalinWirelessDevice constructor");

            // The event handler is built first because the profile manager and state machine are
            // constructed with this object and can rely on it being in place.
            mySystemEventHandler = new SystemEventHandler(this);
            myConnectionProfileManager = new ConnectionProfileManager(this);
            myGsmStateMachine = new GsmStateMachine(this);
            // The SMS core takes the card directly rather than this object, and is only used later
            // by LaunchSMSUtility.
            mySMSCore = new SMSCore(myCard, true);

            // Start CardCore.
            myCard.Hardware.GetRegistryLastCfun();
            // The last function level is loaded from the registry before Start, so
            // myCard.LastCfunSent already holds the stored value when the switch below reads it.
            Start();

            // The Lock will be retrieved from a solicitiated NOTIFY + Get(), 
            // so the only thing we need to do here is to set the correct RF Path.

            // If LastCFUN value is one of the valid values, let's take care of it.
            // Don't do anything for the other possible LastCFUNs 
            switch (myCard.LastCfunSent)
            {
                // Levels 1, 4, 5 and 6 are restored by re-enabling the radio at the saved level.
                // The card applies the RF path once it reports its protocol.
                case 1:
                case 4:
                case 5:
                case 6:
                    // The RF path will be enabled when the card reports which protocol to be used.
                    // The specified LastCFUN != 0 will be saved, 
                    // and F3507gCardCore will use it to set a RF path,
                    // when the card reports the communicating protocol.
                    myCard.Hardware.EnableGsmRadio(myCard.LastCfunSent);
                    break;
                // Levels 2 and 3, and any other value, leave the radio as the card reports it.
                case 2:
                case 3: break;
                default: break;
            }
        }


        /// <summary>Destructor</summary>
        ~Core_EricssonWirelessDevice()
        { }


        /// <summary>
        /// Get a reference to the Core_EricssonWirelessDevice.  This class must be
        /// access through a static method due to the singleton implementation.
        /// </summary>
        /// <param name="id"> 
        /// <para>The log application number, which is sent to the caller.
        /// This number is an unique value for each new instance.
        /// The application number will be set to 101 if this method fails.</para>
        /// </param>
        /// <returns> Returns a reference to the singleton Core_EricssonWirelessDevice
        /// object.  Returns null if failure.</returns>
        public static Core_EricssonWirelessDevice GetEricssonDevice(ref int id)
        {
            // Starts as true so that when a mutex already exists in this process (the mutex is not
            // null), the check below does not treat the call as a clash with another process.
            bool createdMutex = true;  // Tells if a new mutex was created (if false, there exist an old mutex).
            try
            {
                // The named mutex is created only once per process. Later calls in the same
                // process reuse it and only bump the reference count.
                if (mutex == null)
                {
                    // Create an interprocess mutex.
                    mutex = new Mutex(false,
                        "Local+emIAemICKE+2008",
                        out createdMutex);
                }
            }
            catch (SystemException)
            {
                // Creating the named mutex failed, for example through access rights. The caller
                // gets the failure id 101 and a null device.
                id = 101;
                return null;
            }

            // createdMutex false with no local instance means another process already owns a mutex
            // of this name. This process releases its handle and refuses, so only one process
            // drives the card at a time.
            if ((createdMutex == false) && (instance == null) && (mutex != null))
            {
                id = 101;
                mutex.Close();
                mutex = null;
                return null;
            }

            // Counts callers that hold the singleton. Close only tears the device down when this
            // count falls back to one.
            instanceCount++;

            // Every caller gets a fresh id, even when it receives the existing instance.
            id = ++sessionId;

            // Only the first caller pays for construction, which opens the card and starts worker
            // threads. Later callers share the same object.
            if (instance == null)
            {
                instance = new Core_EricssonWirelessDevice();
                return instance;
            }

            return instance;
        }



        /// <summary>
        /// Start GlobalCore.
        /// Must be done after constructing Core objects.
        /// </summary>
        private void Start()
        {
            Log.API("CalvalinWirelessDevice Start");
            // These two settings are applied before myCard.Start so the card starts with them
            // already in effect.
            myCard.SetUcs2State(true);
            myCard.SetConnectionType(true);
            myCard.Start();
            // The event handler starts after the card, so the card is running when the handler
            // begins working.
            mySystemEventHandler.Start();
            // A device-inserted event is raised by hand at start-up, so the startup path runs for
            // a modem that was already present before this process started.
            mySystemEventHandler.OnDeviceInserted( null, null);
            // The profile manager starts last. It reads the card and subscriber state that the
            // earlier steps brought up.
            myConnectionProfileManager.Start();
        }



        /// <summary>
        /// Close does a controlled disconnection of the Core_EricssonWirelessDevice.
        /// Will not close the object until all instances of Core_EricssonWirelessDevice 
        /// is closed by user.
        /// </summary>
        internal void Close()
        {
            // A plain Close only drops one reference. Teardown happens only when the last holder
            // closes.
            Close(false);
        }


        /// <summary>
        /// Close does a controlled disconnection of the Core_EricssonWirelessDevice.
        /// </summary>
        /// <param name="force"></param>
        /// <para> If force is true, then the object will close and the instanceCounter
        /// will be set to zero.</para>
        internal void Close(bool force)
        {
            // force collapses the reference count to one, so the code below falls through to a
            // full teardown no matter how many holders remain.
            if ((force == true) && (instanceCount > 1))
            {
                instanceCount = 1;
            }

            // Other holders remain: this call only drops one reference and leaves the device
            // running.
            if (instanceCount > 1)
            {
                instanceCount--;
                return;
            }
            else if ((instanceCount == 0) || (instance == null))
            {
                // This guards against a second Close after a full teardown, when instanceCount is
                // already 0 and instance is null.
                return;
            }

            Log.API("CalvalinWirelessDevice Application closing");

            // A live or pending data session is ended before the card is stopped, so the driver is
            // not shut down mid-connection.
            if (myCard.Connection.Status.IsConnected || myCard.Connection.Status.IsConnecting)
            {
                Disconnect();

                // Give Driver some time to disconnect before shutting down... (if any)
                int count = 5000;
                // This polls every 200 ms for at most 5000 ms, which is 25 polls. Shutdown
                // continues after the timeout even if the card never reports that it is
                // disconnected.
                do
                {
                    Thread.Sleep(200);
                    count -= 200;
                } while ((count > 0) &&
                    (myCard.Connection.Status.IsDisconnected == false));
            }

            // Stop our worker threads...
            mySystemEventHandler.Stop();

            // Stop the communication with the module.
            myCard.Stop();

            // Closing the named mutex lets another process obtain the device. Clearing instance
            // and instanceCount means the next GetEricssonDevice builds a fresh object.
            mutex.Close();
            mutex = null;
            instanceCount = 0;
            instance = null;
            // These fields are nulled after teardown. Any method that reads them on this object
            // after a full Close would fail with a null reference.
            myGsmStateMachine = null;
            myConnectionProfileManager = null;
            mySystemEventHandler = null;
        }


        /// <summary>Gets the IMEI (International Mobile Equipment Identity) 
        /// from the ME (Mobile Equipment) card.</summary>
        /// <param name="err">Function does not return any errorcode instead
        /// the errorcodes from GetIMEI is returned in this function.</param>
        /// <returns>IMEI number for the ME if successful, 
        /// otherwise a null string.
        /// </returns>
        internal string GetIMEI(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                // This state guard recurs in most accessors. While the card is starting or absent,
                // or while it is still being brought up (Communicating), nothing can be read from
                // it.
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                default: break;
            }

            // The success code is set before the validity check, so the only failure left from
            // here is NOT_AVAILABLE_YET while the card has not yet filled its hardware
            // information.
            err = (int)Errors.SUCCESS;

            if (myCard.Hardware.Information.IsValid)
            {
                return myCard.Hardware.Information.SerialNumber;
            }
            else
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
        }


        /// <summary>Gets the IMSI (International Mobile Subscriber Identity) 
        /// from the SIM.</summary>
        /// <param name="err">Function does not return any errorcode instead
        /// the errorcodes from GetIMSI is returned in this function.</param>
        /// <returns> IMSI number if successful, 
        /// otherwise a null string.</returns>
        internal string GetIMSI(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                // Subscriber data needs an unlocked SIM, so states before the SIM is ready report
                // NO_SIM. The hardware-only getters leave these states out.
                case RadioState.Initializing:
                case RadioState.NoSim:
                case RadioState.SimLocked:
                    {
                        err = (int)Errors.NO_SIM;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.Subscriber.Sim.IsValid)
            {
                return myCard.Subscriber.Sim.Imsi;
            }
            else
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
        }


        /// <summary>Gets the ICCID (Integrated circuit card identity) 
        /// from the UICC (Universal Integrated Circuit Card).</summary>
        /// <param name="err">Function does not return any errorcode instead
        /// the errorcodes from GetICCID is returned in this function.</param>
        /// <returns> null if state is incorrect, 
        /// otherwise the ICCID number as a string</returns>
        internal string GetICCID(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                case RadioState.Initializing:
                case RadioState.NoSim:
                case RadioState.SimLocked:
                    {
                        err = (int)Errors.NO_SIM;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // The ICCID is taken from the network group, not from the SIM group, so its readiness
            // follows Network.IsValid.
            if (myCard.Subscriber.Network.IsValid)
            {
                return myCard.Subscriber.Network.ICCID;
            }
            else
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
        }


        /// <summary> Gets the MCC (Mobile Network Code) from the SIM. </summary>
        /// <param name="err">Function does not return any errorcode instead
        /// the errorcodes from GetMCC is returned in this function.</param>
        /// <returns> MCC number as an integer if successful, otherwise 0.</returns> 
        internal int GetMCC(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return 0;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return 0;
                    };
                case RadioState.Initializing:
                case RadioState.NoSim:
                case RadioState.SimLocked:
                    {
                        err = (int)Errors.NO_SIM;
                        return 0;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // The SIM will give us the correct MCC for our home network.

            if (myCard.Subscriber.Sim.IsValid)
            {
                return myCard.Subscriber.Sim.MobileCountryCode;
            }
            else
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return 0;
            }
        }



        /// <summary>Gets the MNC (Mobile Network Code) from the SIM.</summary>
        /// <param name="err">Function does not return any errorcode instead
        /// the errorcodes from GetMNC is returned in this function.</param>
        /// <returns> MNC number as an integer if successful,
        /// otherwise 0.</returns>
        internal int GetMNC(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return 0;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return 0;
                    };
                case RadioState.Initializing:
                case RadioState.NoSim:
                case RadioState.SimLocked:
                    {
                        err = (int)Errors.NO_SIM;
                        return 0;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // The SIM will give us the correct MNC.
            if (myCard.Subscriber.Sim.IsValid == true)
            {
                // The MNC can be two or three digits. The length recorded on the SIM (EFAD) takes
                // priority; the operator-derived length is used only when EFAD gives neither.
                if (myCard.Subscriber.Sim.MncLengthEfad == MncLengthType.Dd)
                {
                    return myCard.Subscriber.Sim.MobileNetworkCode2Digit;
                }
                else if (myCard.Subscriber.Sim.MncLengthEfad == MncLengthType.Ddd)
                {
                    return myCard.Subscriber.Sim.MobileNetworkCode3Digit;
                }
                else if (myCard.Subscriber.Sim.MncLengthOperator == MncLengthType.Dd)
                {
                    return myCard.Subscriber.Sim.MobileNetworkCode2Digit;
                }
                else if (myCard.Subscriber.Sim.MncLengthOperator == MncLengthType.Ddd)
                {
                    return myCard.Subscriber.Sim.MobileNetworkCode3Digit;
                }
                else
                {
                    // Neither source knows the MNC length yet, so the MNC is reported as not
                    // available rather than guessed.
                    err = (int)Errors.NOT_AVAILABLE_YET;
                    return 0;
                }
            }
            else
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return 0;
            }
        }


        /// <summary> Gets the MSISDN (Mobile Station International Subscriber Directory Number), 
        /// aka the phone number, from the SIM.
        /// <para>Modification (sim 2.0): 
        /// Instead of using EF_MSISDN (0x128) the number is retreived from EF_MBDN (0x26F)</para>
        /// </summary>
        /// <param name="err">Function does not return any errorcode instead
        /// the errorcodes from GetMSISDN is returned in this function.</param>
        /// <returns>the msisdn number as a string, otherwise a null string.</returns>
        internal string GetMSISDN(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // The F3507g CardCore fetches the msisdn number.
            if (myCard.Subscriber.Network.IsValid == true)
            {
                // The number returned is the network group's voicemail number, which this method
                // hands out as the MSISDN.
                string voicemailNumber = myCard.Subscriber.Network.VoicemailNumber;

                // An empty number is still returned, but flagged NOT_AVAILABLE_YET, so callers
                // must check err and not rely on the string alone.
                if (voicemailNumber.Equals(""))
                {
                    err = (int)Errors.NOT_AVAILABLE_YET;
                }
                return voicemailNumber;
            }
            else
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
        }


        /// <summary>
        /// Turn the MEs radio/air interface radio on or off.
        /// </summary>
        /// <param name="turnOn">Set to true to turn radio on or false to turn
        /// radio off.</param>
        /// <returns> Any error codes </returns>
        internal int SetRadioState(bool turnOn, RadioMode radioMode)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            if (turnOn == true)
            {
                // Convert RFPath to FunctionLevel.
                int newFunctionLevel;
                // Any RadioMode other than TwoG or ThreeG maps to function level 1, the automatic
                // mode, so ThreeGPreferred and unknown values behave the same.
                switch (radioMode)
                {
                    case RadioMode.TwoG: newFunctionLevel = (int)FunctionLevelType.Gsm; break;
                    case RadioMode.ThreeG: newFunctionLevel = (int)FunctionLevelType.Wcdma; break;
                    default: newFunctionLevel = 1 /*Auto*/; break;
                }

                // Cannot change the radio mode while the radio is blocked.
                if (myCard.Hardware.Radio.W_DisableIsBlocking == true)
                {
                    // 1604 means the radio is blocked by the W_Disable line. Software cannot
                    // switch it on while that holds.
                    return (int)Errors.RADIO_BLOCKED_BY_W_DISABLE;
                }

                // No operation.
                if (myCard.Hardware.Radio.IsOn == true
                    && newFunctionLevel == myCard.Hardware.Radio.FunctionLevel)
                {
                    // 1601 means the radio is already on at the requested level, so nothing is
                    // sent to the card. SetRadioMode translates this code.
                    return (int)Errors.RADIO_ALREADY_ON;
                }

                myCard.Hardware.EnableGsmRadio(newFunctionLevel);
            }
            else
            {
                // No operation.
                if (myCard.Hardware.Radio.IsOn == false)
                {
                    // 1602 means the radio is already off, so nothing is sent.
                    return (int)Errors.RADIO_ALREADY_OFF;
                }

                // Disconnect first, then disable radio. (This disable radio is 
                // not blocking, a manual CFUN(0) is.)
                if (myCard.Connection.Status.IsConnected || myCard.Connection.Status.IsConnecting)
                {
                    // Disabling here does not block on the session, so any connection is closed
                    // first to avoid dropping it while the radio is switched off.
                    Disconnect();
                    // This waits at most 2600 ms in 200 ms steps, which is 13 polls, then turns
                    // the radio off whether or not the session has ended.
                    int count = 2600;
                    do
                    {
                        Thread.Sleep(200);
                        count -= 200;
                    } while ((count > 0) &&
                        (myCard.Connection.Status.IsDisconnected == false));
                }
                myCard.Hardware.DisableGsmRadio();
            }

            return (int)Errors.SUCCESS;
        }


        /// <summary> Gets the MEs radio state. </summary>
        /// <param name="err"> The error code. </param>
        /// <returns> The radio state. </returns>
        internal bool GetRadioState(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return false;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return false;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // IsOn is only trusted once the card has reported radio data. Until then false is
            // returned together with NOT_AVAILABLE_YET.
            if (myCard.Hardware.Radio.IsValid)
            {
                return myCard.Hardware.Radio.IsOn;
            }
            else
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return false;
            }
        }


        /// <summary> Gets the device type for the device. </summary>
        /// <param name="err"> The error code. </param>
        /// <returns> The device type </returns>
        internal string GetDeviceType(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.Hardware.Information.IsValid)
            {
                return myCard.Hardware.Information.Model;
            }
            else
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
        }


        /// <summary> 
        /// This method reports the status of common information parameters 
        /// concerning the PLMN the device is currently registered on. 
        /// <para> This is not applicable when state is RadioOff, 
        /// NoDevice and Starting and it will also return NoService if card 
        /// driver response cause an error.</para>
        /// </summary>
        /// <param name="err"></param>
        /// <returns> Returns a NetworkStatus struct. </returns>
        internal NetworkStatus GetNetworkStatus(ref int err)
        {
            // Disallow all except while Initializing.
            NetworkStatus status;
            // Every field is given an empty default up front, so each early return hands back a
            // fully initialised struct.
            status.hasService = false;
            status.service = ServiceType.None;
            status.OperatorName = "";
            status.registration = RegistrationType.None;
            status.networkCode = "";

            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return status;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return status;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;
            // hasService is read before the validity check. When service exists but details are
            // not ready, the status has hasService true and the other fields left at their
            // defaults.
            status.hasService = myCard.Network.Service.HasService;
            if (status.hasService)
            {
                if (myCard.Network.Service.IsValid == false)
                {
                    err = (int)Errors.NOT_AVAILABLE_YET;
                    return status;
                }

                status.service = (ServiceType)myCard.Network.Service.ServiceType;
                status.networkCode = myCard.Network.Service.Plmn;

                // Longname could be an empty string.
                if (myCard.Network.Service.LongOperatorName.Length == 0)
                {
                    status.OperatorName = myCard.Network.Service.ShortOperatorName;
                }
                else
                {
                    status.OperatorName = myCard.Network.Service.LongOperatorName;
                }
                status.registration = (RegistrationType)myCard.Network.Service.Registration;
            }
            else
            {
                // No service is reported as an error, but the returned status still has hasService
                // false and the other fields at their defaults.
                err = (int)Errors.NO_SERVICE;
            }
            return status;
        }


        /// <summary> Returns the number of signal strength bars. </summary>
        /// <param name="err"> 
        /// A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the signal strength level. </param>
        /// <returns> Returns the number of signal strength bars 
        /// for the MEs signal strength as an int. 0 indicates that the 
        /// (i.e. ref err) the err int variable contains an error.</returns>
        internal int GetRssiBar(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return 0;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return 0;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // The bar count means nothing without service, so 0 is returned with NO_SERVICE. A
            // return of 0 is only meaningful together with err.
            if (myCard.Network.Service.HasService == false)
            {
                err = (int)Errors.NO_SERVICE;
                return 0;
            }
            if (myCard.Network.Signal.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return 0;
            }
            return (int)myCard.Network.Signal.Bars;
        }


        /// <summary> Returns the build time and date for the radio's firmware. </summary>
        /// <param name="err"> 
        /// A reference to a (i.e. ref int) int containing any errors that occur
        /// while getting the firmware build date. </param>
        /// <returns> Returns a string with the build time and date for the 
        /// MEs firmware. Empty string is returned if the (i.e. ref err) 
        /// the err int variable contains an error.</returns>
        internal string GetFirmwareBuildDate(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.Hardware.Information.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
            return myCard.Hardware.Information.FwBuildDate;
        }


        /// <summary> Returns the hardware version for the device. </summary>
        /// <param name="err"> 
        /// A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the firmware build date. </param>
        /// <returns> Returns the hardware version, revision level, model number and revision
        /// from the radio as a string. Empty string is returned if the (i.e. ref err) the err int 
        /// variable contains an error.</returns>
        internal string GetHardwareVersion(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.Hardware.Information.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
            return myCard.Hardware.Information.HardwareVersion;
        }


        /// <summary> Returns the cell driver version present on the host system. </summary>
        /// <param name="err"> 
        /// A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the firmware build date. </param>
        /// <returns> Returns a string with the version of the MEs command set. 
        /// null is returned if the (i.e. ref err) the err int variable contains an error.</returns>
        internal string GetDriverVersion(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // The driver version comes from the startup/communicating data, not from the hardware
            // information like the other version getters.
            if (myCard.Startup.Communicating.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
            return myCard.Startup.Communicating.DriverVersion;
        }


        /// <summary> 
        /// Returns the firmware version for the device. 
        /// </summary>
        /// <param name="err">A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the firmware version.</param>
        /// <returns> Returns the firmware version, revision level, model number 
        /// and revision from the radio as a string. Returns an empty string if 
        /// the (i.e. ref err) the err int variable contains an error.</returns>
        internal string GetFirmwareVersion(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.Hardware.Information.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
            return myCard.Hardware.Information.Version;
        }


        /// <summary> Gets the cell id for the PLMN that the device is currently 
        /// registered on. This value is retrieved from Acquisition data. </summary>
        /// <param name="err"> A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the cell id.</param>
        /// <returns> Returns the cell id for the currently registered PLMN 
        /// as a string with four digits in hexadecimal notation. 
        /// Empty string is returned if the (i.e. ref err) the err int 
        /// variable contains an error.</returns>
        internal string GetCellID(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return "";
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return "";
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // The cell id needs active service and valid service data. The two cases are reported
            // with different error codes.
            if (myCard.Network.Service.HasService == false)
            {
                err = (int)Errors.NO_SERVICE;
                return "";
            }
            if (myCard.Network.Service.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return "";
            }
            return myCard.Network.Service.CellId;
        }


        /// <summary> 
        /// Used to retrieve the current RadioMode configured for the radio. </summary>
        /// <param name="err"> 
        /// A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the radio path state.</param>
        /// <returns> Returns the configured RadioMode type for the module. </returns>
        internal RadioMode GetRadioMode(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        // ThreeGPreferred is the fallback value on every error path. Callers must
                        // read err to tell it apart from a real automatic setting.
                        return RadioMode.ThreeGPreferred;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return RadioMode.ThreeGPreferred;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.Hardware.Radio.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return RadioMode.ThreeGPreferred;
            }

            switch (myCard.Hardware.Radio.FunctionLevel)
            {
                // This maps the function level back to RadioMode, the reverse of the mapping in
                // SetRadioState.
                case (int)FunctionLevelType.Auto: { return RadioMode.ThreeGPreferred; };
                case (int)FunctionLevelType.Gsm: { return RadioMode.TwoG; };
                case (int)FunctionLevelType.Wcdma: { return RadioMode.ThreeG; };
                // Any other function level, including the levels for a disabled radio, is reported
                // as RADIO_OFF.
                default:
                    {
                        err = (int)Errors.RADIO_OFF;
                        return RadioMode.ThreeGPreferred;
                    }
            }
        }


        /// <summary>
        /// Used to configure the radio mode of operation. 
        /// Please note that the radio mode configuration does not become 
        /// active until the next time the radio is powered on.
        /// </summary>
        /// <param name="radioMode"> The Radio Mode of operation. </param>
        /// <returns> Returns any error codes. </returns>
        internal int SetRadioMode(RadioMode radioMode)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            // The mode can only be changed while the radio is on, because the change is applied by
            // re-enabling the radio at the new level.
            if (myCard.Hardware.Radio.IsOn == true)
            {
                int err = SetRadioState(true, radioMode);
                // For this call, "already at that level" (1601) is reported as 1603, so callers
                // can tell "mode already set" apart from "radio already on".
                if (err == (int)Errors.RADIO_ALREADY_ON)
                {
                    return (int)Errors.RADIO_MODE_ALREADY_SET;
                }
                return err;
            }
            else
            {
                return (int)Errors.RADIO_OFF;
            }
        }


        /// <summary>
        /// This method is used to initiate a search for all the circles 
        /// (network) within the operator’s domain.
        /// </summary>
        /// <returns>Returns any error codes.</returns>
        internal int GetPLMNSelection()
        {
            // A PLMN search is only started from NoService, NoProfile or Idle. Every other state
            // returns early below.
            int err=(int)Errors.SUCCESS;

            // Disallow all except while Initializing and when driver is in idle mode.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    return (int)Errors.NO_DEVICE;

                case RadioState.Communicating:
                    return (int)Errors.DEVICE_BUSY;

                // With the radio off, no network can be scanned.
                case RadioState.RadioOff:
                    return (int)Errors.RADIO_OFF;

                case RadioState.NoService:
                case RadioState.NoProfile:
                case RadioState.Idle:
                    break;
                // For the remaining states the SIM lock decides which error to report. A ready SIM
                // with the radio on means the modem is busy in a session, so the search is refused
                // as IN_CONNECTED_STATE.
                default:
                    {
                        if (myCard.Hardware.Lock.Lock == Semc.MobileComputing.Pcsw.Card.LockType.NoSim)
                        {
                            return (int)Errors.NO_SIM;
                        }
                        else if (myCard.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
                        {
                            return (int)Errors.DEVICE_COMMAND_FAILURE;
                        }
                        else
                        {
                            if (myCard.Hardware.Radio.IsOn)
                            {
                                return (int)Errors.IN_CONNECTED_STATE;
                            }
                            else
                            {
                                return (int)Errors.RADIO_OFF;
                            }
                        }
                    };
                
            }//Switch

            // The radio is checked again because NoService can also occur while the radio is off.
            if (!(myCard.Hardware.Radio.IsOn))
            {
                return (int)Errors.RADIO_OFF;
            }
            // This only starts the search. The results arrive later through the PLMN callback, not
            // through the return value.
            myCard.Network.GetPLMNList();           
            return err;
        }//GetPLMNSelection


        /// <summary>
        /// Returns the PLMN selection mode for the device.
        /// </summary>
        /// <param name="err"> 
        /// A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the radio path state.</param>
        /// <returns> Returns the selection mode. </returns>
        internal int GetPLMNSelectionMode(ref int err)
        {
            // Disallow all except while Initializing and when driver is in idle mode.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    err = (int)Errors.NO_DEVICE;
                    // -1 marks "no mode" on every error path. A valid mode is returned only when
                    // err is SUCCESS.
                    return -1;
                case RadioState.Communicating:
                    err = (int)Errors.DEVICE_BUSY;
                    return -1;
                case RadioState.RadioOff:
                    err = (int)Errors.RADIO_OFF;
                    return -1;
                default:
                    {
                        err = (int)Errors.SUCCESS;

                        if (myCard.Hardware.Lock.Lock == Semc.MobileComputing.Pcsw.Card.LockType.NoSim)
                        {
                            err = (int)Errors.NO_SIM;
                            return -1;
                        }
                        else if (myCard.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
                        {
                            // If there is communication with the module, the module is working.
                            // If NotApp. is returned from module that means it should be ready. 
                            err = (int)Errors.DEVICE_COMMAND_FAILURE;
                            return -1;
                        }
                        else
                        {
                            if (!(myCard.Hardware.Radio.IsOn))
                            {
                                err = (int)Errors.RADIO_OFF;
                                return -1;
                            }
                        }
                        break;
                    };
            }//Switch

            // The mode is returned only once the card has reported it. A ready SIM with the radio
            // on is not enough.
            if (myCard.Network.PLMNSelection.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return -1;
            }
            return myCard.Network.PLMNSelection.Mode;
        }//GetPLMNSelectionMode



        /// <summary>
        /// This method is used to define the PLMN selection mode (automatic/manual).  
        /// </summary>
        /// <param name="mode"> The selection mode </param>
        /// <param name="data"> The network code and phone operating system combination</param>
        /// <returns></returns>
        internal int SetPLMNSelectionMode(int mode, PLMNData data)
        {
            int err = (int)Errors.SUCCESS;

            // Disallow all except while Initializing and when driver is in idle, 
            // NoService or NoProfile state

            switch (myGsmStateMachine.State)
            {
                // The default label comes before the named cases. C# allows this, and only
                // NoService, NoProfile and Idle reach the code that sets the mode.
                case RadioState.Starting:
                case RadioState.NoDevice:
                    return (int)Errors.NO_DEVICE;
                case RadioState.Communicating:
                    return (int)Errors.DEVICE_BUSY;
                case RadioState.RadioOff:
                    return (int)Errors.RADIO_OFF;
                // States other than those listed are refused. The SIM lock state chooses the
                // error, in the same way as GetPLMNSelection.
                default:
                    {
                        if (myCard.Hardware.Lock.Lock == Semc.MobileComputing.Pcsw.Card.LockType.NoSim)
                        {
                            return (int)Errors.NO_SIM;
                        }
                        else if (myCard.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
                        {
                            return (int)Errors.DEVICE_COMMAND_FAILURE;
                        }
                        else
                        {
                            if (myCard.Hardware.Radio.IsOn)
                            {
                                return (int)Errors.IN_CONNECTED_STATE;
                            }
                            else
                            {
                                return (int)Errors.RADIO_OFF;
                            }
                        }
                    };

                case RadioState.NoService:
                case RadioState.NoProfile:
                case RadioState.Idle:
                    {
                        if (!(myCard.Hardware.Radio.IsOn))
                        {
                            return (int)Errors.RADIO_OFF;
                        }

                        // rat must be 0 or 1. It is mapped below: 0 selects GSM, 1 selects WCDMA.
                        if (data.rat > 1 || data.rat < 0)
                        {
                            return (int)Errors.WRONG_INPUT_PARAM;
                        }


                        // The NoService, NoProfile and Idle states can still have a connection at
                        // card level, so an open session blocks reselection.
                        if (myCard.Connection.Status.IsConnected)
                        {
                            return (int)Errors.IN_CONNECTED_STATE;
                        }

                        Log.API("Setting selectionmode allowed. State = " + myGsmStateMachine.State);

                        // This is asynchronous. SUCCESS only means the request was sent, and the
                        // outcome arrives through the selection-mode callback.
                        myCard.Network.SetPLMNSelectionMode((int)mode, data.networkCode,
                                                            (data.rat == 0) ? (int)RATType.Gsm : (int)RATType.Wcdma);
                        break;
                    };
            }//Switch
            return err;
        }




        /// <summary>
        /// This method is used to control the facility lock 'SC' 
        /// for the SIM card. The 'SC' consists of multiple individual facilities, 
        /// referred to as sub SIM locks.  This command permits changes 
        /// to the status of these facility locks.
        /// </summary>
        /// <param name="enableLock">True - enable, false - disable</param>
        /// <param name="pin">The PIN code required to read or set the SIM data.</param>
        /// <returns>Returns any error codes. </returns>
        internal int SetSIMLock(bool enableLock, string pin)
        {
            // Disallow all except while Initializing and when driver is in idle mode.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            // The SC facility can only be changed with an inserted, unlocked SIM. A SIM still
            // waiting for its PIN or PUK is refused.
            if (myCard.Hardware.Lock.Lock == Semc.MobileComputing.Pcsw.Card.LockType.NoSim)
            {
                return (int)Errors.NO_SIM;
            }
            else if (myCard.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
            {
                // If there is communication with the module, the module is working.
                // If NotApp is returned from module that means it should be ready. 
                return (int)Errors.DEVICE_COMMAND_FAILURE;
            }
            else if ((enableLock == true) &&
                (myCard.Hardware.FacilityLockData.IsActiveSC) == true)
            {
                return (int)Errors.SIMLOCK_ALREADY_ON;
            }
            else if ((enableLock == false) &&
                (myCard.Hardware.FacilityLockData.IsActiveSC == false))
            {
                return (int)Errors.SIMLOCK_ALREADY_OFF;
            }

            if (IsValidPIN(pin) == false)
            {
                // 1202 is the code for a rejected PIN format. It is reused for the PUK checks
                // further down.
                return (int)Errors.WRONG_PIN_FORMAT;
            }

            // SUCCESS only means the request was sent. A wrong PIN is reported later through the
            // facility-lock event, not here.
            myCard.Hardware.FacilityLockScControl(pin, enableLock);
            return (int)Errors.SUCCESS;
        }


        /// <summary> 
        /// This method is used to retrieve the status of facilty lock 'SC' 
        /// for the SIM card.
        /// </summary>
        /// <param name="err"> A reference to a (i.e. ref int) int containing any
        /// errors that occur while getting the sim lock status.</param>
        /// <returns> Returns a bool value for the SC status. True - enabled,
        /// false - disabled. The value false is also returned if the err int 
        /// variable contains an error.</returns>
        internal bool GetSIMLock(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return false;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return false;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            // The SIM presence check comes first, so a missing SIM gives NO_SIM rather than the
            // generic command failure.
            if (myCard.Hardware.Lock.IsSimInserted == false)
            {
                err = (int)Errors.NO_SIM;
                return false;
            }
            if (myCard.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
            {
                err = (int)Errors.DEVICE_COMMAND_FAILURE;
                return false;
            }
            if (myCard.Hardware.FacilityLockData.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return false;
            }
            return myCard.Hardware.FacilityLockData.IsActiveSC;
        }


        /// <summary> 
        /// This method is used to retrieve the current lock state of 
        /// the facility. 
        /// </summary>
        /// <param name="err"> 
        /// A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the sim lock state.</param>
        ///  <returns> Returns the lock type for the SIM. </returns>
        internal LockType GetSIMLockState(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return LockType.Unknown;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return LockType.Unknown;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.Hardware.Lock.IsSimInserted == false)
            {
                err = (int)Errors.NO_SIM;
                return LockType.Unknown;
            }
            // The card's lock values map onto the public LockType. Both custom PIN and custom PUK
            // collapse to Other, and None becomes Unknown.
            if (myCard.Hardware.Lock.IsValid)
            {
                switch (myCard.Hardware.Lock.Lock)
                {
                    case Semc.MobileComputing.Pcsw.Card.LockType.None: return LockType.Unknown;
                    case Semc.MobileComputing.Pcsw.Card.LockType.NoSim: return LockType.NoSim;
                    case Semc.MobileComputing.Pcsw.Card.LockType.Ready: return LockType.Ready;
                    case Semc.MobileComputing.Pcsw.Card.LockType.Pin: return LockType.Pin;
                    case Semc.MobileComputing.Pcsw.Card.LockType.Puk: return LockType.Puk;
                    case Semc.MobileComputing.Pcsw.Card.LockType.PinCustom: return LockType.Other;
                    case Semc.MobileComputing.Pcsw.Card.LockType.PukCustom: return LockType.Other;
                    default: return LockType.Unknown;
                }
            }
            // Reached when the SIM is present but the card has not yet reported its lock, so it is
            // not available yet.
            err = (int)Errors.NOT_AVAILABLE_YET;
            return LockType.Unknown;
        }


        /// <summary>
        /// This method is used to change the PIN code password needed to read or set 
        /// the SIM data.
        /// </summary>
        /// <param name="oldPIN"> The current PIN code. </param>
        /// <param name="newPin">The new PIN code which must consist of four numerals.</param>
        /// <returns> Returns any error codes. </returns>
        internal int SetSIMPassword(string oldPIN, string newPin)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            if (myCard.Hardware.Lock.IsSimInserted == false)
            {
                return (int)Errors.NO_SIM;
            }
            // Changing the PIN requires a SIM that is already unlocked. A SIM waiting for its PIN
            // or PUK is refused.
            if (myCard.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
            {
                return (int)Errors.DEVICE_COMMAND_FAILURE;
            }
            if ((IsValidPIN(oldPIN) == false) || (IsValidPIN(newPin) == false))
            {
                return (int)Errors.WRONG_PIN_FORMAT;
            }
            // The result of the change arrives through the card's events. SUCCESS only means the
            // request was sent.
            myCard.Hardware.FacilityLockScChangePin(oldPIN, newPin);
            return (int)Errors.SUCCESS;
        }


        /// <summary> 
        /// Used to send a PIN or a PUK to the SIM. 
        /// </summary>
        /// <param name="mode">
        ///  <para> 0 - Sent PIN </para>
        /// <para> 1 - Sent PUK </para>
        /// </param>
        /// <param name="pin"> The supplied connection profile password. </param>
        /// <param name="puk"> Only needed for a PUK (when mode parameter is one). </param>
        /// <returns>Returns any error codes.</returns>
        internal int SIMVerify(int mode, string pin, string puk)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            if (myCard.Hardware.Lock.IsSimInserted == false)
            {
                return (int)Errors.NO_SIM;
            }
            // Mode 0 sends the PIN. Mode 1 sends the PUK along with a new PIN. Any other mode
            // gives WRONG_INPUT_PARAM.
            if (mode == 0)
            {
                if (IsValidPIN(pin) == false)
                {
                    return (int)Errors.WRONG_PIN_FORMAT;
                }
                // A PIN is only sent while the SIM is locked. On an unlocked SIM,
                // UNLOCK_NOT_NEEDED is returned, so a retry cannot use up an attempt.
                if (myCard.Hardware.Lock.IsSimLocked)
                {
                    myCard.Hardware.Unlock(pin);
                }
                else
                {
                    return (int)Errors.UNLOCK_NOT_NEEDED;
                }
            }
            else if (mode == 1)
            {
                if (!IsValidPUK(puk) || !IsValidPIN(pin))
                {
                    return (int)Errors.WRONG_PIN_FORMAT;
                }
                if (myCard.Hardware.Lock.IsSimLocked)
                {
                    // The PUK comes first and the new PIN second, matching UnlockPuk's parameter
                    // order.
                    myCard.Hardware.UnlockPuk(puk, pin);
                }
                else
                {
                    return (int)Errors.UNLOCK_NOT_NEEDED;
                }
            }
            else
            {
                return (int)Errors.WRONG_INPUT_PARAM;
            }
            // Success only means the unlock was sent. Its result comes later through the
            // SIM-unlock events.
            return (int)Errors.SUCCESS;

        }


        /// <summary> 
        /// Obtain information about the amount of data that passed through the 
        /// module since the last connection.
        /// </summary>
        /// <param name="err">
        /// A reference to a (i.e. ref int) int containing any
        /// errors that occur while getting the data usage.
        /// </param>
        /// <returns> Returns the number of data counters. </returns>
        internal DataCount GetDataCounters(ref int err)
        {
            DataCount packageCount;
            // The counters start at zero, so every early return reports zero traffic.
            packageCount.RxBytes = 0;
            packageCount.TxBytes = 0;

            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                {
                    err = (int)Errors.NO_DEVICE;
                    return packageCount;
                };
                case RadioState.Communicating:
                {
                    err = (int)Errors.DEVICE_BUSY;
                    return packageCount;
                };
                // Counters are only read while the state machine reports Connected. Connecting and
                // every other state report NOT_CONNECTED with zero bytes.
                case RadioState.Connected:
                {
                    err = (int)Errors.SUCCESS;
                    break;
                };
                default:
                {
                    err = (int)Errors.NOT_CONNECTED;
                    return packageCount;
                };
            }

            packageCount.RxBytes = myCard.Connection.Statistics.RxBytes;
            packageCount.TxBytes = myCard.Connection.Statistics.TxBytes;

            return packageCount;
        }

        /// <summary>
        /// The active profile's credentials are sent to the card as entry 1 with the PDP bearer
        /// before dialling. The userID field is filled from the profile's login user name.
        /// </summary>
        private void SetAuthenticationProtocols()
        {
            PapChapEntry papEntry;
            papEntry = new PapChapEntry();

            //Construct PAP/CHAP authentication string.
            papEntry.index = 1;
            papEntry.bearerType = (int)BearerType.Pdp;
            papEntry.userID = myConnectionProfileManager.ActiveProfile.UserName;
            papEntry.password = myConnectionProfileManager.ActiveProfile.Password;
            papEntry.authenticationProtocols = myConnectionProfileManager.ActiveProfile.AuthenticationProtocols;
            papEntry.ask4password = myConnectionProfileManager.ActiveProfile.AskForPwd;
            myCard.Hardware.SetPapChapData(papEntry);
        }

        internal int Connect(ConnectionType type)
        {
            // true selects an NDIS connection. Any other ConnectionType is passed on as false.
            bool connectNDISType = type == ConnectionType.Ndis;

            // Disallow all except while Idle.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    return (int)Errors.NO_DEVICE;
                case RadioState.Communicating:
                    return (int)Errors.DEVICE_BUSY;
                case RadioState.NoProfile:
                    return (int)Errors.NO_CONNECTIONPROFILE;
                case RadioState.NoService:
                    return (int)Errors.NO_SERVICE;
                case RadioState.Connecting:
                case RadioState.Connected:
                    return (int)Errors.ALREADY_IN_CONNECTED_STATE;
                case RadioState.Idle:
                    break;
                // The default case covers the states not listed, where the SIM lock usually
                // explains the refusal. The PIN and PUK cases get their own codes so callers can
                // prompt the user.
                default:
                    if (myCard.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
                    {
                        if (!myCard.Hardware.Lock.IsSimInserted)
                        {
                            return (int)Errors.NO_SIM;
                        }
                        else if (myCard.Hardware.Lock.Lock == Semc.MobileComputing.Pcsw.Card.LockType.Pin)
                        {
                            return (int)Errors.SIMLOCK_PIN_REQUIRED;
                        }
                        else if (myCard.Hardware.Lock.Lock == Semc.MobileComputing.Pcsw.Card.LockType.Puk)
                        {
                            return (int)Errors.SIMLOCK_PUK_REQUIRED;
                        }
                        else
                        {
                            return (int)Errors.DEVICE_COMMAND_FAILURE;
                        }
                    }
                    // 1501 is returned when the SIM is ready but the state is still not one that
                    // allows a connection.
                    return (int)Errors.CONNECT_NOT_ALLOWED;
            }

            // Disallow if plmn selection is executing.
            if (myCard.Network.PLMN.Searching || myCard.Network.PLMNSelection.IsSettingSelection == true)
            {
                return (int)Errors.IN_CONNECTED_STATE;
            }

            Log.API("Main set AuthenticationProtocols");
            Log.API("   Authentication. Index= 1");
            Log.API("   Authentication. BearerType= 1");
            Log.API("   Authentication. AuthenticationProtocols= " + myConnectionProfileManager.ActiveProfile.AuthenticationProtocols);
            Log.API("   Authentication. Ask4Password= " + myConnectionProfileManager.ActiveProfile.AskForPwd);
            // The password is masked in the log. Only the other credential fields are written out.
            Log.API("   Authentication. Password= ********");
            Log.API("   Authentication. UserName= " + myConnectionProfileManager.ActiveProfile.UserName);
            Log.API("   Authentication. Name= " + myConnectionProfileManager.ActiveProfile.Name);

            // The credentials must reach the card before Connect, so the dial-up uses the active
            // profile's authentication.
            SetAuthenticationProtocols();

            Log.API("Main <<<<<<Connect>>>>>");

            // The connection is asynchronous. SUCCESS means the request was sent, and progress
            // arrives through the connection-status events.
            myCard.Connection.Connect(
                myConnectionProfileManager.ActiveProfile.Apn,
                myConnectionProfileManager.ActiveProfile.UserName,
                myConnectionProfileManager.ActiveProfile.Password,
                myConnectionProfileManager.ActiveProfile.DnsAddress,
                myConnectionProfileManager.ActiveProfile.AlternateDnsAddress,                
                connectNDISType);

            return (int)Errors.SUCCESS;
        }

        /// <summary>Disconnect from the network.</summary>
        /// <returns>Returns any error codes.</returns>
        internal int Disconnect()
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                default: break;
            }

            // Allow too disconnect if connection impossible or connecting.
            if ((myCard.Connection.Status.IsConnected == false) &&
                (myCard.Connection.Status.IsConnecting == false))
            {
                return (int)Errors.NOT_CONNECTED;
            }
            myCard.Connection.Disconnect();

            return (int)Errors.SUCCESS;
        }


        /// <summary>
        /// Start notification mechanism.
        /// Specify an event.
        /// </summary>
        /// <param name="e">Specify the event type to be notified</param>
        /// <returns>
        /// Returns 0 if successful otherwise 
        /// value != 0 with error code.
        /// </returns>
        internal int StartNotify(EventType e)
        {
            mySystemEventHandler.StartNotify(e);
            return (int)Errors.SUCCESS;
        }

        /// <summary>
        /// Stop notification mechanism.
        /// Specify an event.
        /// </summary>
        /// <param name="e">The event to be notified</param>
        /// <returns>
        /// Returns 0 if successful otherwise 
        /// value != 0 with error code.
        /// </returns>
        internal int StopNotify(EventType e)
        {
            mySystemEventHandler.StopNotify(e);
            return (int)Errors.SUCCESS;
        }


        /// <summary> 
        /// Returns the currently active connection profile,
        /// <para>(could be a primary or secondary profile).</para>
        /// </summary>
        /// <param name="err"> 
        /// When an error occurs, this value is set to the error code: NO_CONNECTION_PROFILE
        /// </param>
        /// <returns>The properly filled Connection profile struct is returned if it exists, otherwise a default constructed struct (all fields are null).</returns>
        internal CurrentProfile GetCurrentProfile(ref int err)
        {
            // With no active profile, the id is -1 and the strings are empty. The password is left
            // at its default value.
            CurrentProfile profile = new CurrentProfile();

            if (myConnectionProfileManager.HasActiveProfile == true)
            {
                ConnectionProfile connectionProfile = myConnectionProfileManager.ActiveProfile;

                profile.id = connectionProfile.ID;
                profile.profileName = connectionProfile.Name;
                profile.apn = connectionProfile.Apn;
                profile.name = connectionProfile.UserName;
                profile.password = connectionProfile.Password;

                err = (int)Errors.SUCCESS;
            }
            else
            {
                profile.id = -1;
                profile.apn = String.Empty;
                profile.name = String.Empty;
                profile.profileName = String.Empty;

                err = (int)Errors.NO_CONNECTIONPROFILE;
            }

            return profile;
        }


        /// <summary> 
        /// Returns a copy of the currently configured customer profile list.
        /// Note: That changes made to the profiles in this list will not be visible in the core.
        /// </summary>
        /// <param name="err"></param>
        /// No exceptions are currently defined.
        /// <returns></returns>
        internal ArrayList GetProfileList(ref int err)
        {
            ArrayList profiles = new ArrayList();
            // Profiles are copied into new Profile objects, so callers editing the list cannot
            // change the manager's data.
            List<ConnectionProfile> connectionProfileList = myConnectionProfileManager.CustomizedProfilesData.ProfileList;

            foreach (ConnectionProfile connectionProfile in connectionProfileList)
            {
                Profile profile = new Profile();
                profile.id = connectionProfile.ID;
                profile.apn = connectionProfile.Apn;
                profile.name = connectionProfile.UserName;
                profile.password = connectionProfile.Password;
                profile.profileName = connectionProfile.Name;
                profile.askForPwd = connectionProfile.AskForPwd;
                profile.authenticationProtocols = connectionProfile.AuthenticationProtocols;

                profiles.Add(profile);
            }

            err = (int)Errors.SUCCESS;
            return profiles;
        }


        /// <summary>
        /// Add a customized connection profile.
        /// </summary>
        /// <param name="newProfile"> The user profile to use. </param>
        /// <param name="err">A reference to a (i.e. ref int) int containing any
        /// errors that occur while trying to add.</param>
        /// <returns> Returns the id of the new profile. The value -1 is returned if if
        /// the err int variable contains an error. </returns>
        internal int AddProfile(Profile newProfile, ref int err)
        {
            // The profile name must be unique. A name that already exists is rejected before
            // anything is stored.
            if (!IsValidProfile(newProfile))
            {
                err = (int)Errors.INVALID_PROFILE;
                return -1;
            }

            if (myConnectionProfileManager.ProfileExists(newProfile.profileName))
            {
                err = (int)Errors.DUPLICATE_PROFILE_NAME;
                return -1;
            }

            int id = myConnectionProfileManager.AddUserProfile(newProfile);
            // A negative id from the manager means it could not create the profile's storage,
            // which is reported as DIR_UNABLE_TO_CREATE.
            if (id < 0)
            {
                err = (int)Errors.DIR_UNABLE_TO_CREATE;
            }
            else
            {
                err = (int)Errors.SUCCESS;
            }

            return id;
        }


        /// <summary>
        /// Modify a customized connection profile.
        /// </summary>
        /// <param name="modifiedProfile">The user profile to modify.</param>
        /// <returns>Returns any error codes.</returns>
        /// <remarks>
        ///     This call will not affect an active connection with the core's network callback mechanism.
        /// </remarks>
        internal int ModifyProfile(Profile modifiedProfile)
        {
            // Id 0 is the primary profile. It cannot be modified or deleted through these calls.
            if (modifiedProfile.id == 0)
            {
                return (int)Errors.CANNOT_MODIFY_PRIMARY_PROFILE;
            }

            if (!IsValidProfile(modifiedProfile))
            {
                return (int)Errors.INVALID_PROFILE;
            }

            if (!myConnectionProfileManager.ProfileExists(modifiedProfile.id))
            {
                return (int)Errors.NONEXISTING_PROFILE;
            }

            myConnectionProfileManager.ModifyUserProfile(modifiedProfile);
            return (int)Errors.SUCCESS;
        }


        /// <summary>
        /// Delete a customized connection profile.
        /// </summary>
        /// <param name="id">
        /// The profile id can be found with a call to get profile list.
        /// </param>
        /// <returns> Returns any error codes. </returns>
        internal int DeleteProfile(int id)
        {
            if (id == 0)
            {
                return (int)Errors.CANNOT_DELETE_PRIMARY_PROFILE;
            }

            if (myConnectionProfileManager.ProfileExists(id))
            {
                // If the profile being deleted is the active one, the primary user profile
                // reference is cleared first, so nothing points at a removed entry.
                if (myConnectionProfileManager.IsActiveProfile(id))
                {
                    myConnectionProfileManager.PrimaryUserProfile = null;
                }

                myConnectionProfileManager.DeleteUserProfile(id);
                return (int)Errors.SUCCESS;
            }

            return (int)Errors.NONEXISTING_PROFILE;
        }


        /// <summary>
        /// Set the current active connection profile. 
        /// This could be either a re-selection of a primary profile, 
        /// or manual selection of a user profile.
        /// </summary>
        /// <param name="id">
        /// <para>Use 0 for primary selection, use get profile 
        /// list call for other entries.</para>
        /// </param>
        /// <returns>Returns any error codes.</returns>
        internal int SetCurrentProfile(int id)
        {
            // Id 0 clears the manual override, so the manager returns to the primary profile
            // chosen from the SIM. This needs the profile list to be loaded.
            if (id == 0) // Change back to primary based on ICCID read.
            {
                if (!myConnectionProfileManager.Reader.ProfilesReady)
                {
                    return (int)Errors.PROFILE_LIST_NOT_INITIALIZED;
                }
                myConnectionProfileManager.ProfileManualOverride = false;
                // The override is cleared even when no primary profile is found. The caller then
                // gets NO_CONNECTIONPROFILE.
                if (myConnectionProfileManager.HasActiveProfile == false)
                {
                    return (int)Errors.NO_CONNECTIONPROFILE;
                }
                return (int)Errors.SUCCESS;
            }

            if (myConnectionProfileManager.ProfileExists(id))
            {
                myConnectionProfileManager.SetCurrentProfile(id);
                // Selecting a user profile sets the manual override, which stays on until
                // SetCurrentProfile(0) is called.
                myConnectionProfileManager.ProfileManualOverride = true;
                return (int)Errors.SUCCESS;
            }

            return (int)Errors.NONEXISTING_PROFILE;
        }


        /// <summary>
        /// For read comconfig - get the comport from the card driver.
        /// </summary>
        /// <param name="err"> A reference to a (i.e. ref int) int containing any
        /// errors that occur (for example when searching for device). </param>
        /// <returns> Returns the gps com port used for the gps functionality. The value 
        /// -1 is returned if the err int variable contains an error.</returns>
        internal int GetGPSComPort(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return -1;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return -1;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.GPS.GPSDeviceFound.IsFound == false)
            {
                err = (int)Errors.GPS_NO_DEVICE;
                return -1;
            }
            return myCard.GPS.GPSDeviceFound.GPSComPortNumber;
        }


        /// <summary>
        /// This method is used to enable the GPS operation.  
        /// It is also used to set the operation mode, 
        /// patch-up mode, and fix-interval time.
        /// </summary>
        /// <param name="mode">Chosen GPSMode</param>
        /// <param name="fixInterval">The position fix interval in seconds</param>
        /// <returns>Returns any error codes.</returns>
        internal int EnableGPS(GPSMode mode, int fixInterval)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            if (myCard.GPS.GPSDeviceFound.IsFound == false)
            {
                return (int)Errors.GPS_NO_DEVICE;
            }

            // Enabling in disabled mode means disabling.
            if (mode == GPSMode.Disabled)
            {
                return DisableGPS();
            }

            // Disallow to enable when RADIO is Off.
            if (myCard.Hardware.Radio.IsOn == false)
            {
                return (int)Errors.RADIO_OFF;
            }

            // Disallow to enable when SIM is Locked.
            if (myCard.Hardware.Lock.Lock != Semc.MobileComputing.Pcsw.Card.LockType.Ready)
            {
                // Any SIM state other than Ready, including a PIN-locked or missing SIM, is
                // reported as SIMLOCK_PUK_REQUIRED here.
                return (int)Errors.SIMLOCK_PUK_REQUIRED;
            }

            // Disallow to enable when GPS already enabled.
            if (myCard.GPS.GPSReceiverStatus.GPSReceiverOn == true)
            {
                return (int)Errors.GPS_ALREADY_ON;
            }

            // The fix interval must be between 0 and 3600 seconds inclusive. For example, 3600 is
            // accepted and 3601 is rejected.
            if (fixInterval < 0 || fixInterval > 3600)    // If fixInterval is not valid
            {
                return (int)Errors.WRONG_INPUT_PARAM;
            }

            // Disallow assisted GPS, until support from network is enabled (SE-09).
            if ((mode == GPSMode.AssistedMEAssist) || (mode == GPSMode.AssistedMEBased))
            {
                return (int)Errors.GPS_AGPS_NOT_SUPPORTED;
            }

            if (myCard.GPS.EnableGPS((Semc.MobileComputing.Pcsw.Card.GPSMode)mode, fixInterval) == false)
            {
                return (int)Errors.GPS_CONTROL_ERROR;
            }
            return (int)Errors.SUCCESS;
        }


        /// <summary>
        /// This method is used to disable the GPS operation.  
        /// </summary>
        /// <returns>Returns any error codes.</returns>
        internal int DisableGPS()
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            if (myCard.GPS.GPSDeviceFound.IsFound == false)
            {
                return (int)Errors.GPS_NO_DEVICE;
            }

            // Disallow to disable when GPS is already disabled.
            if ((myCard.GPS.GPSReceiverStatus.GPSReceiverOn == false)
                || (myCard.Hardware.Radio.IsOn == false))
            {
                return (int)Errors.GPS_ALREADY_OFF;
            }

            myCard.GPS.DisableGPS();
            return (int)Errors.SUCCESS;
        }


        /// <summary>
        /// This method is used to set the GPS mode.
        /// </summary>
        /// <param name="mode">The GPS mode</param>
        /// <returns>Returns any error codes.</returns>
        internal int SetGPSMode(GPSMode mode)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            if (myCard.GPS.GPSDeviceFound.IsFound == false)
            {
                return (int)Errors.GPS_NO_DEVICE;
            }

            // Disallow if GPS is off.
            if (myCard.GPS.GPSReceiverStatus.GPSReceiverOn == false)
            {
                return (int)Errors.GPS_ALREADY_OFF;
            }

            // Disallow if requested mode is already set.
            if (myCard.GPS.GPSControl.Mode == (Semc.MobileComputing.Pcsw.Card.GPSMode)mode)
            {
                return (int)Errors.GPS_MODE_ALREADY_SET;
            }

            // Disallow assisted GPS, until support from network is enabled (SE-09).
            if ((mode == GPSMode.AssistedMEAssist) || (mode == GPSMode.AssistedMEBased))
            {
                return (int)Errors.GPS_AGPS_NOT_SUPPORTED;
            }

            if (myCard.GPS.EnableGPS((Semc.MobileComputing.Pcsw.Card.GPSMode)mode, myCard.GPS.GPSControl.FixInterval) == false)
            {
                return (int)Errors.GPS_CONTROL_ERROR;
            }
            return (int)Errors.SUCCESS;
        }


        /// <summary>
        /// Used to get the GPS mode configured through the core API interface.
        /// </summary>
        /// <param name="err"> 
        /// A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the gps mode.</param>
        /// <returns> Returns the GPS mode configured through the core 
        /// API interface.</returns>
        internal GPSMode GetGPSMode(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        return GPSMode.Disabled;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return GPSMode.Disabled;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.GPS.GPSDeviceFound.IsFound == false)
            {
                err = (int)Errors.GPS_NO_DEVICE;
                return GPSMode.Disabled;
            }

            if (myCard.GPS.GPSControl.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return GPSMode.Disabled;
            }

            return (GPSMode)myCard.GPS.GPSControl.Mode;
        }


        /// <summary> 
        /// This method is used to set the position fix interval time.
        /// </summary>
        /// <param name="fixInterval">The position fix interval in seconds</param>
        /// <returns>Returns any error codes.</returns>
        internal int SetGPSFixInterval(int fixInterval)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        return (int)Errors.NO_DEVICE;
                    };
                case RadioState.Communicating:
                    {
                        return (int)Errors.DEVICE_BUSY;
                    };
                default: break;
            }

            if (myCard.GPS.GPSDeviceFound.IsFound == false)
            {
                return (int)Errors.GPS_NO_DEVICE;
            }

            // Disallow if GPS is off.
            if (myCard.GPS.GPSReceiverStatus.GPSReceiverOn == false)
            {
                // 1802 is returned when the receiver is off. SetGPSMode uses GPS_ALREADY_OFF for
                // the same case.
                return (int)Errors.GPS_ALREADY_OFF;
            }
            // Disallow if requested fix interval is already set.
            if (myCard.GPS.GPSControl.FixInterval == fixInterval)
            {
                return (int)Errors.GPS_FIX_INTERVAL_ALREADY_SET;
            }

            // Disallow if requested fix interval is not valid.
            if (fixInterval < 0 || fixInterval > 3600)
            {
                return (int)Errors.WRONG_INPUT_PARAM;
            }

            // A new interval is applied by re-enabling GPS with the current mode.
            if (myCard.GPS.EnableGPS(myCard.GPS.GPSControl.Mode, fixInterval))
            {
                return (int)Errors.SUCCESS;
            }

            return (int)Errors.GPS_CONTROL_ERROR;
        }


        /// <summary> 
        /// Used to get the GPS fix interval time configured through the core API interface.
        /// </summary>
        /// <param name="err">
        /// A reference to a (i.e. ref int) int containing any
        // errors that occur while getting the gps fix interval.</param>
        /// <returns> Returns the GPS fix interval time configured through the core 
        /// API interface.</returns>
        internal int GetGPSFixInterval(ref int err)
        {
            // Disallow all except while Initializing.
            switch (myGsmStateMachine.State)
            {
                case RadioState.Starting:
                case RadioState.NoDevice:
                    {
                        err = (int)Errors.NO_DEVICE;
                        // 1 is the fallback interval on every error path. It is only meaningful
                        // together with err.
                        return 1;
                    };
                case RadioState.Communicating:
                    {
                        err = (int)Errors.DEVICE_BUSY;
                        return 1;
                    };
                default: break;
            }

            err = (int)Errors.SUCCESS;

            if (myCard.GPS.GPSDeviceFound.IsFound == false)
            {
                err = (int)Errors.GPS_NO_DEVICE;
                return 1;
            }

            if (myCard.GPS.GPSControl.IsValid == false)
            {
                err = (int)Errors.NOT_AVAILABLE_YET;
                return 1;
            }

            return myCard.GPS.GPSControl.FixInterval;
        }


        /// <summary>
        /// Returns the error string for the given error code and 
        /// current culture (language).
        /// </summary>
        /// <param name="error">Error code.</param>
        /// <param name="err"> A reference to a (i.e. ref int) int containing any
        /// errors that occur while getting the error message.</param>
        /// <returns> Returns an error message as a string. Empty string is
        /// returned if the err int variable contains an error. </returns>
        internal string GetErrorMessage(int error, ref int err)
        {
            try
            {
                // Only codes defined in Errors are looked up. The enum member's name is the
                // resource key, and it is looked up for the calling thread's culture.
                if (Enum.IsDefined(typeof(Errors), error))
                {
                    CultureInfo ci = System.Threading.Thread.CurrentThread.CurrentCulture;
                    err = (int)Errors.SUCCESS;
                    return F3507gAPI.Resources.ErrorMsgs.ResourceManager.GetString(((Errors)error).ToString(), ci);
                }
                else
                {
                    err = (int)Errors.WRONG_INPUT_PARAM;
                    return "";
                }
            }
            catch (SystemException)
            {
                // 1011 is returned when the resource lookup throws.
                err = (int)Errors.NOT_OK;
                return "";
            }
        }


        private Thread smsThread;

        private void SmsThreadTask()
        {
            mySMSCore.StartSMSDialog();
        }


        /// <summary>Launches the SMS tool.</summary>
        /// <returns>Returns any error codes.</returns>
        internal int LaunchSMSUtility()
        {
            // A stopped Thread cannot be started again, so a new one is created after the earlier
            // SMS dialog has ended.
            if (smsThread == null)
            {
                smsThread = new Thread(SmsThreadTask);
            }
            else if (smsThread.ThreadState == ThreadState.Stopped)
            {
                smsThread = new Thread(SmsThreadTask);
            }

            // Only one SMS dialog runs at a time. A second launch while the first is alive is
            // refused.
            if (smsThread.IsAlive == true)
            {
                return (int)Errors.SMS_TOOL_ALREADY_ACTIVE;
            }
            // The thread is a background thread, so an open SMS dialog does not keep the host
            // process alive after it exits.
            smsThread.IsBackground = true;
            smsThread.Start();
            return (int)Errors.SUCCESS;
        }


        /// <summary>
        /// Resets the device (reset and power commands), if a connection
        /// is present then disconnect first.
        /// </summary>
        internal int Reset()
        {
            // Disconnect first...
            if (myCard.Connection.Status.IsConnected || myCard.Connection.Status.IsConnecting)
            {
                // Any session is ended before the reset, waiting up to 5000 ms in 200 ms steps,
                // the same as Close.
                Disconnect();

                // Give Driver some time to disconnect before shutting down... (if any)
                int count = 5000;
                do
                {
                    Thread.Sleep(200);
                    count -= 200;
                } while ((count > 0) &&
                    (myCard.Connection.Status.IsDisconnected == false));
            }

            // Reset listeners are told before the module is reset, so they can drop their state
            // while the device goes away.
            if (ResetEvent != null)
            {
                ResetEvent(this);
            }

            //Use normal reset.
            myCard.Hardware.ResetModule();   

            // This waits for the card to report that the reset is done, at most 1200 × 100 ms =
            // 120 s. SUCCESS is returned even if the timeout is reached.
            for (int restart_count = 0;
                (myCard.Hardware.Information.ResetDone == false) && (restart_count < 1200);
                restart_count++)
            {
                Thread.Sleep(100);
            }
            return (int)Errors.SUCCESS;

        }//Reset method



        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, DeviceInsertedEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, DeviceCommunicatingEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, RadioEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, ConnectionStatusEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, ConnectionStatisticsEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, SignalStrengthEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, NetworkStatusEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, SIMLockStatusEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }

        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, SIMUnlockEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, SIMUnlockRetryEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, FacilityLockEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, PLMNSIdentifiedEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, PLMNSelectionModeEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, GPSDeviceFoundEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, GPSStatusEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Register for a callback with an EventType.
        /// </summary>
        /// <remarks> Neither handler nor eventargs must be null when calling user callback.</remarks>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int RegisterCallback(EventType e, GPSModeChangedEventhandler handler)
        {
            mySystemEventHandler.RegisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }


        /// <summary>
        /// Register a callback to the device reset event.
        /// </summary>
        /// <param name="handler"> The function pointer to the handler for this
        /// callback.</param>
        internal void RegisterResetCallback(ResetEventHandler handler)
        {
            // Reset listeners are kept on this class's own event, not in the system event handler,
            // so they are only raised by Reset.
            ResetEvent += handler;
        }

        /// <summary>
        /// Removes a registered callback
        /// </summary>
        /// <param name="e"></param>
        /// <param name="handler"> The function pointer to the handler for this
        /// callback.</param>
        /// <returns>Returns any error codes</returns>
        internal int DeregisterCallback(EventType e, DeviceInsertedEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, DeviceCommunicatingEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, RadioEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, ConnectionStatusEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, ConnectionStatisticsEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, SignalStrengthEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, NetworkStatusEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, SIMLockStatusEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, SIMUnlockEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, SIMUnlockRetryEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, FacilityLockEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, PLMNSIdentifiedEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, PLMNSelectionModeEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, GPSDeviceFoundEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, GPSStatusEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }
        /// <summary>
        /// Deregister for a callback with an EventType.
        /// </summary>
        /// <remarks> Callbacks are called even when the event value stays the same</remarks>
        /// <remarks> Callbacks are called even when already in the correct state.</remarks>
        /// <param name="e">the type of event to register for.</param>
        /// <param name="handler"> your callback. </param>
        /// <returns>Returns any error codes.</returns>
        internal int DeregisterCallback(EventType e, GPSModeChangedEventhandler handler)
        {
            mySystemEventHandler.DeregisterCallback(e, handler);
            return (int)Errors.SUCCESS;
        }


        /// <summary>This method is used to write the API log to file. </summary>
        /// <param name="fileName"></param>
        /// <returns>Returns any error codes.</returns>
        internal int WriteLogToFile(string fileName)
        {
            // The log is the process-wide one from the card library. Any failure to save is
            // reported as NOT_OK.
            bool result = Semc.MobileComputing.Pcsw.Card.Log.TheLog().SaveLog(fileName);
            if (result == false)
            {
                return (int)Errors.NOT_OK;
            }
            return (int)Errors.SUCCESS;
        }



        /// <summary>
        /// Returns the current state of the GsmStateMachine.
        /// </summary>
        /// <returns></returns>
        internal RadioState GetCurrentState()
        {
            return myGsmStateMachine.State;
        }





        #region Class private methods.

        /// <summary>
        /// This accepts any PIN, so PIN errors only come back from the card through the unlock and
        /// facility events.
        /// </summary>
        private bool IsValidPIN(string pin)
        {
            // Currently the checks removed.
            return true;
        }

        private bool IsValidPUK(string puk)
        {
            // Currently the checks removed.
            return true;
        }

        /// <summary>
        /// IsValidProfile - aggregates all the check of customized profile parameters.
        /// </summary>
        /// <param name="p"> A user profile. </param>
        /// <returns> Returns true if the profile is valid. </returns>
        private bool IsValidProfile(Profile p)
        {
            // A valid profile needs a non-empty name and an authentication-protocol string of
            // exactly five characters.
            if (String.IsNullOrEmpty(p.profileName)) { return false; }
            if (String.IsNullOrEmpty(p.authenticationProtocols)) { return false; }

            if (p.authenticationProtocols.Length != 5) { return false; }

            return true;
        }
        #endregion Class private methods.
    }//end class
}//end namespace
