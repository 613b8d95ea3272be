/*
 * Declares one handler signature per notification, each taking the sender and the matching
 * EventArgs type. The sixteen delegates follow the primary EventType members in the same order,
 * from DeviceInsertedEvent to GPSModeChangedEvent.
 */
namespace F3507gAPI
{
    public delegate void DeviceInsertedEventhandler(object sender, DeviceInsertedEventArgs e);
    public delegate void DeviceCommunicatingEventhandler(object sender, DeviceCommunicatingEventArgs e);
    public delegate void RadioEventhandler(object sender, RadioEventArgs e);
    public delegate void SignalStrengthEventhandler(object sender, SignalStrengthEventArgs e);
    public delegate void SIMLockStatusEventhandler(object sender, SIMLockStatusEventArgs e);
    public delegate void SIMUnlockEventhandler(object sender, SIMUnlockEventArgs e);
    public delegate void SIMUnlockRetryEventhandler(object sender, SIMUnlockRetryEventArgs e);
    public delegate void NetworkStatusEventhandler(object sender, NetworkStatusEventArgs e);
    public delegate void ConnectionStatusEventhandler(object sender, ConnectionStatusEventArgs e);
    /// <summary>
    /// Handlers of this delegate get values that were fixed when the argument was built.
    /// </summary>
    public delegate void ConnectionStatisticsEventhandler(object sender, ConnectionStatisticsEventArgs e);
    public delegate void FacilityLockEventhandler(object sender, FacilityLockEventArgs e);
    /// <summary>
    /// The delegate is spelled PLMNSIdentified while its argument type is PLMNsIdentifiedEventArgs;
    /// callers must use each name exactly as written.
    /// </summary>
    public delegate void PLMNSIdentifiedEventhandler(object sender, PLMNsIdentifiedEventArgs e);
    public delegate void PLMNSelectionModeEventhandler(object sender, PLMNSelectionModeEventArgs e);
    public delegate void GPSDeviceFoundEventhandler(object sender, GPSDeviceFoundEventArgs e);
    public delegate void GPSStatusEventhandler(object sender, GPSStatusEventArgs e);
    public delegate void GPSModeChangedEventhandler(object sender, GPSModeChangedEventArgs e);
}
