// Stand-in for the wireless module's card library (Semc.MobileComputing.Pcsw): the enums that the
// module API (F3507gAPI) and the SMS tool (F3507gAPISMS) use, under every name they use.
namespace Semc.MobileComputing.Pcsw.Card
{
    public enum LockType
    {
        None,
        NoSim,
        Ready,
        Pin,
        Puk,
        PinCustom,
        PukCustom,
        Sim_Puk,
        Phone_Lock_Pin,
        Network_Lock_Pin,
        Sim = Pin,
        Sim_Unblock_Puk = Puk,
        Sim_Lock_Pin = PinCustom
    }

    /// <summary>Function level of the radio (AT+CFUN): 0 off, 1 automatic, 4 flight, 5 GSM only, 6 WCDMA only.</summary>
    public enum FunctionLevelType
    {
        Off = 0,
        Auto = 1,
        Flight = 4,
        Gsm = 5,
        Wcdma = 6
    }

    public enum RATType
    {
        Gsm = 0,
        Wcdma = 2
    }

    public enum BearerType
    {
        Pdp
    }

    public enum MncLengthType
    {
        Unknown,
        Dd,
        Ddd
    }

    public enum ConnectionReason
    {
        None,
        UserRequest,
        Unknown
    }

    /// <summary>State of the data connection; the values run in the order a connection goes through.</summary>
    public enum ConnectionState
    {
        Invalid = 0,
        Disconnected = Invalid,
        Start,
        OpeningDevice,
        ConnectingDevice,
        Authenticating,
        EstablishingConnection,
        Connected,
        Disconnecting,
        Error,
        Unknown
    }

    public enum GPSMode
    {
        Disabled,
        AssistedMEAssist,
        AssistedMEBased,
        Standalone,
        MSBased
    }

    public enum ServiceType
    {
        None,
        Gsm,
        Wcdma
    }

    public enum RegistrationType
    {
        None,
        Home,
        Roaming
    }

    public enum LogLevels
    {
        Trace,
        Logic,
        Warning,
        Error
    }

    public enum SMCauses
    {
        SM_OPERATOR_DETERMINED_BARRLING = 8,
        SM_INSUFFICIENT_RESOURCES = 26,
        SM_MISSING_OR_UNKNOWN_APN = 27,
        SM_UNKNOWN_PDP_ADDRESS_OR_PDP_TYPE = 28,
        SM_USER_AUTHENTICATION_FAILED = 29,
        SM_ACTIVATION_REJECTED_BY_GGSN = 30,
        SM_ACTIVATION_REJECTED_UNSPECIFIED = 31,
        SM_SERVICE_OPTION_NOT_SUPPORTED = 32,
        SM_SERVOCE_OPTION_NOT_SUBSCRIBED = 33,
        SM_SERVICE_OPTION_TEMPORARY_OUT_OF_ORDER = 34,
        SM_NSAPI_USED = 35,
        SM_REGULAR_DEACTIVATION = 36,
        SM_QOS_NOT_ACCEPTED = 37,
        SM_NETWORK_FAILURE = 38,
        SM_REACTIVATION_REQUESTED = 39,
        SM_FEATURE_NOT_SUPPORTED = 40,
        SM_SEMANTIC_ERROR_IN_TFT_OPERATION = 41,
        SM_SYNTACTICAL_ERHOR_IN_TFT_OPERATION = 42,
        SM_UNKNOWN_PDP_CONTEXT = 43,
        SM_SEMANTIC_ERROR_IN_THE_PACKET_FILTER = 44,
        SM_SYNTACTICAL_ERROR_IN_THE_PACKET_FILTER = 45,
        SM_PDP_CONTEXT_WITHOUT_TDT_ACTIVATED = 46,
        SM_MULTICAST_GROUP_MEMBERSHIP_TIME_OUT = 47,
        SM_IMEI_DECODING_ERROR = 48,
        SM_IMEISV_DECODING_ERROR = 49,
        SM_MSISDN_DECODING_ERROR = 50,
        SM_REQUEST_REJECTED_BY_BCM = 56,
        SM_REQUEST_REJECTED_UNSPECIFIED = 95,
        SM_LOST_PDP_CONTEXT
    }
}

namespace Semc.MobileComputing.Pcsw.Card
{
    public enum CmeeErrorCodes
    {
        Aborted,
        ApplicationNotRespondingAborted,
        BandNotAllowed,
        Busy,
        CommandLineTooLong,
        ConnectionFailed,
        CorporatePinRequired,
        CorporatePukRequired,
        DeviceAlreadyExist,
        DialStringTooLong,
        GdfsError,
        GprsServicesNotAllowed,
        IllegalMe,
        IllegalMs,
        IncorrectPassword,
        InvalidCharactersInDialString,
        InvalidCharactersInTextString,
        InvalidMobileClass,
        InvalidParameter,
        InvalidParameterOrOutOfRange,
        InvalidValue,
        LengthError,
        LinkNotIntendedToBeTowardsApp,
        LinkOrConnectionNotAvailable,
        ListFull,
        LocationAreaNotAllowed,
        MemoryFull,
        NameServerUnreachable,
        NetworkNotAllowed,
        NetworkPinRequired,
        NetworkPukRequired,
        NetworkSubsetPinRequired,
        NetworkSubsetPukRequired,
        NetworkTimeout,
        NoConnectionToPhone,
        NoMoreLinksOrConnectionsAllowed,
        NoMoreMultiplexChannelsAvailable,
        NoNetworkService,
        NotFoundEmpty,
        OperationNotAllowed,
        OperationNotSupported,
        ParameterOutOfRange,
        PdpAuthenticationFailure,
        PhSimPinRequired,
        PhoneFailure,
        PhonebookNotReady,
        PhonebookNotSupported,
        PlmnNotAllowed,
        RASError,
        RequestedServiceOptionNotSubscribed,
        RoamingNotAllowedInThisLocationArea,
        SIMNotInserted,
        SIM_PUK2_Required,
        ServiceOptionNotSupported,
        ServiceOptionTemporaryOutOfOrder,
        SimAuthenticationFailure,
        SimBusy,
        SimFailure,
        SimFailure_PhFsimPukRequired,
        SimFileError,
        SimFixedDialingPinRequired,
        SimPinRequired,
        SimPukRequired,
        SimWrong,
        Sim_PIN2_Required,
        SpPinRequired,
        SpPukRequired,
        SupplementaryServiceFailure,
        SyntaxError,
        TextStringTooLong,
        UnknownError,
        UnspecifiedGprsError,
        CmeeUnknown = UnknownError
    }
}
