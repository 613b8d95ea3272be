// Stand-in for the enums of ACCOMWrapperLib, the COM interop of the connection-manager service that
// AccessConnections talks to. Only the members AccessConnections uses are declared. The files spell some
// members in several ways; spellings of one meaning share one value.
namespace ACCOMWrapperLib
{
    public enum ACM_ADPT_TYPE
    {
        ACM_ADPT_ANY = 0,

        ACM_ADPT_IEEE8023 = 1,
        ACM_AT_ETHERNET = 1,
        ACM_ADPT_TYPE_ETHERNET = 1,
        AdptType_Ethernet = 1,

        ACM_ADPT_WLAN = 2,
        ACM_AT_WIRELESS = 2,
        ACM_ADPT_TYPE_WIRELESS_LAN = 2,
        eACM_ADPT_WLAN = 2,

        ACM_ADPT_DIALUP = 3,
        ACM_AT_DIALUP = 3,
        ACM_ADPT_TYPE_MODEM = 3,

        ACM_AT_WWAN = 4,
        ACM_ADPT_TYPE_WIRELESS_WAN = 4,
        ACM_ADPT_TYPE_WAN_WWAN = 4,
        ACM_ADPT_TYPE_WAN = 4,
        eACM_ADPT_WWAN = 4,

        ACM_AT_DSL = 5,
        ACM_ADPT_TYPE_XDSL = 5,
        ACM_ADPT_TYPE_WAN_PPPOE = 5,

        ACM_ADPT_WIMAX = 6,
        ACM_AT_WIMAX = 6,

        ACM_AT_WIMAXSDK = 7,
        ACM_AT_ATM = 8,
        ACM_AT_CABLE = 9
    }

    public enum ACM_WL_RADIO_STATE
    {
        ACM_WRS_ON = 1,
        eACM_WL_RADIO_ON = 1
    }

    public enum ACMSOFTAPCONNSTATUS
    {
        eACM_SOFTAPCONN_CONNECTED = 1
    }

    public enum ACM_REG_OP_ENUM
    {
        ACM_REG_OP_WRITE_DWORD = 0,
        ACM_REG_OP_WRITE_STRING = 1,
        ACM_REG_OP_DELETE = 2,
        ACM_REG_OP_CREATE_KEY = 3,
        ACM_REG_OP_DELETE_KEY = 4
    }

    public enum ACM_HKEY_ENUM
    {
        ACM_HKEY_LOCAL_MACHINE = 0
    }

    public enum eMWANAdptSupportType
    {
        ACWAN_ADPT_INVALID = 0,
        ACWAN_ADPT_GSM = 1,
        ACWAN_ADPT_CDMA = 2,
        ACWAN_ADPT_GSM_VENTANA = 3,
        ACWAN_ADPT_CDMA_VENTANA = 4
    }

    public enum eMWANAdptType
    {
        ACWAN_ADPT_VALUE_UNKNOWN = 0,
        ACWAN_ADPT_UMTS = 1,
        ACWAN_ADPT_HSDPA = 2,
        ACWAN_ADPT_HSDPA_HSUPA = 3,
        ACWAN_ADPT_CDMA_EVDO_BC0 = 4,
        ACWAN_ADPT_CDMA_EVDO_BC1_2 = 5
    }

    public enum ACM_WAN_CONNECTION_MODE
    {
        ACM_WAN_CONNECTION_MODE_NONE = 0,
        ACM_WAN_CONNECTION_MODE_GSM_ACTIVE = 1,
        ACM_WAN_CONNECTION_MODE_CDMA_ACTIVE = 2
    }

    public enum ACM_WAN_SIM_REQ_OPERATION
    {
        ACM_WAN_SIM_OP_UNKNOWN = 0
    }

    public enum eOwnWanGetDataType
    {
        ACWAN_OPERATION_GET_CARRIER_INFO_SP_URL = 0
    }

    public enum eMOptionFlag
    {
    }

    public enum ACM_WL_NW_MODE
    {
        ACM_WNM_UNKNOWN = 0,
        ACM_WNM_11a = 1,
        ACM_WNM_11b = 2,
        ACM_WNM_11g = 3,
        ACM_WNM_A_COMPATIBLE = 4,
        ACM_WNM_11n = 5
    }

    public enum ACM_WL_NW_TYPE
    {
        ACM_WNT_ADHOC = 1
    }

    public enum ACM_WL_KEY_TYPE
    {
        ACM_WKT_NONE = 0,
        ACM_WKT_ASCII64 = 1,
        ACM_WKT_HEX64 = 2,
        ACM_WKT_ASCII104 = 3,
        ACM_WKT_HEX104 = 4
    }

    public enum ACM_WL_AP_PRIVACY
    {
        ACM_WAP_PRIVACY_FALSE = 0,
        ACM_WAP_PRIVACY_TRUE = 1,
        ACM_WAP_PRIVACY_AUTO = 2
    }

    public enum ACM_WL_AP_PRIVACY_TYPE
    {
        ACM_WAPLIAP_PRIVACY_WEP = 1,
        ACM_WAPLIAP_PRIVACY_WPA_PSK = 2,
        ACM_WAPLIAP_PRIVACY_WPA2_PSK = 3
    }

    public enum ACM_WL_AP_CIPHER_TYPE
    {
        ACM_WAPLIAP_CIPHER_TYPE_AUTO = 0,
        ACM_WAPLIAP_CIPHER_TYPE_WEP64 = 1,
        ACM_WAPLIAP_CIPHER_TYPE_WEP128 = 2,
        ACM_WAPLIAP_CIPHER_TYPE_TKIP = 3,
        ACM_WAPLIAP_CIPHER_TYPE_AES128 = 4
    }

    public enum ACM_WL_ENCRY_ALG
    {
        ACM_WEA_DISABLED = 0,
        ACM_WEA_NONE = 1,
        ACM_WEA_WEP = 2,
        ACM_WEA_WEP104 = 3,
        ACM_WEA_TKIP = 4,
        ACM_WEA_AES128 = 5,
        ACM_WEA_CKIP = 6,
        ACM_WEA_CKIP128 = 7
    }

    public enum ACM_WL_AUTH_MODE
    {
        ACM_AM_OPEN = 0,
        ACM_AM_SHARED = 1,
        ACM_AM_WPA = 2,
        ACM_AM_WPA_PSK = 3,
        ACM_AM_WPA2 = 4,
        ACM_AM_WPA2_PSK = 5
    }

    public enum ACM_WL_AUTH_ALG
    {
        ACM_WAA_OPEN_SYSTEM_AUTHENTICATION = 0,
        ACM_WAA_LEAP = 1,
        ACM_WAA_PEAP = 2,
        ACM_WAA_EAP_TLS = 3,
        ACM_WAA_EAP_TTLS = 4,
        ACM_WAA_EAP_FAST = 5
    }

    public enum ACM_WL_ASSOC_STATUS
    {
        ACM_WLCS_ASSOCIATED = 1
    }
}
