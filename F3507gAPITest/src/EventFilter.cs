/*
 * Each primary member is a distinct power of two, so members can be combined into one mask with
 * bitwise OR and tested with AND.
 */
namespace F3507gAPI_Test
{
	public enum EventFilter
	{
		DeviceInsertedEvent =	1,
		DeviceCommunicatingEvent =	2,
		ConnectionStatusEvent =	4,
		ConnectionStatisticsEvent =	8,
		SIMLockStatusEvent =	16,
		SIMUnlockEvent =	32,
		SIMUnlockRetryEvent =	64,
		FacilityLockEvent =	128,
		RadioEvent =		256,
		SignalStrengthEvent =	512,
		NetworkStatusEvent =		1024,
		PLMNsIdentifiedEvent =	2048,
		PLMNSelectionModeEvent =	4096,

		/// <summary>
		/// These are aliases sharing the values above, so ToString on such a value may print either
		/// name.
		/// </summary>
		DeviceInsertion =	DeviceInsertedEvent,
		DeviceCommunication =	DeviceCommunicatingEvent,
		ConnectionState =	ConnectionStatusEvent,
		Connection =	ConnectionStatisticsEvent,
		SIMLockStatus =	SIMLockStatusEvent,
		SIMUnlock =	SIMUnlockEvent,
		FacilityLock =	FacilityLockEvent,
		RadioState =	RadioEvent,
		NetworkStatus =	NetworkStatusEvent,
		PLMNList =	PLMNsIdentifiedEvent,
		PLMNMode =	PLMNSelectionModeEvent
	}
}
