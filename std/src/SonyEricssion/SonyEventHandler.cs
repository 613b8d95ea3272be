/*
 * Keeps process-wide static slots for Ericsson.MBM event delegates, plus an int flag and a shared
 * PLMNSelectionModeEventArgs, all starting as null or zero. Every slot is static, so all code in
 * the assembly reads and writes the same values. The class also follows the standard IDisposable
 * pattern.
 */
using System;
using Ericsson.MBM;

namespace SonyEricssion
{
    internal class SonyEventHandler : IDisposable
    {

        /// <summary>
        /// Each slot holds at most one delegate shared by the whole process and starts as null, so
        /// it must be checked before it is invoked.
        /// </summary>
        public static DeviceCommunicatingEventhandler pfnDeviceHandler = null;
        public static DeviceInsertedEventhandler pfnDeviceInsertedEventHandler = null;
        public static RadioEventhandler pfnRadioEventHandler = null;
        public static SignalStrengthEventhandler pfnSignalEventHandler = null;
        public static SIMLockStatusEventhandler pfnSimStatusEventHandler = null;
        public static SIMUnlockEventhandler pfnSimUnlockEventHandler = null;
        public static SIMUnlockRetryEventhandler pfnSIMUnlockRetryEventhandler = null;
        public static NetworkStatusEventhandler pfnNetworkStatusEventHandler = null;
        public static ConnectionStatusEventhandler pfnConnStatusEventHandler = null;
        public static ConnectionStatisticsEventhandler pfnConnStaticsEventHandler = null;
        public static FacilityLockEventhandler pfnFacilityLockEventhandler = null;
        public static PLMNSIdentifiedEventhandler pfnPLMNsIdentifiedEventhandler = null;
        public static PLMNSelectionModeEventhandler pfnPLMNSelectionModeEventhandler = null;
        public static GPSDeviceFoundEventhandler pfnGPSDeviceFoundEventhandler = null;
        public static GPSStatusEventhandler pfnGPSStatusEventhandler = null;
        public static GPSModeChangedEventhandler pfnGPSModeChangedEventhandler = null;
        public static SMSSentEventhandler pfnSMSSentEventhandler = null;
        public static SMSRecivedEventhandler pfnSMSRecivedEventhandler = null;
        public static SMSMemoryFullEventhandler pfnSMSMemoryFullEventhandler = null;
        public static SMSRecivedPDUEventhandler pfnSMSRecivedPDUEventhandler = null;

        public static int mbEventHandlerInitlized = 0;
        public static PLMNSelectionModeEventArgs pobjPLMNSelectionModeEventArgs = null;

        /// <summary>
        /// With a private constructor, only this class can create an instance; the static slots are
        /// used without one.
        /// </summary>
        private SonyEventHandler()
        {
        }

        private void ReleaseManagedResources()
        {
        }

        /// <summary>
        /// True means the call came from Dispose(), and only then does managed cleanup run.
        /// </summary>
        protected virtual void Dispose(bool t)
        {
            if (t)
            {
                ReleaseManagedResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // Tells the runtime not to run a finalizer for this object once it has been disposed
            // explicitly.
            GC.SuppressFinalize(this);
        }
    }
}
