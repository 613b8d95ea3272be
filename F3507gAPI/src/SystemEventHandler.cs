/*
 * Bridges card data objects to the API's public events in three steps: Start subscribes one
 * handler per card data object, RegisterCallback attaches user delegates to private events, and
 * StartNotify turns delivery on per EventType. Each handler builds fresh args from the core at
 * raise time, so listeners see the card's state when the handler runs. The set of enabled types is
 * a list used under a lock on itself. Stop detaches from the card but leaves the enabled set and
 * the delegates as they are.
 */
using System;
using System.Collections.Generic;
using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI
{
    /// <summary>
    /// Raises the API's events from the card: each card data object it subscribes to raises the
    /// matching event with args read from the core. An event is raised only after StartNotify for
    /// its type, and StartNotify reports the current value once (not for the result events: SIM
    /// unlock, facility lock and operator search).
    /// </summary>
    internal class SystemEventHandler
    {
        /// <summary>
        /// The core whose CardCore is subscribed to; it is also sent as the sender and handed to
        /// each args constructor.
        /// </summary>
        private Core_EricssonWirelessDevice myCore;
        /// <summary>
        /// EventTypes enabled by StartNotify; every read and write of this list is done under a
        /// lock on the list itself.
        /// </summary>
        private List<EventType> myNotified = new List<EventType>();
        /// <summary>
        /// One private event per API event; only RegisterCallback and DeregisterCallback change
        /// them, and the delegate type, not the EventType argument, picks the field.
        /// </summary>
        private event DeviceInsertedEventhandler myDeviceInserted;
        private event DeviceCommunicatingEventhandler myDeviceCommunicating;
        private event RadioEventhandler myRadio;
        private event SignalStrengthEventhandler mySignalStrength;
        private event SIMLockStatusEventhandler mySIMLockStatus;
        private event SIMUnlockEventhandler mySIMUnlock;
        private event SIMUnlockRetryEventhandler mySIMUnlockRetry;
        private event NetworkStatusEventhandler myNetworkStatus;
        private event ConnectionStatusEventhandler myConnectionStatus;
        private event ConnectionStatisticsEventhandler myConnectionStatistics;
        private event FacilityLockEventhandler myFacilityLock;
        private event PLMNSIdentifiedEventhandler myPLMNsIdentified;
        private event PLMNSelectionModeEventhandler myPLMNSelectionMode;
        private event GPSDeviceFoundEventhandler myGPSDeviceFound;
        private event GPSStatusEventhandler myGPSStatus;
        private event GPSModeChangedEventhandler myGPSModeChanged;

        /// <summary>
        /// Only stores the core; nothing is subscribed until Start.
        /// </summary>
        internal SystemEventHandler(Core_EricssonWirelessDevice core)
        {
            myCore = core;
        }

        /// <summary>
        /// Must run after the core's CardCore exists, since every data object is reached through
        /// it; the handlers raise nothing until StartNotify enables their type.
        /// </summary>
        internal void Start()
        {
            ICardCore card = myCore.CardCore;
            card.Startup.CardFound.Subscribe(OnDeviceInserted);
            card.Startup.Communicating.Subscribe(OnDeviceCommunicating);
            card.Hardware.Radio.Subscribe(OnRadio);
            card.Network.Signal.Subscribe(OnSignalStrength);
            // Hardware.Lock gets two handlers, one for lock status and one for retries, so a
            // single lock change can raise both events.
            card.Hardware.Lock.Subscribe(OnSIMLockStatus);
            // UnlockResult is a separate data object from Lock, so the unlock outcome is raised on
            // its own change.
            card.Hardware.UnlockResult.Subscribe(OnSIMUnlock);
            card.Hardware.Lock.Subscribe(OnSIMUnlockRetry);
            card.Network.Service.Subscribe(OnNetworkStatus);
            card.Connection.Status.Subscribe(OnConnectionStatus);
            card.Connection.Statistics.Subscribe(OnConnectionStatistics);
            card.Hardware.FacilityLockData.Subscribe(OnFacilityLock);
            card.Network.PLMN.Subscribe(OnPLMNsIdentified);
            card.Network.PLMNSelection.Subscribe(OnPLMNSelectionMode);
            card.GPS.GPSDeviceFound.Subscribe(OnGPSDeviceFound);
            card.GPS.GPSReceiverStatus.Subscribe(OnGPSStatus);
            card.GPS.GPSControl.Subscribe(OnGPSModeChanged);
        }

        /// <summary>
        /// Mirrors Start handler by handler; myNotified and the delegates are kept, so after a
        /// later Start the same events flow again.
        /// </summary>
        internal void Stop()
        {
            ICardCore card = myCore.CardCore;
            card.Startup.CardFound.Unsubscribe(OnDeviceInserted);
            card.Startup.Communicating.Unsubscribe(OnDeviceCommunicating);
            card.Hardware.Radio.Unsubscribe(OnRadio);
            card.Network.Signal.Unsubscribe(OnSignalStrength);
            card.Hardware.Lock.Unsubscribe(OnSIMLockStatus);
            card.Hardware.UnlockResult.Unsubscribe(OnSIMUnlock);
            card.Hardware.Lock.Unsubscribe(OnSIMUnlockRetry);
            card.Network.Service.Unsubscribe(OnNetworkStatus);
            card.Connection.Status.Unsubscribe(OnConnectionStatus);
            card.Connection.Statistics.Unsubscribe(OnConnectionStatistics);
            card.Hardware.FacilityLockData.Unsubscribe(OnFacilityLock);
            card.Network.PLMN.Unsubscribe(OnPLMNsIdentified);
            card.Network.PLMNSelection.Unsubscribe(OnPLMNSelectionMode);
            card.GPS.GPSDeviceFound.Unsubscribe(OnGPSDeviceFound);
            card.GPS.GPSReceiverStatus.Unsubscribe(OnGPSStatus);
            card.GPS.GPSControl.Unsubscribe(OnGPSModeChanged);
        }

        /// <summary>
        /// Enables the type, then raises it at once so a new listener gets the current value; the
        /// handlers ignore the null sender and args they are given here.
        /// </summary>
        internal void StartNotify(EventType e)
        {
            lock (myNotified)
            {
                // The Contains check keeps the list free of duplicates, so a single StopNotify is
                // enough to disable the type.
                if (!myNotified.Contains(e))
                    myNotified.Add(e);
            }
            // The switch runs outside the lock; each handler checks Notifying again, so a
            // StopNotify in between suppresses the raise.
            switch (e)
            {
                case EventType.DeviceInsertedEvent: OnDeviceInserted(null, null); break;
                case EventType.DeviceCommunicatingEvent: OnDeviceCommunicating(null, null); break;
                case EventType.RadioEvent: OnRadio(null, null); break;
                case EventType.SignalStrengthEvent: OnSignalStrength(null, null); break;
                case EventType.SIMLockStatusEvent: OnSIMLockStatus(null, null); break;
                case EventType.SIMUnlockRetryEvent: OnSIMUnlockRetry(null, null); break;
                case EventType.NetworkStatusEvent: OnNetworkStatus(null, null); break;
                case EventType.ConnectionStatusEvent: OnConnectionStatus(null, null); break;
                case EventType.ConnectionStatisticsEvent: OnConnectionStatistics(null, null); break;
                case EventType.PLMNSelectionModeEvent: OnPLMNSelectionMode(null, null); break;
                case EventType.GPSDeviceFoundEvent: OnGPSDeviceFound(null, null); break;
                case EventType.GPSStatusEvent: OnGPSStatus(null, null); break;
                case EventType.GPSModeChangedEvent: OnGPSModeChanged(null, null); break;
                // SIMUnlockEvent, FacilityLockEvent and PLMNsIdentifiedEvent land here: they are
                // enabled but not raised now, and fire only when the card reports a result.
                default: break;
            }
        }

        /// <summary>
        /// Removing a type that isn't enabled does nothing; the delegates stay registered, so a
        /// later StartNotify resumes delivery to them.
        /// </summary>
        internal void StopNotify(EventType e)
        {
            lock (myNotified)
                myNotified.Remove(e);
        }

        /// <summary>
        /// Checked in every handler on each raise, under the same lock as StartNotify and
        /// StopNotify.
        /// </summary>
        private bool Notifying(EventType e)
        {
            lock (myNotified)
                return myNotified.Contains(e);
        }

        /// <summary>
        /// Pattern for every handler: the delegate is copied to a local so a concurrent
        /// deregistration can't leave it null between the test and the call; the event is raised
        /// only when its type is enabled and someone listens; the args are built only then, so
        /// disabled events cause no card reads.
        /// </summary>
        internal void OnDeviceInserted(object sender, EventArgs e)
        {
            DeviceInsertedEventhandler handler = myDeviceInserted;
            if (Notifying(EventType.DeviceInsertedEvent) && (handler != null))
                handler(myCore, new DeviceInsertedEventArgs(myCore));
        }

        internal void OnDeviceCommunicating(object sender, EventArgs e)
        {
            DeviceCommunicatingEventhandler handler = myDeviceCommunicating;
            if (Notifying(EventType.DeviceCommunicatingEvent) && (handler != null))
                handler(myCore, new DeviceCommunicatingEventArgs(myCore));
        }

        internal void OnRadio(object sender, EventArgs e)
        {
            RadioEventhandler handler = myRadio;
            if (Notifying(EventType.RadioEvent) && (handler != null))
                handler(myCore, new RadioEventArgs(myCore));
        }

        internal void OnSignalStrength(object sender, EventArgs e)
        {
            SignalStrengthEventhandler handler = mySignalStrength;
            if (Notifying(EventType.SignalStrengthEvent) && (handler != null))
                handler(myCore, new SignalStrengthEventArgs(myCore));
        }

        /// <summary>
        /// Shares the Hardware.Lock source with OnSIMUnlockRetry; each is gated by its own
        /// EventType, so a listener can enable one without the other.
        /// </summary>
        internal void OnSIMLockStatus(object sender, EventArgs e)
        {
            SIMLockStatusEventhandler handler = mySIMLockStatus;
            if (Notifying(EventType.SIMLockStatusEvent) && (handler != null))
                handler(myCore, new SIMLockStatusEventArgs(myCore));
        }

        /// <summary>
        /// Not raised by StartNotify; it fires only when UnlockResult changes after a PIN or PUK is
        /// sent.
        /// </summary>
        internal void OnSIMUnlock(object sender, EventArgs e)
        {
            SIMUnlockEventhandler handler = mySIMUnlock;
            if (Notifying(EventType.SIMUnlockEvent) && (handler != null))
                handler(myCore, new SIMUnlockEventArgs(myCore));
        }

        internal void OnSIMUnlockRetry(object sender, EventArgs e)
        {
            SIMUnlockRetryEventhandler handler = mySIMUnlockRetry;
            if (Notifying(EventType.SIMUnlockRetryEvent) && (handler != null))
                handler(myCore, new SIMUnlockRetryEventArgs(myCore));
        }

        /// <summary>
        /// Building NetworkStatusEventArgs calls the core's GetNetworkStatus, so each raise also
        /// queries the core.
        /// </summary>
        internal void OnNetworkStatus(object sender, EventArgs e)
        {
            NetworkStatusEventhandler handler = myNetworkStatus;
            if (Notifying(EventType.NetworkStatusEvent) && (handler != null))
                handler(myCore, new NetworkStatusEventArgs(myCore));
        }

        internal void OnConnectionStatus(object sender, EventArgs e)
        {
            ConnectionStatusEventhandler handler = myConnectionStatus;
            if (Notifying(EventType.ConnectionStatusEvent) && (handler != null))
                handler(myCore, new ConnectionStatusEventArgs(myCore));
        }

        internal void OnConnectionStatistics(object sender, EventArgs e)
        {
            ConnectionStatisticsEventhandler handler = myConnectionStatistics;
            if (Notifying(EventType.ConnectionStatisticsEvent) && (handler != null))
                handler(myCore, new ConnectionStatisticsEventArgs(myCore));
        }

        /// <summary>
        /// A result event: StartNotify does not raise it, so it fires only on a change of
        /// FacilityLockData.
        /// </summary>
        internal void OnFacilityLock(object sender, EventArgs e)
        {
            FacilityLockEventhandler handler = myFacilityLock;
            if (Notifying(EventType.FacilityLockEvent) && (handler != null))
                handler(myCore, new FacilityLockEventArgs(myCore));
        }

        /// <summary>
        /// Fires on each change of the card's PLMN object; an empty list reaches listeners with
        /// NO_SERVICE set by the args.
        /// </summary>
        internal void OnPLMNsIdentified(object sender, EventArgs e)
        {
            PLMNSIdentifiedEventhandler handler = myPLMNsIdentified;
            if (Notifying(EventType.PLMNsIdentifiedEvent) && (handler != null))
                handler(myCore, new PLMNsIdentifiedEventArgs(myCore));
        }

        /// <summary>
        /// Also raised once by StartNotify, reporting the current mode with an error code taken
        /// from the card's last Success flag.
        /// </summary>
        internal void OnPLMNSelectionMode(object sender, EventArgs e)
        {
            PLMNSelectionModeEventhandler handler = myPLMNSelectionMode;
            if (Notifying(EventType.PLMNSelectionModeEvent) && (handler != null))
                handler(myCore, new PLMNSelectionModeEventArgs(myCore));
        }

        internal void OnGPSDeviceFound(object sender, EventArgs e)
        {
            GPSDeviceFoundEventhandler handler = myGPSDeviceFound;
            if (Notifying(EventType.GPSDeviceFoundEvent) && (handler != null))
                handler(myCore, new GPSDeviceFoundEventArgs(myCore));
        }

        internal void OnGPSStatus(object sender, EventArgs e)
        {
            GPSStatusEventhandler handler = myGPSStatus;
            if (Notifying(EventType.GPSStatusEvent) && (handler != null))
                handler(myCore, new GPSStatusEventArgs(myCore));
        }

        internal void OnGPSModeChanged(object sender, EventArgs e)
        {
            GPSModeChangedEventhandler handler = myGPSModeChanged;
            if (Notifying(EventType.GPSModeChangedEvent) && (handler != null))
                handler(myCore, new GPSModeChangedEventArgs(myCore));
        }

        /// <summary>
        /// The EventType argument is not used; the overload chosen by the delegate type decides the
        /// event. Registering does not enable delivery, and if StartNotify ran before this, its
        /// immediate current-value raise found no listener and is not repeated. Adding the same
        /// delegate twice makes it run twice per raise.
        /// </summary>
        internal void RegisterCallback(EventType e, DeviceInsertedEventhandler handler)
        {
            myDeviceInserted += handler;
        }

        internal void RegisterCallback(EventType e, DeviceCommunicatingEventhandler handler)
        {
            myDeviceCommunicating += handler;
        }

        internal void RegisterCallback(EventType e, RadioEventhandler handler)
        {
            myRadio += handler;
        }

        internal void RegisterCallback(EventType e, SignalStrengthEventhandler handler)
        {
            mySignalStrength += handler;
        }

        internal void RegisterCallback(EventType e, SIMLockStatusEventhandler handler)
        {
            mySIMLockStatus += handler;
        }

        internal void RegisterCallback(EventType e, SIMUnlockEventhandler handler)
        {
            mySIMUnlock += handler;
        }

        internal void RegisterCallback(EventType e, SIMUnlockRetryEventhandler handler)
        {
            mySIMUnlockRetry += handler;
        }

        internal void RegisterCallback(EventType e, NetworkStatusEventhandler handler)
        {
            myNetworkStatus += handler;
        }

        internal void RegisterCallback(EventType e, ConnectionStatusEventhandler handler)
        {
            myConnectionStatus += handler;
        }

        internal void RegisterCallback(EventType e, ConnectionStatisticsEventhandler handler)
        {
            myConnectionStatistics += handler;
        }

        internal void RegisterCallback(EventType e, FacilityLockEventhandler handler)
        {
            myFacilityLock += handler;
        }

        /// <summary>
        /// Feeds myPLMNsIdentified, which is raised only when the operator search result arrives.
        /// </summary>
        internal void RegisterCallback(EventType e, PLMNSIdentifiedEventhandler handler)
        {
            myPLMNsIdentified += handler;
        }

        internal void RegisterCallback(EventType e, PLMNSelectionModeEventhandler handler)
        {
            myPLMNSelectionMode += handler;
        }

        internal void RegisterCallback(EventType e, GPSDeviceFoundEventhandler handler)
        {
            myGPSDeviceFound += handler;
        }

        internal void RegisterCallback(EventType e, GPSStatusEventhandler handler)
        {
            myGPSStatus += handler;
        }

        internal void RegisterCallback(EventType e, GPSModeChangedEventhandler handler)
        {
            myGPSModeChanged += handler;
        }

        /// <summary>
        /// Removes one occurrence of the delegate; removing one that isn't registered does nothing.
        /// The type stays enabled in myNotified.
        /// </summary>
        internal void DeregisterCallback(EventType e, DeviceInsertedEventhandler handler)
        {
            myDeviceInserted -= handler;
        }

        internal void DeregisterCallback(EventType e, DeviceCommunicatingEventhandler handler)
        {
            myDeviceCommunicating -= handler;
        }

        internal void DeregisterCallback(EventType e, RadioEventhandler handler)
        {
            myRadio -= handler;
        }

        internal void DeregisterCallback(EventType e, SignalStrengthEventhandler handler)
        {
            mySignalStrength -= handler;
        }

        internal void DeregisterCallback(EventType e, SIMLockStatusEventhandler handler)
        {
            mySIMLockStatus -= handler;
        }

        internal void DeregisterCallback(EventType e, SIMUnlockEventhandler handler)
        {
            mySIMUnlock -= handler;
        }

        internal void DeregisterCallback(EventType e, SIMUnlockRetryEventhandler handler)
        {
            mySIMUnlockRetry -= handler;
        }

        internal void DeregisterCallback(EventType e, NetworkStatusEventhandler handler)
        {
            myNetworkStatus -= handler;
        }

        internal void DeregisterCallback(EventType e, ConnectionStatusEventhandler handler)
        {
            myConnectionStatus -= handler;
        }

        internal void DeregisterCallback(EventType e, ConnectionStatisticsEventhandler handler)
        {
            myConnectionStatistics -= handler;
        }

        internal void DeregisterCallback(EventType e, FacilityLockEventhandler handler)
        {
            myFacilityLock -= handler;
        }

        internal void DeregisterCallback(EventType e, PLMNSIdentifiedEventhandler handler)
        {
            myPLMNsIdentified -= handler;
        }

        internal void DeregisterCallback(EventType e, PLMNSelectionModeEventhandler handler)
        {
            myPLMNSelectionMode -= handler;
        }

        internal void DeregisterCallback(EventType e, GPSDeviceFoundEventhandler handler)
        {
            myGPSDeviceFound -= handler;
        }

        internal void DeregisterCallback(EventType e, GPSStatusEventhandler handler)
        {
            myGPSStatus -= handler;
        }

        internal void DeregisterCallback(EventType e, GPSModeChangedEventhandler handler)
        {
            myGPSModeChanged -= handler;
        }
    }
}
