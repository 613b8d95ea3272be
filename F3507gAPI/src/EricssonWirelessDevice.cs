using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;

namespace F3507gAPI
{
    public class EricssonWirelessDevice
    {
        private bool isOpen = false;
        private bool isOpening = false;
        private bool isClosing = false;
        private bool activeReset = false;
        private bool wasOpen = false;

        private Core_EricssonWirelessDevice theDevice;
        private int instanceId;
        private Mutex resetMutex = null;
        private Thread resetWaitThread = null;

        List<EventType> toBeNotified = null;

        public EricssonWirelessDevice()
        {
        }

        /// <summary>
        /// Destructor, calling Close() if not already called
        /// </summary>
        ~EricssonWirelessDevice()
        {
            Close();
        }

        private bool NotificationON(EventType e)
        {
            return (toBeNotified.Contains(e));
        }


        #region Notification events

        private event DeviceInsertedEventhandler Local_DeviceInsertedEvent;
        private event DeviceCommunicatingEventhandler Local_DeviceCommunicatingEvent;
        private event ConnectionStatusEventhandler Local_ConnectionStatusEvent;
        private event ConnectionStatisticsEventhandler Local_ConnectionStatisticsEvent;
        private event RadioEventhandler Local_RadioEvent;
        private event SignalStrengthEventhandler Local_SignalStrengthEvent;
        private event NetworkStatusEventhandler Local_NetworkStatusEvent;
        private event SIMLockStatusEventhandler Local_SIMLockStatusEvent;
        private event SIMUnlockEventhandler Local_SIMUnlockStatusEvent;
        private event FacilityLockEventhandler Local_FacilityLockEvent;
        private event SIMUnlockRetryEventhandler Local_SIMUnlockRetryEvent;
        private event PLMNSIdentifiedEventhandler Local_PLMNsIdentifiedEvent;
        private event PLMNSelectionModeEventhandler Local_PLMNSelectionModeEvent;
        private event GPSDeviceFoundEventhandler Local_GPSDeviceFoundEvent;
        private event GPSStatusEventhandler Local_GPSStatusEvent;
        private event GPSModeChangedEventhandler Local_GPSModeChangedEvent;

        /// <summary>
        /// Called from EricssonWirelessDevice or F3507gAPI_HW to fire event
        /// </summary>
        /// <param name="sender">Object firing the event</param>
        /// <param name="e">Event parameters (EventArgs)</param>
        internal void OnCommunicating(object sender, DeviceCommunicatingEventArgs e)
        {
            // Notification on, event registered => Invoke
            if (NotificationON(EventType.DeviceCommunicatingEvent) && (Local_DeviceCommunicatingEvent != null))
            {
                Local_DeviceCommunicatingEvent(this, e);
            }

        }

