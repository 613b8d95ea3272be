/*
 * Wraps a NetworkStatus snapshot taken through the core's GetNetworkStatus at construction and
 * exposes its service flag, operator name and service type.
 */
using System;

namespace F3507gAPI
{
    /// <summary>Network service, as GetNetworkStatus reads it.</summary>
    public class NetworkStatusEventArgs : EventArgs
    {
        private NetworkStatus myStatus;

        internal NetworkStatusEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            // The error code GetNetworkStatus writes is dropped; the args carry only the status.
            int err = 0;
            myStatus = myDevice.GetNetworkStatus(ref err);
        }

        public bool HasService
        {
            get { return myStatus.hasService; }
        }

        public string OperatorName
        {
            get { return myStatus.OperatorName; }
        }

        public ServiceType Service
        {
            get { return myStatus.service; }
        }
    }
}
