/*
 * Collects notifications from the device API for tests that poll for them. Each handler logs its
 * event and ORs its EventFilter value into a private bitmask. Most handlers also keep the argument
 * object in a latest… field, and some keep a plain status flag. WaitForEvents polls that bitmask
 * once a second until every requested bit is set or the seconds run out. Bits stay set until
 * ResetEventListener clears them, and stored arguments stay until ResetEventArgs nulls them, so
 * callers reset before an action whose event they need fresh.
 */
using System;

using F3507gAPI;


namespace F3507gAPI_Test
{
	/// <summary>
	/// This class is used for subscribing to events from the F3507g AP API.
	/// </summary>
	internal class EventSubscriber
	{

        /// <summary>
        /// Handlers only ever add bits, and ResetEventListener clears them all at once, so an event
        /// that arrived before a wait still satisfies it.
        /// </summary>
        private int eventMap;
        /// <summary>
        /// These flags are set by the handlers and are cleared by neither reset method, so each
        /// keeps the last value received.
        /// </summary>
        public bool isCommunicating;
        public bool isInserted;
        public bool pinUnlocked;
        public bool hasService;
        public LockType lockType;
        public ConnectionState connState;
        /// <summary>
        /// Each of these stays null until its event first arrives, and again after ResetEventArgs.
        /// </summary>
        public RadioEventArgs latestRadioArgs;
        public PLMNsIdentifiedEventArgs latestPlmnSelectionArgs;
        public PLMNSelectionModeEventArgs latestPlmnSelectionModeArgs;
        public DeviceInsertedEventArgs latestDeviceInsertedArgs;
        public DeviceCommunicatingEventArgs	latestDeviceCommunicatingArgs;
        public SIMLockStatusEventArgs latestSIMLockStatusArgs;
        public NetworkStatusEventArgs latestNetworkStatusArgs;
        public ConnectionStatusEventArgs latestConnectionStatusArgs;

        // Constructor
        public EventSubscriber()
        {   
            eventMap = 0;
        }

        // Destructor
        ~EventSubscriber()	{}

        public void ResetEventListener()
        {
            // Clears the bits but keeps the stored arguments, so a caller can wait for the next
            // event while still reading the last one.
            eventMap = 0;

        }

        public void ResetEventArgs()
        {
            latestRadioArgs = null;
            latestPlmnSelectionArgs = null;
            latestPlmnSelectionModeArgs = null;
            latestDeviceInsertedArgs = null;
            latestDeviceCommunicatingArgs = null;
            latestSIMLockStatusArgs = null;
            latestNetworkStatusArgs = null;
            latestConnectionStatusArgs = null;
        }

        public bool WaitForEvents(int expectedEvents, int timeoutInSec)
        {
            // Every bit of expectedEvents must be present. With expectedEvents = A|B and only A
            // received, the masked value is A, so the loop keeps sleeping. A timeout of 20 allows
            // at most 20 one-second sleeps, and zero or less means a single check with no sleep.
            for (; (expectedEvents != (expectedEvents & eventMap)) && (timeoutInSec > 0); timeoutInSec--)
            {
                System.Threading.Thread.Sleep(1000);
            }

            // The bits are tested again here, so an event that lands during the last sleep still
            // counts.
            return (expectedEvents == (expectedEvents & eventMap));
        }

		#region Event subscription event handlers that prints the event information

        internal void OnCommunicating(object sender, DeviceCommunicatingEventArgs e)
        {
            NLog.Write("****Event: DeviceCommunicatingEvent [IsCommunicating = " + e.IsCommunicating + "]****");
            latestDeviceCommunicatingArgs = e;
            eventMap |= (int)EventFilter.DeviceCommunication;
            this.isCommunicating = e.IsCommunicating;
        }

        internal void OnCardInserted(object sender, DeviceInsertedEventArgs e)
        {
            NLog.Write("****Event: DeviceInsertedEvent [IsInserted = " + e.IsInserted + "]****");
            latestDeviceInsertedArgs = e;
            eventMap |= (int)EventFilter.DeviceInsertion;
            this.isInserted = e.IsInserted;
        }

