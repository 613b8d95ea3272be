// Stand-in for the structs and classes of ACCOMWrapperLib, the COM interop of the connection-manager
// service that AccessConnections talks to. Only the fields AccessConnections uses are declared.
using System;

namespace ACCOMWrapperLib
{
    public struct ACMADAPTERINFO
    {
        public string szPnpID;
        public string szDescription;
        // 0 enabled, 1 disabled.
        public uint dwStatus;
        // In units of 100 bits per second.
        public uint dwSpeed;
    }

    public struct ACMVPNSETTINGS
    {
        public string m_szCustomDialer;
        public string m_szPhBkEntryName;
    }

    public struct ACMADPTSETTINGS
    {
        public ACM_ADPT_TYPE m_eAdptType;
        public string m_szPnpId;
        public string m_szAdptDescr;
        public uint m_dwAdptSpeed;
        public short m_bCfgTcpipSettings;
        public short m_bSetSecuritySettings;
        public short m_bDisableInetCxnSharing;
        public short m_bDisableFileSharing;
        public short m_bEnableFirewall;
        public short m_bStartAppsAutomatically;
        public short m_bEnableVpn;
        public ACMVPNSETTINGS m_VpnSettings;
        public short m_bSetDefPrinter;
        public string m_szDefPrinter;
        public short m_bSetHomePage;
        public string m_szHomePage;
        public short m_bSetBrowserPxySettings;
        public short m_bUseInetSettings;
    }

    public struct ACMLANSETTINGS
    {
        public short m_bDhcpEnabled;
        public short m_bDiscnntOnPrfSwitch;
        public short m_bEnableDot1xAuth;
        public Array m_vStaticIp;
    }

    public struct ACM_MAC_ADDR
    {
    }

    public struct ACMWLANSETTINGS
    {
        public string m_szSsid;
        public ACM_WL_NW_TYPE m_eNwType;
        public ACM_WL_AUTH_MODE m_eAuthMode;
        public ACM_WL_AUTH_ALG m_eAuthAlg;
        public ACM_WL_ENCRY_ALG m_eEncryAlg;
        public ACM_WL_KEY_TYPE m_eWepKeyType;
        public uint m_dwWepKeyIndex;
        public uint m_dwEncryWepKeyLen;
        public byte[] m_szEncryWepKey;
        public ACM_WL_KEY_TYPE m_ePskKeyType;
        public uint m_dwEncryPskKeyLen;
        public byte[] m_szEncryPskKey;
        public object m_vMandatoryBssid;
    }

    public struct ACMLOCATION
    {
        public string m_szLocationName;
        public string m_szActiveAdptPnpId;
        // Holds an ACMADPTSETTINGS[].
        public object m_vAdptSettings;
        public ACMLANSETTINGS m_acLANSettings;
        public ACMWLANSETTINGS m_acWlanSettings;
        public short m_bIsDefaultLocation;
        public short m_bIsMonitorModeProfile;
        public short m_bIsTempProfile;
        public short m_bSelectedForRoaming;
    }

    public struct ACMCWLANSETTINGS
    {
        public ACMADPTSETTINGS m_acmAdptSettings;
        public ACMLANSETTINGS m_acmLANSettings;
        public ACMWLANSETTINGS m_acmWLANSettings;
    }

    public struct ACMCLANSETTINGS
    {
        public ACMLANSETTINGS m_acmLANSettings;
    }

    public struct ACMWANSTATUS
    {
    }

    public struct ACM_REG_OP_DATA
    {
        public ACM_HKEY_ENUM hPredefinedKey;
        public string szKeyName;
        public string szValName;
        public uint dwVal;
        public string szValue;
        public ACM_REG_OP_ENUM eRegOp;
    }

    public struct ACMSOFTAPSETTINGS
    {
        public string m_szSsid;
        public string m_szWpaPskKey;
        public uint m_dwValidity;
        public uint m_dwAutoConnect;
        public uint m_dwShowTextMode;
    }

    public struct ACMSOFTAPPEERINFO
    {
        public string m_szComputerName;
        public string m_szMACAddress;
        public string m_szIPAddress;
    }

    public struct ACM_WAN_ADAPTER_INFORMATION
    {
        public uint dwServiceProvider;
    }

    public struct ACM_WL_AP_DATA
    {
        public string szSsid;
        public string szMacAddress;
        public ACM_MAC_ADDR szBssid;
        public uint dwSignalStrength;
        public uint dwChannelID;
        public ACM_WL_AP_PRIVACY eApPriv;
        public ACM_WL_AP_PRIVACY_TYPE eApPrivType;
        public ACM_WL_AP_CIPHER_TYPE eApCipherType;
        public ACM_WL_NW_MODE eNwMode;
        public ACM_WL_NW_TYPE eNwType;
    }

    public struct ACM_WL_CONNECTION_STATUS
    {
        public string szSsid;
        public string szMacAddress;
        public uint dwSignalStrength;
        // In units of 100 bits per second.
        public uint dwDataRate;
        public ACM_WL_ASSOC_STATUS eAssocStatus;
        public ACM_WL_NW_MODE eNwMode;
    }

    public class PPPOE_PHONEBOOK_ENTRY
    {
        public string sPhoneBookName;
        public string sISPName;
    }
}
