namespace F3507gAPI
{
    /// <summary>
    /// Error codes of the API methods. The numbers are those of the method documentation where it
    /// gives one (1001 no SIM, 1002 SIM blocked, 1003 not open, 1004 already opened, 1005 busy, 1007 radio off, 1008 operation in
    /// progress, 1009 no reply, 1010 invalid parameter, 1011 internal error, 1012 GPS mode not
    /// supported, 1013 not ready, 1101 no device); the others are grouped by area (12xx SIM,
    /// 15xx connection, 16xx radio, 18xx GPS).
    /// </summary>
    public enum Errors
    {
        SUCCESS = 0,
        NO_SIM = 1001,
        SIMLOCK_PUK_REQUIRED = 1002,
        DEVICE_NOT_OPEN = 1003,
        DEVICE_ALREADY_OPENED = 1004,
        DEVICE_BUSY = 1005,
        RADIO_OFF = 1007,
        IN_CONNECTED_STATE = 1008,
        DEVICE_COMMAND_FAILURE = 1009,
        WRONG_INPUT_PARAM = 1010,
        NOT_OK = 1011,
        GPS_AGPS_NOT_SUPPORTED = 1012,
        NOT_AVAILABLE_YET = 1013,
        NO_DEVICE = 1101,
        UNLOCK_NOT_NEEDED = 1201,
        WRONG_PIN_FORMAT = 1202,
        SIMLOCK_PIN_REQUIRED = 1203,
        SIMLOCK_ALREADY_ON = 1204,
        SIMLOCK_ALREADY_OFF = 1205,
        NO_SERVICE = 1301,
        NO_CONNECTIONPROFILE = 1401,
        INVALID_PROFILE = 1402,
        DUPLICATE_PROFILE_NAME = 1403,
        DIR_UNABLE_TO_CREATE = 1404,
        CANNOT_MODIFY_PRIMARY_PROFILE = 1405,
        CANNOT_DELETE_PRIMARY_PROFILE = 1406,
        NONEXISTING_PROFILE = 1407,
        PROFILE_LIST_NOT_INITIALIZED = 1408,
        CONNECT_NOT_ALLOWED = 1501,
        ALREADY_IN_CONNECTED_STATE = 1502,
        NOT_CONNECTED = 1503,
        RADIO_ALREADY_ON = 1601,
        RADIO_ALREADY_OFF = 1602,
        RADIO_MODE_ALREADY_SET = 1603,
        RADIO_BLOCKED_BY_W_DISABLE = 1604,
        GPS_NO_DEVICE = 1801,
        GPS_ALREADY_OFF = 1802,
        GPS_ALREADY_ON = 1803,
        GPS_CONTROL_ERROR = 1804,
        GPS_MODE_ALREADY_SET = 1805,
        GPS_FIX_INTERVAL_ALREADY_SET = 1806,
        SMS_TOOL_ALREADY_ACTIVE = 1901,

        Succ = SUCCESS
    }

    /// <summary>Error codes of the device wrapper itself (Open, Close and the not-open checks).</summary>
    public static class F3507gAPIErrors
    {
        public const int SUCCESS = 0;
        public const int DEVICE_NOT_OPEN = 1003;
        public const int DEVICE_ALREADY_OPENED = 1004;
        public const int DEVICE_BUSY = 1005;
        public const int INTERNAL_ERROR = 1011;
        public const int INTERNAL_ERROR_RESETTING = 1011;
        public const int NO_DEVICE = 1101;
    }
}
