namespace F3507gAPI
{
    /// <summary>
    /// The notifications an application can register for and start (RegisterCallback, StartNotify).
    /// The upper-case names are the spelling of an earlier revision of the API.
    /// </summary>
    public enum EventType
    {
        DeviceInsertedEvent,
        DeviceCommunicatingEvent,
        RadioEvent,
        SignalStrengthEvent,
        SIMLockStatusEvent,
        SIMUnlockEvent,
        SIMUnlockRetryEvent,
        NetworkStatusEvent,
        ConnectionStatusEvent,
        ConnectionStatisticsEvent,
        FacilityLockEvent,
        PLMNsIdentifiedEvent,
        PLMNSelectionModeEvent,
        GPSDeviceFoundEvent,
        GPSStatusEvent,
        GPSModeChangedEvent,

        DEVICE_INSERTED_EVENT = DeviceInsertedEvent,
        DEVICE_COMMUNICATING = DeviceCommunicatingEvent,
        RADIO_EVENT = RadioEvent,
        SIM_LOCK_STATUS_EVENT = SIMLockStatusEvent,
        SIM_UNLOCK_EVENT = SIMUnlockEvent,
        NETWORK_STATUS_EVENT = NetworkStatusEvent,
        CONNECTION_STATUS_EVENT = ConnectionStatusEvent,
        CONNECTION_STATISTICS_EVENT = ConnectionStatisticsEvent,
        FACILITY_LOCK_EVENT = FacilityLockEvent,
        PLMNS_IDENTIFIED_EVENT = PLMNsIdentifiedEvent,
        PLMN_SELECTION_MODE_EVENT = PLMNSelectionModeEvent
    }
}