        /// <summary>
        /// Only writes to the console, with no bit and no stored arguments, and the same holds for
        /// OnCardModelEvent and OnCardSignalEvent.
        /// </summary>
        internal void OnEpinEvent(object sender, EventArgs e)
        {
            System.Console.WriteLine("//OnEpinEvent");
        }

        internal void OnSIMUnlockEvent(object sender, SIMUnlockEventArgs e)
        {
            NLog.Write("****Event: SIMUnlockEvent [Success = " + e.Success + "]****");
            // Sets the bit and pinUnlocked but keeps no argument object.
            eventMap |= (int)EventFilter.SIMUnlock;
            this.pinUnlocked = e.Success;
        }

        internal void OnCardRadioEvent(object sender, RadioEventArgs e)
        {
            NLog.Write("****Event: RadioEvent [IsOn = " + e.IsOn + "]****");
            latestRadioArgs = e;
            // There is no flag for the radio, so callers read IsOn from latestRadioArgs.
            eventMap |= (int)EventFilter.RadioState;
        }

        internal void OnCardModelEvent(object sender, EventArgs e)
        {
            System.Console.WriteLine("//OnCardModelEvent");
        }

        internal void OnCardSignalEvent(object sender, EventArgs e)
        {
            System.Console.WriteLine("//OnCardSignalEvent");
        }

        internal void OnNetworkServiceEvent(object sender, NetworkStatusEventArgs e)
        {
            NLog.Write("****Event: NetworkStatusEvent [HasService = " + e.HasService + "]****");
            latestNetworkStatusArgs = e;
            eventMap |= (int)EventFilter.NetworkStatus;
            this.hasService = e.HasService;
        }

        internal void OnConnectionStatusEvent(object sender, ConnectionStatusEventArgs e)
        {
            NLog.Write("****Event: ConnectionStatusEvent [State = " + e.State + "]****");
            latestConnectionStatusArgs = e;
            eventMap |= (int)EventFilter.ConnectionState;
            this.connState = e.State;
        }

        internal void OnConnectionStatisticsEvent(object sender, ConnectionStatisticsEventArgs e)
        {
            NLog.Write("****Event: ConnectionStatisticsEvent [Milliseconds = " + e.Milliseconds + "]****");
            // Only the bit is recorded here, as in OnFacilityLockEvent.
            eventMap |= (int)EventFilter.Connection;
        }

        internal void OnSIMLockStatusEvent(object sender, SIMLockStatusEventArgs e)
        {
            NLog.Write("****Event: SIMLockStatusEvent [Lock = " + e.Lock + "]****");
            latestSIMLockStatusArgs = e;
            eventMap |= (int)EventFilter.SIMLockStatus;
            this.lockType = e.Lock;
        }

        internal void OnFacilityLockEvent(object sender, FacilityLockEventArgs e)
        {
            NLog.Write("****Event: FacilityLockEvent [ErrorCode = " + e.ErrorCode + "]****");
            eventMap |= (int)EventFilter.FacilityLock;
        }
        internal void OnPLMNsIdentifiedEvent(object sender, PLMNsIdentifiedEventArgs e)
        {
            NLog.Write("****Event: PLMNsIdentifiedEvent [ErrorCode = " + e.ErrorCode + "]****");
            latestPlmnSelectionArgs = e;
            eventMap |= (int)EventFilter.PLMNList;
        }
        internal void OnPLMNSelectionModeEvent(object sender, PLMNSelectionModeEventArgs e)
        {
            // The cast to Errors makes the log show the enum name where one is defined.
            NLog.Write("****Event: PLMNSelectionModeEvent [ErrorCode = " + (Errors)e.ErrorCode + "]****");
            latestPlmnSelectionModeArgs = e;
            eventMap |= (int)EventFilter.PLMNMode;
        }
	   #endregion

	}
}
