/*
 * Lists the causes carried by connection status events. The values run from 0 upward with no gaps,
 * so each member's number is its position: Success is 0, Unknown 1, ConnectionStatus_UserRequest
 * 2.
 */
namespace F3507gAPI
{
    /// <summary>
    /// Error codes carried by the event arguments. The ConnectionStatus_SM_ members follow the
    /// card's network session management causes one to one.
    /// </summary>
    public enum ErrorCodes
    {
        Success = 0,
        Unknown,
        ConnectionStatus_UserRequest,
        ConnectionStatus_RadioOff,
        ConnectionStatus_NoNetwork,
        ConnectionStatus_NoActiveProfile,
        /// <summary>
        /// From here on, the members are sorted by name. They start at 6 and end with
        /// ConnectionStatus_SM_USER_AUTHENTICATION_FAILED at 33, so inserting a member shifts every
        /// later number.
        /// </summary>
        ConnectionStatus_SM_ACTIVATION_REJECTED_BY_GGSN,
        ConnectionStatus_SM_ACTIVATION_REJECTED_UNSPECIFIED,
        ConnectionStatus_SM_FEATURE_NOT_SUPPORTED,
        ConnectionStatus_SM_IMEISV_DECODING_ERROR,
        ConnectionStatus_SM_IMEI_DECODING_ERROR,
        ConnectionStatus_SM_INSUFFICIENT_RESOURCES,
        ConnectionStatus_SM_LOST_PDP_CONTEXT,
        ConnectionStatus_SM_MISSING_OR_UNKNOWN_APN,
        ConnectionStatus_SM_MSISDN_DECODING_ERROR,
        ConnectionStatus_SM_MULTICAST_GROUP_MEMBERSHIP_TIME_OUT,
        ConnectionStatus_SM_NETWORK_FAILURE,
        ConnectionStatus_SM_NSAPI_USED,
        ConnectionStatus_SM_OPERATOR_DETERMINED_BARRLING,
        ConnectionStatus_SM_PDP_CONTEXT_WITHOUT_TDT_ACTIVATED,
        ConnectionStatus_SM_QOS_NOT_ACCEPTED,
        ConnectionStatus_SM_REACTIVATION_REQUESTED,
        ConnectionStatus_SM_REQUEST_REJECTED_BY_BCM,
        ConnectionStatus_SM_REQUEST_REJECTED_UNSPECIFIED,
        ConnectionStatus_SM_SEMANTIC_ERROR_IN_TFT_OPERATION,
        ConnectionStatus_SM_SEMANTIC_ERROR_IN_THE_PACKET_FILTER,
        ConnectionStatus_SM_SERVICE_OPTION_NOT_SUPPORTED,
        ConnectionStatus_SM_SERVICE_OPTION_TEMPORARY_OUT_OF_ORDER,
        ConnectionStatus_SM_SERVOCE_OPTION_NOT_SUBSCRIBED,
        ConnectionStatus_SM_SYNTACTICAL_ERHOR_IN_TFT_OPERATION,
        ConnectionStatus_SM_SYNTACTICAL_ERROR_IN_THE_PACKET_FILTER,
        ConnectionStatus_SM_UNKNOWN_PDP_ADDRESS_OR_PDP_TYPE,
        ConnectionStatus_SM_UNKNOWN_PDP_CONTEXT,
        ConnectionStatus_SM_USER_AUTHENTICATION_FAILED
    }
}
