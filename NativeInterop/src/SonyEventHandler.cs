/*
 * Keeps process-wide state for device events: one static delegate slot for each kind of
 * notification (device, radio, signal, SIM, network, connection, PLMN, GPS, SMS), an int
 * initialization flag and cached PLMN selection-mode arguments. Because every field is static, all
 * callers share the same handlers, and assigning a slot replaces the previous delegate. The
 * private constructor stops outside code from creating instances. The Dispose pair follows the
 * standard pattern, although the managed-resource cleanup it calls has an empty body.
 */
using F3507gAPI;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

internal class SonyEventHandler : IDisposable
{
	public static DeviceCommunicatingEventhandler pfnDeviceHandler;

	public static DeviceInsertedEventhandler pfnDeviceInsertedEventHandler;

	public static RadioEventhandler pfnRadioEventHandler;

	public static SignalStrengthEventhandler pfnSignalEventHandler;

	public static SIMLockStatusEventhandler pfnSimStatusEventHandler;

	public static SIMUnlockEventhandler pfnSimUnlockEventHandler;

	public static SIMUnlockRetryEventhandler pfnSIMUnlockRetryEventhandler;

	public static NetworkStatusEventhandler pfnNetworkStatusEventHandler;

	public static ConnectionStatusEventhandler pfnConnStatusEventHandler;

	public static ConnectionStatisticsEventhandler pfnConnStaticsEventHandler;

	public static FacilityLockEventhandler pfnFacilityLockEventhandler;

	public static PLMNSIdentifiedEventhandler pfnPLMNsIdentifiedEventhandler;

	public static PLMNSelectionModeEventhandler pfnPLMNSelectionModeEventhandler;

	public static GPSDeviceFoundEventhandler pfnGPSDeviceFoundEventhandler;

	public static GPSStatusEventhandler pfnGPSStatusEventhandler;

	public static GPSModeChangedEventhandler pfnGPSModeChangedEventhandler;

	public static SMSNotificationEventhandler pfnSMSNotificationEventhandler;

	public static int mbEventHandlerInitlized;

	public static PLMNSelectionModeEventArgs pobjPLMNSelectionModeEventArgs;

	/// <summary>
	/// Private, so code outside the class can't create an instance and reaches only the static
	/// fields.
	/// </summary>
	private SonyEventHandler()
	{
	}

	private void ReleaseManagedResources()
	{
	}

	/// <summary>
	/// The flag is marshaled as a one-byte value; when it is false, the method does nothing.
	/// </summary>
	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool t)
	{
		if (t)
		{
			this.ReleaseManagedResources();
		}
	}

	public void Dispose()
	{
		this.Dispose(true);
		// Tells the garbage collector to skip finalization of this object, since cleanup has
		// already run.
		GC.SuppressFinalize(this);
	}
}
