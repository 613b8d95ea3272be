/*
 * Captures a connection-status change from the wireless device as a fixed snapshot, reading the
 * state, the connection type (NDIS or RAS) and an integer error code once in the constructor and
 * exposing them through read-only properties. The error code is picked in priority order. A valid
 * session-management diagnostic wins first, mapped mostly one-to-one onto matching
 * ConnectionStatus_ codes. Failing that, any CME error other than CmeeUnknown gives Unknown.
 * Otherwise the connection reason decides, with a fallback that checks radio, network service and
 * active profile. Because nothing is re-read later, an instance keeps describing the moment it was
 * built even if the device changes afterwards.
 */
using System;
using Semc.MobileComputing.Pcsw;
using Semc.MobileComputing.Pcsw.Card;

namespace F3507gAPI
{
    public class ConnectionStatusEventArgs : EventArgs
    {
        private ConnectionState myState;
        private ConnectionType myConnectionType;
        private int myErrorCode;

        /// <summary>
        /// Internal, so only library code that already holds the device can build one; every field
        /// is filled here from myDevice before the instance is handed out.
        /// </summary>
        internal ConnectionStatusEventArgs(Core_EricssonWirelessDevice myDevice)
        {
            // The cast carries the card's raw state value across unchanged, so each
            // ConnectionState member lines up with the card's state of the same numeric value.
            myState = (ConnectionState)myDevice.CardCore.Connection.Status.State;
            // Only two types are possible here: if the NDIS flag is false the connection is
            // reported as RAS, with no separate "none" case.
            if (myDevice.CardCore.Connection.ConnectionTypeNdis)
                myConnectionType = ConnectionType.Ndis;
            else
                myConnectionType = ConnectionType.Ras;

            // A valid SM diagnostic takes precedence over everything else, so even a
            // user-requested disconnect is reported by its SM cause when a diagnostic is present.
            if (myDevice.CardCore.Connection.Diagnostic.IsValid)
            {
                switch (myDevice.CardCore.Connection.Diagnostic.SMCause)
                {
                    case SMCauses.SM_OPERATOR_DETERMINED_BARRLING:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_OPERATOR_DETERMINED_BARRLING;
                        break;
                    case SMCauses.SM_INSUFFICIENT_RESOURCES:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_INSUFFICIENT_RESOURCES;
                        break;
                    case SMCauses.SM_MISSING_OR_UNKNOWN_APN:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_MISSING_OR_UNKNOWN_APN;
                        break;
                    case SMCauses.SM_UNKNOWN_PDP_ADDRESS_OR_PDP_TYPE:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_UNKNOWN_PDP_ADDRESS_OR_PDP_TYPE;
                        break;
                    case SMCauses.SM_USER_AUTHENTICATION_FAILED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_USER_AUTHENTICATION_FAILED;
                        break;
                    case SMCauses.SM_ACTIVATION_REJECTED_BY_GGSN:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_ACTIVATION_REJECTED_BY_GGSN;
                        break;
                    case SMCauses.SM_ACTIVATION_REJECTED_UNSPECIFIED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_ACTIVATION_REJECTED_UNSPECIFIED;
                        break;
                    case SMCauses.SM_SERVICE_OPTION_NOT_SUPPORTED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_SERVICE_OPTION_NOT_SUPPORTED;
                        break;
                    case SMCauses.SM_SERVOCE_OPTION_NOT_SUBSCRIBED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_SERVOCE_OPTION_NOT_SUBSCRIBED;
                        break;
                    case SMCauses.SM_SERVICE_OPTION_TEMPORARY_OUT_OF_ORDER:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_SERVICE_OPTION_TEMPORARY_OUT_OF_ORDER;
                        break;
                    case SMCauses.SM_NSAPI_USED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_NSAPI_USED;
                        break;
                    // A regular deactivation is reported as Success, so subscribers see no error
                    // for it even though a valid diagnostic exists.
                    case SMCauses.SM_REGULAR_DEACTIVATION:
                        myErrorCode = (int)ErrorCodes.Success;
                        break;
                    case SMCauses.SM_QOS_NOT_ACCEPTED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_QOS_NOT_ACCEPTED;
                        break;
                    case SMCauses.SM_NETWORK_FAILURE:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_NETWORK_FAILURE;
                        break;
                    case SMCauses.SM_REACTIVATION_REQUESTED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_REACTIVATION_REQUESTED;
                        break;
                    case SMCauses.SM_FEATURE_NOT_SUPPORTED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_FEATURE_NOT_SUPPORTED;
                        break;
                    case SMCauses.SM_SEMANTIC_ERROR_IN_TFT_OPERATION:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_SEMANTIC_ERROR_IN_TFT_OPERATION;
                        break;
                    case SMCauses.SM_SYNTACTICAL_ERHOR_IN_TFT_OPERATION:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_SYNTACTICAL_ERHOR_IN_TFT_OPERATION;
                        break;
                    case SMCauses.SM_UNKNOWN_PDP_CONTEXT:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_UNKNOWN_PDP_CONTEXT;
                        break;
                    case SMCauses.SM_SEMANTIC_ERROR_IN_THE_PACKET_FILTER:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_SEMANTIC_ERROR_IN_THE_PACKET_FILTER;
                        break;
                    case SMCauses.SM_SYNTACTICAL_ERROR_IN_THE_PACKET_FILTER:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_SYNTACTICAL_ERROR_IN_THE_PACKET_FILTER;
                        break;
                    case SMCauses.SM_PDP_CONTEXT_WITHOUT_TDT_ACTIVATED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_PDP_CONTEXT_WITHOUT_TDT_ACTIVATED;
                        break;
                    case SMCauses.SM_MULTICAST_GROUP_MEMBERSHIP_TIME_OUT:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_MULTICAST_GROUP_MEMBERSHIP_TIME_OUT;
                        break;
                    case SMCauses.SM_REQUEST_REJECTED_BY_BCM:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_REQUEST_REJECTED_BY_BCM;
                        break;
                    case SMCauses.SM_REQUEST_REJECTED_UNSPECIFIED:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_REQUEST_REJECTED_UNSPECIFIED;
                        break;
                    case SMCauses.SM_MSISDN_DECODING_ERROR:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_MSISDN_DECODING_ERROR;
                        break;
                    case SMCauses.SM_IMEI_DECODING_ERROR:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_IMEI_DECODING_ERROR;
                        break;
                    case SMCauses.SM_IMEISV_DECODING_ERROR:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_IMEISV_DECODING_ERROR;
                        break;
                    case SMCauses.SM_LOST_PDP_CONTEXT:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_SM_LOST_PDP_CONTEXT;
                        break;
                    // Any SM cause not listed above collapses to Unknown, and the specific cause
                    // value is not kept anywhere in the event.
                    default:
                        myErrorCode = (int)ErrorCodes.Unknown;
                        break;
                }
            }
            else if (myDevice.CardCore.Connection.Diagnostic.CMEError != CmeeErrorCodes.CmeeUnknown)
            {
                // When there is no valid SM diagnostic but a CME error is set, the event carries
                // only Unknown; the actual CME code is not passed on.
                myErrorCode = (int)ErrorCodes.Unknown;
            }
            else
            {
                // Reached only when there is neither a valid SM diagnostic nor a CME error, so the
                // reason the card gives for the status change is the only remaining source.
                switch (myDevice.CardCore.Connection.Status.Reason)
                {
                    case ConnectionReason.UserRequest:
                        myErrorCode = (int)ErrorCodes.ConnectionStatus_UserRequest;
                        break;
                    case ConnectionReason.Unknown:
                        myErrorCode = (int)ErrorCodes.Unknown;
                        break;
                    default:
                        // For any other reason the code looks for a likely cause in a fixed order:
                        // radio, then network service, then active profile, and the first failing
                        // check wins. For example, with the radio off and no service the result is
                        // RadioOff, not NoNetwork. If all three pass, the result is Success even
                        // though no specific reason was reported.
                        if (!myDevice.CardCore.Hardware.Radio.IsOn)
                            myErrorCode = (int)ErrorCodes.ConnectionStatus_RadioOff;
                        else if (!myDevice.CardCore.Network.Service.HasService)
                            myErrorCode = (int)ErrorCodes.ConnectionStatus_NoNetwork;
                        else if (!myDevice.ConnectionProfileManager.HasActiveProfile)
                            myErrorCode = (int)ErrorCodes.ConnectionStatus_NoActiveProfile;
                        else
                            myErrorCode = (int)ErrorCodes.Success;
                        break;
                }
            }
        }

        /// <summary>
        /// Value read once at construction; it does not follow later state changes on the card.
        /// </summary>
        public ConnectionState State
        {
            get { return myState; }
        }

        public ConnectionType ConnectionType
        {
            get { return myConnectionType; }
        }

        /// <summary>
        /// Exposed as int rather than ErrorCodes, so callers compare it against values cast from
        /// ErrorCodes, such as (int)ErrorCodes.Success.
        /// </summary>
        public int ErrorCode
        {
            get { return myErrorCode; }
        }
    }
}
