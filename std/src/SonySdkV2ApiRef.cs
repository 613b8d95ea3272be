/*
 * Gathers the state for one connection to the MBM device API: the device interface, a default
 * profile, two int flags, and a delegate field for each kind of device event, such as radio,
 * signal, SIM, network, connection, GPS and SMS. The class declares no methods, so it only stores
 * these values for other code to fill in and read. Keeping the delegates in instance fields means
 * they remain reachable for as long as the instance does.
 */
using System;
using Ericsson.MBM;
using Ericsson.MBM.Constants;
using Ericsson.MBM.EnumConstants;
using Ericsson.MBM.Configuration;

public class SonySdkV2ApiRef
{
	private int mbAPIStackIntialized;

	/// <summary>
	/// Each handler delegate is held in a field so the garbage collector cannot reclaim it while
	/// this instance is alive.
	/// </summary>
	private Ericsson.MBM.DeviceCommunicatingEventhandler pfnDeviceHandler;

	private Ericsson.MBM.DeviceInsertedEventhandler pfnDeviceInsertedEventHandler;

	private Ericsson.MBM.RadioEventhandler pfnRadioEventHandler;

	private Ericsson.MBM.SignalStrengthEventhandler pfnSignalEventHandler;

	private Ericsson.MBM.SIMLockStatusEventhandler pfnSimStatusEventHandler;

	private Ericsson.MBM.SIMUnlockEventhandler pfnSimUnlockEventHandler;

	private Ericsson.MBM.SIMUnlockRetryEventhandler pfnSIMUnlockRetryEventhandler;

	private Ericsson.MBM.NetworkStatusEventhandler pfnNetworkStatusEventHandler;

	private Ericsson.MBM.ConnectionStatusEventhandler pfnConnStatusEventHandler;

	private Ericsson.MBM.ConnectionStatisticsEventhandler pfnConnStaticsEventHandler;

	private Ericsson.MBM.FacilityLockEventhandler pfnFacilityLockEventhandler;

	private Ericsson.MBM.PLMNSIdentifiedEventhandler pfnPLMNsIdentifiedEventhandler;

	private Ericsson.MBM.PLMNSelectionModeEventhandler pfnPLMNSelectionModeEventhandler;

	private Ericsson.MBM.GPSDeviceFoundEventhandler pfnGPSDeviceFoundEventhandler;

	private Ericsson.MBM.GPSStatusEventhandler pfnGPSStatusEventhandler;

	private Ericsson.MBM.GPSModeChangedEventhandler pfnGPSModeChangedEventhandler;

	private Ericsson.MBM.SMSRecivedEventhandler pfnSMSRecivedEventhandler;

	private Ericsson.MBM.SMSSentEventhandler pfnSMSSentEventhandler;

	private Ericsson.MBM.SMSMemoryFullEventhandler pfnSMSMemoryFullEventhandler;

	private Ericsson.MBM.SMSRecivedPDUEventhandler pfnSMSRecivedPDUEventhandler;

	private Ericsson.MBM.SMSRecivedDeliveryReportEventhandler pfneSMSRecivedDeliveryReportEventHandler;

	private int mbEventHandlerInitlized;

	/// <summary>
	/// This field is public, so callers reach the device interface directly, and it stays null
	/// until something assigns it.
	/// </summary>
	public Ericsson.MBM.IDevice mobjSonyAPIStack;

	/// <summary>
	/// The field is typed as System.ValueType, so any struct stored here is boxed and must be cast
	/// back to its real type before use.
	/// </summary>
	public System.ValueType mobjDefaultProfile;
}
