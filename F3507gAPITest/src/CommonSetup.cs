/*
 * Opens the wireless device and wires it to the event subscriber, registering eleven handlers, one
 * per event type, and then starting notification for the same eleven types. Every callback is
 * registered before any StartNotify call, so each type has its handler bound before notification
 * for it begins.
 */
namespace F3507gAPI_Test
{
	internal static class CommonSetup
	{
		/// <summary>
		/// Callers pass an already constructed subscriber and device; Open is called first, before
		/// any registration or notification request.
		/// </summary>
		public static void Setup(EventSubscriber es, F3507gAPI.EricssonWirelessDevice ewd)
		{
			ewd.Open();
			//Register some events and set up some delegates to handle them
			ewd.RegisterCallback(F3507gAPI.EventType.DEVICE_INSERTED_EVENT, new F3507gAPI.DeviceInsertedEventhandler(es.OnCardInserted));
			ewd.RegisterCallback(F3507gAPI.EventType.DEVICE_COMMUNICATING, new F3507gAPI.DeviceCommunicatingEventhandler(es.OnCommunicating));
			ewd.RegisterCallback(F3507gAPI.EventType.RADIO_EVENT, new F3507gAPI.RadioEventhandler(es.OnCardRadioEvent));
			ewd.RegisterCallback(F3507gAPI.EventType.SIM_LOCK_STATUS_EVENT, new F3507gAPI.SIMLockStatusEventhandler(es.OnSIMLockStatusEvent));
			ewd.RegisterCallback(F3507gAPI.EventType.SIM_UNLOCK_EVENT, new F3507gAPI.SIMUnlockEventhandler(es.OnSIMUnlockEvent));
			ewd.RegisterCallback(F3507gAPI.EventType.NETWORK_STATUS_EVENT, new F3507gAPI.NetworkStatusEventhandler(es.OnNetworkServiceEvent));
			ewd.RegisterCallback(F3507gAPI.EventType.CONNECTION_STATUS_EVENT, new F3507gAPI.ConnectionStatusEventhandler(es.OnConnectionStatusEvent));
			ewd.RegisterCallback(F3507gAPI.EventType.CONNECTION_STATISTICS_EVENT, new F3507gAPI.ConnectionStatisticsEventhandler(es.OnConnectionStatisticsEvent));
			ewd.RegisterCallback(F3507gAPI.EventType.FACILITY_LOCK_EVENT, new F3507gAPI.FacilityLockEventhandler(es.OnFacilityLockEvent));
			ewd.RegisterCallback(F3507gAPI.EventType.PLMNS_IDENTIFIED_EVENT, new F3507gAPI.PLMNSIdentifiedEventhandler(es.OnPLMNsIdentifiedEvent));
			ewd.RegisterCallback(F3507gAPI.EventType.PLMN_SELECTION_MODE_EVENT, new F3507gAPI.PLMNSelectionModeEventhandler(es.OnPLMNSelectionModeEvent));
			// This list mirrors the registration list above entry for entry, so an event type
			// added here also needs its RegisterCallback line with the matching delegate type.
			ewd.StartNotify(F3507gAPI.EventType.DEVICE_INSERTED_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.DEVICE_COMMUNICATING);
			ewd.StartNotify(F3507gAPI.EventType.RADIO_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.SIM_LOCK_STATUS_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.SIM_UNLOCK_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.NETWORK_STATUS_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.CONNECTION_STATUS_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.CONNECTION_STATISTICS_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.FACILITY_LOCK_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.PLMNS_IDENTIFIED_EVENT);
			ewd.StartNotify(F3507gAPI.EventType.PLMN_SELECTION_MODE_EVENT);
		}
	}
}