        internal void OnCardInserted(object sender, DeviceInsertedEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.DeviceInsertedEvent) && (Local_DeviceInsertedEvent != null))
            {
                Local_DeviceInsertedEvent(this, e);
            }

        }

        internal void OnSIMUnlockEvent(object sender, SIMUnlockEventArgs e)
        {
            // Notification on, event registered => Invoke
            if (NotificationON(EventType.SIMUnlockEvent) && (Local_SIMUnlockStatusEvent != null))
            {
                Local_SIMUnlockStatusEvent(this, e);
            }

        }

        internal void OnSIMUnlockRetryEvent(object sender, SIMUnlockRetryEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.SIMUnlockRetryEvent) && (Local_SIMUnlockRetryEvent != null))
            {
                Local_SIMUnlockRetryEvent(this, e);
            }

        }

        internal void OnCardRadioEvent(object sender, RadioEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.RadioEvent) && (Local_RadioEvent != null))
            {
                Local_RadioEvent(this, e);
            }

        }

        internal void OnSignalStrengthEvent(object sender, SignalStrengthEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.SignalStrengthEvent) && (Local_SignalStrengthEvent != null))
            {
                Local_SignalStrengthEvent(this, e);
            }

        }

        internal void OnNetworkServiceEvent(object sender, NetworkStatusEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.NetworkStatusEvent) && (Local_NetworkStatusEvent != null))
            {
                Local_NetworkStatusEvent(this, e);
            }

        }

        internal void OnConnectionStatusEvent(object sender, ConnectionStatusEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.ConnectionStatusEvent) && (Local_ConnectionStatusEvent != null))
            {
                Local_ConnectionStatusEvent(this, e);
            }

        }

        internal void OnConnectionStatisticsEvent(object sender, ConnectionStatisticsEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.ConnectionStatisticsEvent) && (Local_ConnectionStatisticsEvent != null))
            {
                Local_ConnectionStatisticsEvent(this, e);
            }
        }

        internal void OnSIMLockStatusEvent(object sender, SIMLockStatusEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.SIMLockStatusEvent) && (Local_SIMLockStatusEvent != null))
            {
                Local_SIMLockStatusEvent(this, e);
            }

        }

        internal void OnFacilityLockEvent(object sender, FacilityLockEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.FacilityLockEvent) && (Local_FacilityLockEvent != null))
            {
                Local_FacilityLockEvent(this, e);
            }

        }

        internal void OnPLMNsIdentifiedEvent(object sender, PLMNsIdentifiedEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.PLMNsIdentifiedEvent) && (Local_PLMNsIdentifiedEvent != null))
            {
                Local_PLMNsIdentifiedEvent(this, e);
            }

        }

        internal void OnPLMNSelectionModeEvent(object sender, PLMNSelectionModeEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.PLMNSelectionModeEvent) && (Local_PLMNSelectionModeEvent != null))
            {
                Local_PLMNSelectionModeEvent(this, e);
            }

        }

        internal void OnGPSDeviceFoundEvent(object sender, GPSDeviceFoundEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.GPSDeviceFoundEvent) && (Local_GPSDeviceFoundEvent != null))
            {
                Local_GPSDeviceFoundEvent(this, e);
            }

        }

        internal void OnGPSStatusEvent(object sender, GPSStatusEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.GPSStatusEvent) && (Local_GPSStatusEvent != null))
            {
                Local_GPSStatusEvent(this, e);
            }

        }

        internal void OnGPSModeChangedEvent(object sender, GPSModeChangedEventArgs e)
        {

            // Notification on, event registered => Invoke
            if (NotificationON(EventType.GPSModeChangedEvent) && (Local_GPSModeChangedEvent != null))
            {
                Local_GPSModeChangedEvent(this, e);
            }

        }

        #endregion

        private void ResetWaitThread()
        {
            bool mcreated;
            // A named system mutex, so every process that opens this name shares it. Blocking here
            // waits for whichever caller holds it during a reset; the wait gives up after 180000
            // ms (three minutes) and the code then carries on as if the reset had ended.
            resetMutex = new Mutex(false, "++EricssonDeviceReset", out mcreated);
            bool owned = resetMutex.WaitOne(180000, true);
            // The mutex is released straight after it is acquired. It is used only to wait for the
            // holder to finish, not to guard any work in this thread.
            if (owned) resetMutex.ReleaseMutex();
            resetMutex.Close();
            resetMutex = null;

            // This restores the open state from before the reset. If the device was closed when
            // the reset began, it stays closed, and no handle is fetched again.
            isOpen = wasOpen;
            activeReset = false;

            if (wasOpen)
            {
                // The old handle is not reused after a reset. A fresh one is fetched and every
                // callback is registered again on it.
                theDevice = Core_EricssonWirelessDevice.GetEricssonDevice(ref instanceId);
                if (theDevice == null)
                {
                    // No device after the reset leaves this wrapper closed. Every public call then
                    // returns DEVICE_NOT_OPEN until Open is called again.
                    isOpen = false;
                    return;
                }
                SetupEvents();

                // This re-enables each notification the application had turned on before the
                // reset, as Reset does.
                RestoreNotifications();
            }
        }

        /// <summary>
        /// Turns back on, on the device handle fetched after a reset, every notification the
        /// application had turned on, including the three GPS event types.
        /// </summary>
        private void RestoreNotifications()
        {
            if (toBeNotified.Contains(EventType.DeviceCommunicatingEvent)) theDevice.StartNotify(EventType.DeviceCommunicatingEvent);
            if (toBeNotified.Contains(EventType.DeviceInsertedEvent)) theDevice.StartNotify(EventType.DeviceInsertedEvent);
            if (toBeNotified.Contains(EventType.RadioEvent)) theDevice.StartNotify(EventType.RadioEvent);
            if (toBeNotified.Contains(EventType.SignalStrengthEvent)) theDevice.StartNotify(EventType.SignalStrengthEvent);

            if (toBeNotified.Contains(EventType.SIMLockStatusEvent)) theDevice.StartNotify(EventType.SIMLockStatusEvent);
            if (toBeNotified.Contains(EventType.SIMUnlockEvent)) theDevice.StartNotify(EventType.SIMUnlockEvent);
            if (toBeNotified.Contains(EventType.SIMUnlockRetryEvent)) theDevice.StartNotify(EventType.SIMUnlockRetryEvent);
            if (toBeNotified.Contains(EventType.NetworkStatusEvent)) theDevice.StartNotify(EventType.NetworkStatusEvent);
            if (toBeNotified.Contains(EventType.ConnectionStatusEvent)) theDevice.StartNotify(EventType.ConnectionStatusEvent);
            if (toBeNotified.Contains(EventType.ConnectionStatisticsEvent)) theDevice.StartNotify(EventType.ConnectionStatisticsEvent);
            if (toBeNotified.Contains(EventType.FacilityLockEvent)) theDevice.StartNotify(EventType.FacilityLockEvent);
            if (toBeNotified.Contains(EventType.PLMNsIdentifiedEvent)) theDevice.StartNotify(EventType.PLMNsIdentifiedEvent);
            if (toBeNotified.Contains(EventType.PLMNSelectionModeEvent)) theDevice.StartNotify(EventType.PLMNSelectionModeEvent);

            if (toBeNotified.Contains(EventType.GPSDeviceFoundEvent)) theDevice.StartNotify(EventType.GPSDeviceFoundEvent);
            if (toBeNotified.Contains(EventType.GPSStatusEvent)) theDevice.StartNotify(EventType.GPSStatusEvent);
            if (toBeNotified.Contains(EventType.GPSModeChangedEvent)) theDevice.StartNotify(EventType.GPSModeChangedEvent);
        }

        /// <summary>
        /// This is called by the core device when a reset starts elsewhere, and it marks this
        /// wrapper closed until ResetWaitThread finishes. While activeReset is set, further reset
        /// events are ignored, so there is only one waiter per reset.
        /// </summary>
        internal void OnResetEvent(object sender)
        {
            if (!activeReset)
            {
                // The current open state must be saved before isOpen is cleared, because
                // ResetWaitThread restores it from wasOpen.
                wasOpen = isOpen;
                isOpen = false;
                activeReset = true;

                if (resetWaitThread == null)
                {
                    resetWaitThread = new Thread(new ThreadStart(ResetWaitThread));
                }
                else
                {
                    // A thread that has finished cannot be started again, so a stopped waiter is
                    // replaced with a new Thread object.
                    if (resetWaitThread.ThreadState == ThreadState.Stopped)
                    {
                        resetWaitThread = new Thread(new ThreadStart(ResetWaitThread));
                    }
                }
                if (!resetWaitThread.IsAlive)
                {
                    // A background thread does not keep the process alive while it waits on the
                    // mutex for up to three minutes.
                    resetWaitThread.IsBackground = true;
                    resetWaitThread.Start();
                }
            }
        }

        /// <summary>
        /// This routes every core device event type to the matching On... method and registers the
        /// reset callback. It must run each time theDevice is replaced, after Open and after each
        /// kind of reset, or no events reach the application.
        /// </summary>
        private void SetupEvents()
        {
            theDevice.RegisterCallback(EventType.DeviceInsertedEvent, OnCardInserted);
            theDevice.RegisterCallback(EventType.DeviceCommunicatingEvent, OnCommunicating);
            theDevice.RegisterCallback(EventType.RadioEvent, OnCardRadioEvent);
            theDevice.RegisterCallback(EventType.SignalStrengthEvent, OnSignalStrengthEvent);

            theDevice.RegisterCallback(EventType.SIMLockStatusEvent, OnSIMLockStatusEvent);
            theDevice.RegisterCallback(EventType.SIMUnlockEvent, OnSIMUnlockEvent);
            theDevice.RegisterCallback(EventType.SIMUnlockRetryEvent, OnSIMUnlockRetryEvent);
            theDevice.RegisterCallback(EventType.NetworkStatusEvent, OnNetworkServiceEvent);
            theDevice.RegisterCallback(EventType.ConnectionStatusEvent, OnConnectionStatusEvent);
            theDevice.RegisterCallback(EventType.ConnectionStatisticsEvent, OnConnectionStatisticsEvent);
            theDevice.RegisterCallback(EventType.FacilityLockEvent, OnFacilityLockEvent);
            theDevice.RegisterCallback(EventType.PLMNsIdentifiedEvent, OnPLMNsIdentifiedEvent);
            theDevice.RegisterCallback(EventType.PLMNSelectionModeEvent, OnPLMNSelectionModeEvent);
            theDevice.RegisterCallback(EventType.GPSDeviceFoundEvent, OnGPSDeviceFoundEvent);
            theDevice.RegisterCallback(EventType.GPSStatusEvent, OnGPSStatusEvent);
            theDevice.RegisterCallback(EventType.GPSModeChangedEvent, OnGPSModeChangedEvent);

            theDevice.RegisterResetCallback(OnResetEvent);
        }

        /// <summary>
        /// Activate F-module, if present, to enable sending messages and making phone calls.
        /// Please note that all other methods in the F3507gAPI return error 1003 if Open has not been called.
        /// </summary>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        ///     	<li>1003 - Device not open (to other routines)</li>
        /// 	    <li>1004 - F3507gAPI is already opened</li>
        /// 	    <li>1005 - Device is already in the process of opening/closing</li>
        /// 	    <li>1011 - Internal error, Resetting</li>
        /// 	    <li>1101 - No hardware device present</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int Open()
        {
            // Open is refused during a reset as well as when already open, and in both cases it
            // returns DEVICE_ALREADY_OPENED.
            if (isOpen || activeReset)
            {
                return F3507gAPIErrors.DEVICE_ALREADY_OPENED;
            }

            bool mcreated;
            // This probes the named reset mutex without owning it. If the mutex already exists,
            // another caller is holding it for a reset, so Open fails with NO_DEVICE.
            resetMutex = new Mutex(false, "++EricssonDeviceReset", out mcreated);

            // The handle is closed at once. Only the mcreated flag is needed here.
            resetMutex.Close();
            resetMutex = null;

            if (!mcreated)
            {
                return F3507gAPIErrors.NO_DEVICE;
            }

            // This guard is only a plain bool check and is not atomic. Two threads that call Open
            // at the same moment can both pass it.
            if (isOpening || isClosing)
            {
                return F3507gAPIErrors.DEVICE_BUSY;
            }
            isOpening = true;

            // Every Open starts with an empty notification list, so notifications turned on in an
            // earlier session do not carry over.
            toBeNotified = new List<EventType>();

            theDevice = Core_EricssonWirelessDevice.GetEricssonDevice(ref instanceId);
            // Open fails only when the handle is null and instanceId is 101. With a null handle
            // and any other instanceId, execution goes on to SetupEvents.
            if ((theDevice == null) && (instanceId == 101))
            {
                isOpening = false;
                return F3507gAPIErrors.NO_DEVICE;
            }
            SetupEvents();

            isOpen = true;
            isOpening = false;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Release F-module. It will be unavailable for all actions such as sending messages.
        /// </summary>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1005 - Device is the process of opening/closing</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int Close()
        {
            // Close runs only when the device is fully open. The finalizer calls Close too, so a
            // wrapper that was never opened returns here without touching theDevice.
            if (!isOpen || isOpening)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            if (isClosing)
            {
                return F3507gAPIErrors.DEVICE_BUSY;
            }
            isClosing = true;

            // Every callback is removed before the core device is closed. Otherwise a late event
            // could still call back into this wrapper after Close.
            theDevice.DeregisterCallback(EventType.DeviceInsertedEvent, OnCardInserted);
            theDevice.DeregisterCallback(EventType.DeviceCommunicatingEvent, OnCommunicating);
            theDevice.DeregisterCallback(EventType.RadioEvent, OnCardRadioEvent);
            theDevice.DeregisterCallback(EventType.SignalStrengthEvent, OnSignalStrengthEvent);

            theDevice.DeregisterCallback(EventType.SIMLockStatusEvent, OnSIMLockStatusEvent);
            theDevice.DeregisterCallback(EventType.SIMUnlockEvent, OnSIMUnlockEvent);
            theDevice.DeregisterCallback(EventType.SIMUnlockRetryEvent, OnSIMUnlockRetryEvent);
            theDevice.DeregisterCallback(EventType.NetworkStatusEvent, OnNetworkServiceEvent);
            theDevice.DeregisterCallback(EventType.ConnectionStatusEvent, OnConnectionStatusEvent);
            theDevice.DeregisterCallback(EventType.ConnectionStatisticsEvent, OnConnectionStatisticsEvent);
            theDevice.DeregisterCallback(EventType.FacilityLockEvent, OnFacilityLockEvent);
            theDevice.DeregisterCallback(EventType.PLMNsIdentifiedEvent, OnPLMNsIdentifiedEvent);
            theDevice.DeregisterCallback(EventType.PLMNSelectionModeEvent, OnPLMNSelectionModeEvent);
            theDevice.DeregisterCallback(EventType.GPSDeviceFoundEvent, OnGPSDeviceFoundEvent);
            theDevice.DeregisterCallback(EventType.GPSStatusEvent, OnGPSStatusEvent);
            theDevice.DeregisterCallback(EventType.GPSModeChangedEvent, OnGPSModeChangedEvent);

            theDevice.Close();

            // toBeNotified is kept after Close. The next Open replaces it with a new empty list.
            isOpen = false;
            isClosing = false;

            return F3507gAPIErrors.SUCCESS;

        }

        /// <summary>
        /// Get the IMEI of the device
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The IMEI (empty if the device is not open)</returns>
        public string GetIMEI(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetIMEI(ref err);

        }

        /// <summary>
        /// Get the International Mobile Subscriber Identity of the device
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No SIM Card inserted</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1013 - SIM data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The IMSI (empty if the device is not open)</returns>
        public string GetIMSI(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetIMSI(ref err);

        }


        /// <summary>
        /// Get the Integrated Circuit Card ID of the device
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No SIM card inserted</li>
        /// 	    <li>1002 - Unknown SIM card inserted</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1013 - SIM data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The ICC ID (empty if the device is not open)</returns>
        public string GetICCID(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetICCID(ref err);

        }

        /// <summary>
        /// Get the Mobile Country Code of the network
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No service in this area</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The MCC (0 if err != 0)</returns>
        public int GetMCC(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return 0;
            }

            return theDevice.GetMCC(ref err);

        }

        /// <summary>
        /// Get the Mobile Network Code of the network
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No service in this area</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The MNC (0 if err != 0)</returns>
        public int GetMNC(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return 0;
            }

            return theDevice.GetMNC(ref err);

        }

        /// <summary>
        /// Get the Mobile Station Integrated Services Digital Network
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No SIM card inserted</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - MSISDN not available (not stored on SIM card)</li>
        /// 	    <li>1013 - SIM data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The MSISDN (empty if the device is not open)</returns>
        public string GetMSISDN(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetMSISDN(ref err);

        }

        /// <summary>
        /// Set the radio state of the device.
        /// If parameter turnOn is true, the device will be able to communicate (for example be able to send and receive messages).
        /// If the parameter is false, the device will not be able to communicate until SetRadioState(true) is called.
        /// When the state of the radio is changing there will be return value F3507gAPIErrors.OP_IN_PROGRESS for a while.
        /// </summary>
        /// <param name="turnOn">Set the radio state: true (ON), false (OFF)</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress or the SIM is locked</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetRadioState(bool turnOn)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            // This overload always asks for ThreeGPreferred. Use the two-argument overload to
            // choose another radio mode.
            return theDevice.SetRadioState(turnOn, RadioMode.ThreeGPreferred);
        }

        /// <summary>
        /// Set the radio state of the device.
        /// If parameter turnOn is true, the device will be able to communicate (for example be able to send and receive messages).
        /// If the parameter is false, the device will not be able to communicate until SetRadioState(true) is called.
        /// When the state of the radio is changing there will be return value F3507gAPIErrors.OP_IN_PROGRESS for a while.
        /// </summary>
        /// <param name="turnOn">Set the radio state: true (ON), false (OFF)</param>
        /// <param name="radioMode">
        /// <ul>
        /// <li>RadioMode.TwoG, GSM only</li>
        /// <li>RadioMode.ThreeG,  WCDMA only</li>
        /// <li>RadioMode.GSMPreferred, GSM preferred, 3G if GSM is not available</li>
        /// <li>RadioMode.ThreeGPreferred,  WCDMA preferred, GSM if 3G is not available</li>
        /// </ul>
        /// </param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress or the SIM is locked</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetRadioState(bool turnOn, RadioMode radioMode)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            return theDevice.SetRadioState(turnOn, radioMode);
        }

        /// <summary>
        /// Get the current radio state of the device.
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The radio state: true (ON), false (OFF) (false if err != 0)</returns>
        public bool GetRadioState(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return false;
            }

            return theDevice.GetRadioState(ref err);

        }


        /// <summary>
        /// Get the device type, usually the phone type number
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1013 - Modem info data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The phone type (empty if the device is not open), usually the phone name.</returns>
        public string GetDeviceType(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetDeviceType(ref err);

        }


        /// <summary>
        /// Get the current network status.
        /// See class NetworkStatus
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The current network status</returns>
        public NetworkStatus GetNetworkStatus(ref int err)
        {
            if (!isOpen)
            {
                // When not open, the method returns a fresh status with hasService set to false
                // instead of null, so callers can read it without a null check.
                NetworkStatus f = new NetworkStatus();
                f.hasService = false;

                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return (f);
            }

            return (theDevice.GetNetworkStatus(ref err));

        }

        /// <summary>
        /// Get the current Received Signal Strength Indicator (on a 4-step bar scale)
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - No such param (no reply)</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// 0 indicates a very poor signal strength
        /// 4 indicates a very good signal strength
        /// </returns>
        public int GetRssiBar(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return 0;
            }

            return theDevice.GetRssiBar(ref err);

        }

        /// <summary>
        /// Get the build date of the firmware
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - No such param (no reply)</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1013 - Modem info data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The firmware build date (empty if the device is not open)</returns>
        public string GetFirmwareBuildDate(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetFirmwareBuildDate(ref err);

        }


        /// <summary>
        /// Get the version of the hardware
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - No such param (no reply)</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1013 - Modem info data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The hardware version (empty if the device is not open)</returns>
        public string GetHardwareVersion(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetHardwareVersion(ref err);

        }

        /// <summary>
        /// Get the version of the driver
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1004 - F3507gAPI object is null</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1013 - Modem info data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The driver version (empty if the device is not open)</returns>
        public string GetDriverVersion(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetDriverVersion(ref err);

        }

        /// <summary>
        /// Get the version of the firmware
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - No such param (no reply)</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1013 - Modem info data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The firmware version (empty if the device is not open)</returns>
        public string GetFirmwareVersion(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetFirmwareVersion(ref err);

        }

        /// <summary>
        /// Get the current Cell ID of the network
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No service in this area</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1004 - F3507gAPI object is null</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - No such param (no reply)</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The cell ID (the address of the current cell site) (empty if the device is not open)</returns>
        public string GetCellID(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return "";
            }

            return theDevice.GetCellID(ref err);

        }

        /// <summary>
        /// Get the current access network mode
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - No such param (no reply)</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// <ul>
        /// <li>RadioMode.TwoG, GSM only</li>
        /// <li>RadioMode.ThreeG,  WCDMA only</li>
        /// <li>RadioMode.GSMPreferred, GSM preferred, 3G if GSM is not available</li>
        /// <li>RadioMode.ThreeGPreferred,  WCDMA preferred, GSM if 3G is not available</li>
        /// </ul>
        /// </returns>
        public RadioMode GetRadioMode(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                // When the device is not open, the fallback value is ThreeG, which is not
                // ThreeGPreferred, the default that SetRadioState(bool) uses.
                return (RadioMode.ThreeG);
            }

            return theDevice.GetRadioMode(ref err);
        }

        /// <summary>
        /// Set/request the access network mode
        /// </summary>
        /// <param name="rat">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>RadioMode.TwoG, GSM only</li>
        ///     	<li>RadioMode.ThreeG,  WCDMA only</li>
        ///     	<li>RadioMode.GSMPreferred, GSM preferred, 3G if GSM is not available</li>
        ///     	<li>RadioMode.ThreeGPreferred,  WCDMA preferred, GSM if 3G is not available</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1006 - No such event (ARS is on)</li>
        /// 	    <li>1007 - The radio must be on to change the network mode</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - No such param</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetRadioMode(RadioMode rat)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.SetRadioMode(rat);
        }

        /// <summary>
        /// Switch to auto mode, so that the device searches for a network by itself.
        /// </summary>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1007 - The radio has to be on to change this setting</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int GetPLMNSelection()
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.GetPLMNSelection();

        }


        /// <summary>
        /// Check if the device is in automatic or manual mode.
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - No such param</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - SIM Service; PLMN Controls not available</li>
        /// 	    <li>1013 - PLMN selection data not ready</li>
        /// 	    <li>1101 - Valid PLMN not found on network list</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// <ul>
        /// <li>PLMNSelectionMode.Auto, automatic</li>
        /// <li>PLMNSelectionMode.Manual, manual</li>
        /// </ul>
        /// </returns>
        public int GetPLMNSelectionMode(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return 0;
            }

            return theDevice.GetPLMNSelectionMode(ref err);

        }

        /// <summary>
        /// Set the device to automatic or manual mode. If in manual mode the device uses the network specified in the PLMNData.
        /// Timeout time for this method is 15 seconds.
        /// </summary>
        /// <param name="mode">
        /// <ul>
        /// <li>PLMNSelectionMode.Auto, automatic</li>
        /// <li>PLMNSelectionMode.Manual, manual</li>
        /// </ul>
        /// </param>
        /// <param name="data">The PLMN data to be used if mode parameter is set to PLMNSelectionMode.Manual. In that case, data can not be null</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1006 - No such event</li>
        /// 	    <li>1007 - The radio has to be on to change this setting</li>
        /// 	    <li>1008 - User operation in progress or the SIM is locked</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetPLMNSelectionMode(int mode, PLMNData data)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.SetPLMNSelectionMode(mode, data);

        }

        /// <summary>
        /// Set the SIM card lock state on or off
        /// </summary>
        /// <param name="enableLock">true (ON), false (OFF)</param>
        /// <param name="pin">The Personal Identification Number of the SIM card</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No SIM card inserted</li>
        /// 	    <li>1002 - SIM card blocked</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - User operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetSIMLock(bool enableLock, string pin)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.SetSIMLock(enableLock, pin);

        }

        /// <summary>
        /// Check the current SIM lock state
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No SIM card inserted</li>
        /// 	    <li>1002 - SIM card blocked</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>SIM lock state on/off (true/false), true if the device is not open.</returns>
        public bool GetSIMLock(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                // When the device is not open, this reports the SIM as locked.
                return (true);
            }

            return (theDevice.GetSIMLock(ref err));

        }

        /// <summary>
        /// Check the current SIM lock state
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No SIM card inserted</li>
        /// 	    <li>1002 - SIM card blocked</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - User operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// (LockType.Unknown if the device is not open)
        /// <ul>
        /// 	<li>LockType.Unknown</li>
        /// 	<li>LockType.Off</li>
        /// 	<li>LockType.On</li>
        /// 	<li>LockType.Blocked</li>
        /// 	<li>LockType.Uninitialized</li>
        /// </ul>
        /// 
        /// </returns>
        public LockType GetSIMLockState(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return (LockType.Unknown);
            }

            return (theDevice.GetSIMLockState(ref err));

        }

        /// <summary>
        /// Configure the device with a new SIM lock PIN
        /// </summary>
        /// <param name="oldPIN">The old PIN code</param>
        /// <param name="newPin">The new PIN code</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No SIM card inserted</li>
        /// 	    <li>1002 - SIM card blocked</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter/wrong PIN</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetSIMPassword(string oldPIN, string newPin)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.SetSIMPassword(oldPIN, newPin);

        }

        /// <summary>
        /// Verification needed for SIM data requests (RUIM only). 
        /// </summary>
        /// <param name="mode">
        /// <ul>
        ///		<li>0 - Verify PIN1</li>
        /// 	<li>1 - Verify PIN2</li>
        /// 	<li>2 - Unblock PIN1</li>
        ///		<li>3 - Unblock PIN2</li>
        /// </ul>
        /// </param>
        /// <param name="pin">
        /// The PIN (mode = 0) or PIN2 (mode = 1) to be verified. This parameter can be null if the mode parameter equals 2 or 3.
        /// </param>
        /// <param name="puk">
        /// The PUK (Personal Unblocking Key) to be used for unlocking the SIM card. This parameter can be null if the mode parameter equals 0 or 1.
        /// </param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1002 - SIM card blocked</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1006 - No such event</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter/wrong PIN</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SIMVerify(int mode, string pin, string puk)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.SIMVerify(mode, pin, puk);

        }


        /// <summary>
        /// Get the GPRS packet data traffic counts sent and received with the device
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// Total number of bytes sent and received via the GPRS connection.
        /// Default value 0 if the device is not open.
        /// </returns>
        public DataCount GetDataCounters(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return (new DataCount());
            }

            return (theDevice.GetDataCounters(ref err));
        }


        /// <summary>
        /// Activate a data connection
        /// </summary>
        /// <param name="type">The type of connection to be made</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - User operation in progress</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int Connect(ConnectionType type)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.Connect(type);
        }

        /// <summary>
        /// Deactivate a data connection
        /// </summary>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - User operation in progress</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int Disconnect()
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.Disconnect();

        }

        /// <summary>
        /// Notify after setting chanse of e. By default all events are turned off.
        /// </summary>
        /// <param name="e">
        /// Please refer to class EventType
        /// </param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int StartNotify(EventType e)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            // The check keeps duplicates out of the list. StopNotify removes one entry, so one
            // Stop always undoes any number of Starts.
            if (!toBeNotified.Contains(e))
            {
                toBeNotified.Add(e);
            }
            // The core device is asked every time, even for an event type that is already in the
            // list.
            theDevice.StartNotify(e);

            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Stop notifying after setting chanse of e
        /// </summary>
        /// <param name="e">
        /// Please refer to class EventType
        /// </param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int StopNotify(EventType e)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            // StopNotify only removes the type from the local filter and does not call the core
            // device. Events may still arrive, but NotificationON drops them.
            if (toBeNotified.Contains(e))
            {
                toBeNotified.Remove(e);
            }

            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Get the current connection profile
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The current profile (default values if the device is not open)</returns>
        public CurrentProfile GetCurrentProfile(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return (new CurrentProfile());
            }

            return (theDevice.GetCurrentProfile(ref err));
        }

        /// <summary>
        /// Receive the list of current profiles stored in the device
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>An ArrayList, each entry being an object of class Profile.
        /// The list is null if the device is not open.</returns>
        public ArrayList GetProfileList(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                // Callers must check for null here. The other getters return an empty or default
                // value instead.
                return (null);
            }

            return (theDevice.GetProfileList(ref err));

        }

        /// <summary>
        /// Create a new profile id not given, id given, change existing. 
        /// For Lumia use: 
        /// 	<br>
        /// 	<ul>
        /// 	    <li>Internet: iD 1, ApType Unspecified</li>
        /// 	    <li>LumiaAdmin: iD 2, ApType Lumia, SourceAddr "::01"</li>
        /// 	</ul>
        /// 
        /// </summary>
        /// <param name="newProfile">New profile object</param>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1002 - Max nr of profiles reached</li>
        /// 	    <li>1003 - Device not open (error to other routines)</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter / ID out of range</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// Id (zero if the device is not open)
        /// </returns>
        public int AddProfile(Profile newProfile, ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return 0;
            }

            return (theDevice.AddProfile(newProfile, ref err));

        }


        /// <summary>
        /// Remove an existing profile.
        /// </summary>
        /// <param name="id">The profile id</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeleteProfile(int id)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.DeleteProfile(id);

        }

        /// <summary>
        /// Change given profile values
        /// </summary>
        /// <param name="modifiedProfile">
        /// The new profile object (containing the modified values).
        /// Values set to null will remain unchanged
        /// </param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int ModifyProfile(Profile modifiedProfile)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return (theDevice.ModifyProfile(modifiedProfile));

        }

        /// <summary>
        /// Set the device to use a given profile
        /// </summary>
        /// <param name="id">The id of an existing profile</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1001 - No reply from device</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetCurrentProfile(int id)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return (theDevice.SetCurrentProfile(id));
        }


        //###############  GPS FUNCTIONS #####################################################

        /// <summary>
        /// Retrieve the GPS COM port number in the computer which it is connected to
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - GPS device not supported</li>
        /// 	    <li>1013 - Port info not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// The GPS COM port number (running number from 0) (-1 if the device is not open)</returns>
        public int GetGPSComPort(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                // -1 marks "not open", because 0 is a valid port number.
                return (-1);
            }

            return (theDevice.GetGPSComPort(ref err));

        }


        /// <summary>
        /// Enable the GPS. 
        /// Timeout time for this method is 30 seconds.
        /// <p>
        /// For SiRFLive use. Stop any previous SiRFLive application process before calling this method.
        /// </p>
        /// </summary>
        /// <param name="mode">
        /// <ul>
        /// <li>GPSMode.Standalone - Just GPS</li>
        /// <li>GPSMode.MSBased - GPS aided by cell ID</li>
        /// <li>GPSMode.Disabled - Disable GPS</li>
        /// </ul>
        /// </param>
        /// <param name="fixInterval">The time between two location fixes (1-255 seconds)</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - GPS mode not supported</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int EnableGPS(GPSMode mode, int fixInterval)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.EnableGPS(mode, fixInterval);

        }


        /// <summary>
        /// Disable the GPS
        /// </summary>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - GPS mode not supported</li>
        /// 	    <li>1101 - GPS not enabled</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DisableGPS()
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.DisableGPS();

        }


        /// <summary>
        /// Change the GPS operation mode
        /// </summary>
        /// <param name="mode">
        /// <ul>
        /// <li>GPSMode.Standalone - Just GPS</li>
        /// <li>GPSMode.MSBased - GPS aided by cell ID</li>
        /// <li>GPSMode.Disabled - Disable GPS</li>
        /// </ul>
        /// </param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - GPS mode not supported</li>
        /// 	    <li>1101 - GPS not enabled</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetGPSMode(GPSMode mode)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.SetGPSMode(mode);

        }


        /// <summary>
        /// Check the GPS operation mode
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - GPS mode not supported</li>
        /// 	    <li>1013 - GPS status data not ready</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// <ul>
        /// <li>GPSMode.Standalone - Just GPS</li>
        /// <li>GPSMode.MSBased - GPS aided by cell ID</li>
        /// <li>GPSMode.Disabled - Disable GPS</li>
        /// </ul>
        /// (GPSMode.Disabled if the device is not open)</returns>
        public GPSMode GetGPSMode(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return (GPSMode.Disabled);
            }

            return theDevice.GetGPSMode(ref err);

        }

        /// <summary>
        /// Set GPS Fix Interval
        /// </summary>
        /// <param name="fixInterval">The time between two location fixes (1-255 seconds)</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1008 - Operation in progress</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - GPS mode not supported</li>
        /// 	    <li>1101 - GPS not enabled</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int SetGPSFixInterval(int fixInterval)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.SetGPSFixInterval(fixInterval);

        }

        /// <summary>
        /// Get GPS Fix Interval
        /// </summary>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1004 - F3507gAPI object is null</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	    <li>1012 - GPS mode not supported</li>
        /// 	    <li>1101 - GPS not enabled</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>
        /// The GPS Fix Interval (the time between two location fixes) (1 if the device is not open)
        /// </returns>
        public int GetGPSFixInterval(ref int err)
        {
            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                // This returns 1, the lowest valid fix interval, not 0, so check err before you
                // use the value.
                return (1);
            }

            return (theDevice.GetGPSFixInterval(ref err));

        }

        /// <summary>
        /// Get an error message corresponding to an error number. 
        /// </summary>
        /// <param name="error">The error index (1000-1999)</param>
        /// <param name="err">
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1004 - F3507gAPI object is null</li>
        /// 	    <li>1009 - No reply from device</li>
        /// 	    <li>1010 - Invalid parameter</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </param>
        /// <returns>The corresponding error message string (empty if the device is not open)</returns>
        public string GetErrorMessage(int error, ref int err)
        {

            if (!isOpen)
            {
                err = F3507gAPIErrors.DEVICE_NOT_OPEN;
                return ("");
            }

            return (theDevice.GetErrorMessage(error, ref err));

        }

        /// <summary>
        /// Start the SMS utility, for testing purpose; allows the user to send and receive SMS messages from Phone Tools. 
        /// </summary>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1004 - F3507gAPI object is null</li>
        /// 	    <li>1008 - User operation in progress</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int LaunchSMSUtility()
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            return theDevice.LaunchSMSUtility();

        }

        /// <summary>
        /// Resets the wireless device
        /// Note: This method will block during the reset operation.
        /// </summary>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	    <li>1011 - Internal error</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int Reset()
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            bool mcreated;
            // Reset tries to own the named mutex at once. If the mutex already exists, another
            // reset is in progress, so this returns INTERNAL_ERROR_RESETTING without touching the
            // device.
            resetMutex = new Mutex(true, "++EricssonDeviceReset", out mcreated);

            if (!mcreated)
            {
                return F3507gAPIErrors.INTERNAL_ERROR_RESETTING;
            }

            // These flags are set before the device call. From here on, Open is refused and public
            // calls return DEVICE_NOT_OPEN until the reset ends.
            activeReset = true;
            isOpen = false;

            int err = theDevice.Reset();
            // The device is closed with the flag set to true after the reset command. The error
            // code of Reset is kept and returned unless getting the device again fails.
            theDevice.Close(true);

            // This blocks the caller for a fixed 6000 ms (six seconds) before it tries to get the
            // device again.
            Thread.Sleep(6000);

            theDevice = Core_EricssonWirelessDevice.GetEricssonDevice(ref instanceId);
            if (theDevice != null)
            {
                SetupEvents();
                // This puts every notification type back, including GPS, so the application's
                // StartNotify choices last through a Reset.
                RestoreNotifications();

                // isOpen is set again only if a device was found. On failure the wrapper stays
                // closed and the error code is replaced.
                isOpen = true;
            }
            else err = F3507gAPIErrors.INTERNAL_ERROR_RESETTING;

            // The mutex is released only after the device has been set up again. Another process
            // that waits in ResetWaitThread therefore resumes only after this reset is complete.
            resetMutex.ReleaseMutex();
            resetMutex.Close();
            resetMutex = null;

            activeReset = false;

            return err;

        }


        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, DeviceInsertedEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            // The event type argument is not used. The handler's delegate type alone chooses the
            // event it is attached to.
            Local_DeviceInsertedEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, DeviceCommunicatingEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_DeviceCommunicatingEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, RadioEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_RadioEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, ConnectionStatusEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_ConnectionStatusEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, ConnectionStatisticsEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_ConnectionStatisticsEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, SignalStrengthEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_SignalStrengthEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, NetworkStatusEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_NetworkStatusEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, SIMLockStatusEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_SIMLockStatusEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, SIMUnlockEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_SIMUnlockStatusEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, SIMUnlockRetryEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_SIMUnlockRetryEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, FacilityLockEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_FacilityLockEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, PLMNSIdentifiedEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_PLMNsIdentifiedEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, PLMNSelectionModeEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_PLMNSelectionModeEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, GPSDeviceFoundEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_GPSDeviceFoundEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, GPSStatusEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_GPSStatusEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Register a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int RegisterCallback(EventType e, GPSModeChangedEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }
            Local_GPSModeChangedEvent += handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, DeviceInsertedEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            // Removing a handler that was never added leaves the event as it was.
            Local_DeviceInsertedEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, DeviceCommunicatingEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_DeviceCommunicatingEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, RadioEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_RadioEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, ConnectionStatusEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_ConnectionStatusEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, ConnectionStatisticsEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_ConnectionStatisticsEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, SignalStrengthEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_SignalStrengthEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }

        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, NetworkStatusEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_NetworkStatusEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, SIMLockStatusEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_SIMLockStatusEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, SIMUnlockEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_SIMUnlockStatusEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, SIMUnlockRetryEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_SIMUnlockRetryEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, FacilityLockEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_FacilityLockEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, PLMNSIdentifiedEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_PLMNsIdentifiedEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, PLMNSelectionModeEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_PLMNSelectionModeEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, GPSDeviceFoundEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_GPSDeviceFoundEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, GPSStatusEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_GPSStatusEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Deregister a callback function for an event
        /// </summary>
        /// <param name="e">Event type</param>
        /// <param name="handler">The callback reference</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1003 - Device not open</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int DeregisterCallback(EventType e, GPSModeChangedEventhandler handler)
        {
            if (!isOpen)
            {
                return F3507gAPIErrors.DEVICE_NOT_OPEN;
            }

            Local_GPSModeChangedEvent -= handler;
            return F3507gAPIErrors.SUCCESS;
        }



        /// <summary>
        /// Write the device log to file; used for debugging.
        /// </summary>
        /// <param name="fileName">File name and path</param>
        /// <returns>
        /// 	<br>
        /// 	<ul>
        /// 	    <li>0 - Success</li>
        /// 	    <li>1011 - Error writing file</li>
        /// 	</ul>
        /// 
        /// </returns>
        public int WriteLogToFile(string fileName)
        {
            // This works whether or not the device is open, because it writes the shared log and
            // does not use theDevice.
            bool b = Semc.MobileComputing.Pcsw.Card.Log.TheLog().SaveLog(fileName);
            if (!b)
            {
                return (F3507gAPIErrors.INTERNAL_ERROR);
            }
            return F3507gAPIErrors.SUCCESS;
        }


        /// <summary>
        /// Get current state of the radio, for use by application.
        /// </summary>
        /// <remarks>
        /// <ul>
        /// <li>RadioState.NoDevice - The device is not present or not initialized</li>
        /// <li>RadioState.Unknown - The state is not known</li>
        /// <li>RadioState.Off - The radio is off</li>
        /// <li>RadioState.On - The radio is on</li>
        /// </ul>
        /// </remarks>
        internal RadioState GetCurrentState()
        {
            // The null check is kept as well, because isOpen can be true before SetupEvents has
            // given theDevice a value.
            if (!isOpen || theDevice == null)
            {
                return RadioState.NoDevice;
            }
            return (theDevice.GetCurrentState());
        }

    }

}
