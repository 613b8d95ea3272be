// Stand-in for the connection-manager service behind ACCOMWrapperLib (used by AccessConnections):
// the state that service keeps, held in memory. Every ProfileManagerClass talks to the one service,
// as every COM client of the real service does.
using System;
using System.Collections.Generic;

namespace ACCOMWrapperLib
{
    internal class Adapter
    {
        public string PnpId;
        public string Description;
        public ACM_ADPT_TYPE Type;
        // 0 enabled, 1 disabled.
        public uint Status;
        // In units of 100 bits per second.
        public uint Speed;
        public bool IsPcmcia;
        // A cable (or line) is plugged in.
        public bool MediaConnected;
        // The address the adapter gets while one of its locations is connected.
        public string IpAddress;
        public ACM_WL_RADIO_STATE Radio = ACM_WL_RADIO_STATE.ACM_WRS_ON;
        public Dictionary<int, uint> Characteristics = new Dictionary<int, uint>();

        // Mobile broadband adapters only.
        public eMWANAdptSupportType WanSupportType;
        public eMWANAdptType WanType;
        public bool WanActivated;
        public uint ServiceProvider;
        public uint SimMcc;
        public uint SimMnc;
        public bool SimPinEnabled;
        public uint SimAttemptsLeft;
    }

    internal class PhoneBookEntry
    {
        public string Name;
        public string IspName;
        public bool SaveCredentials;
        public string UserName;
        public string Password;
        public bool SavePassword;
    }

    internal class SoftAPPeer
    {
        public string ComputerName;
        public string MacAddress;
        public string IpAddress;
    }

    internal class ServiceState
    {
        public static readonly ServiceState Instance = new ServiceState();

        public readonly List<Adapter> Adapters = new List<Adapter>();
        // Locations in the order they were added, by name.
        public readonly List<ACMLOCATION> Locations = new List<ACMLOCATION>();
        public readonly HashSet<string> ConnectedLocations = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        public string LastActiveLocation = "";
        // The PPPoE phone-book entry each PPPoE location dials.
        public readonly Dictionary<string, string> PppoeEntryOfLocation = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public readonly List<PhoneBookEntry> PhoneBook = new List<PhoneBookEntry>();
        // The address a phone-book entry (PPPoE or VPN) gets while it is dialled.
        public const string DialUpIpAddress = "10.0.9.20";

        // The access points in reach of the wireless adapters, and the key of each secured network by SSID.
        public readonly List<ACM_WL_AP_DATA> AccessPoints = new List<ACM_WL_AP_DATA>();
        public readonly Dictionary<string, string> NetworkKeys = new Dictionary<string, string>();

        public bool MasterRadioOn = true;
        // No policy restricts anything on this host.
        public uint CCPFlags = 0;
        public uint PCPFlags = 0;
        public uint UserType = 0;
        public readonly Dictionary<eMOptionFlag, uint> Options = new Dictionary<eMOptionFlag, uint>();

        // Carrier information by mobile country and network code.
        public readonly Dictionary<KeyValuePair<uint, uint>, string> CarrierUrls = new Dictionary<KeyValuePair<uint, uint>, string>();

        public ACMSOFTAPSETTINGS SoftAPSettings;
        // The adapter the hotspot runs on; null while it is stopped.
        public string SoftAPAdapter;
        public readonly List<SoftAPPeer> SoftAPPeers = new List<SoftAPPeer>();
        // Devices nearby that join the hotspot once it is started.
        public readonly List<KeyValuePair<string, string>> NearbyDevices = new List<KeyValuePair<string, string>>();

        private ServiceState()
        {
            Adapters.Add(new Adapter { PnpId = @"PCI\ETHERNET_0", Description = "Ethernet Adapter", Type = ACM_ADPT_TYPE.ACM_ADPT_IEEE8023, Speed = 10000000, MediaConnected = true, IpAddress = "10.0.1.20" });
            Adapters.Add(new Adapter { PnpId = @"PCI\WLAN_0", Description = "Wireless LAN Adapter", Type = ACM_ADPT_TYPE.ACM_AT_WIRELESS, Speed = 540000, MediaConnected = true, IpAddress = "10.0.2.20" });
            Adapters.Add(new Adapter { PnpId = @"MODEM\DIALUP_0", Description = "Dial-up Modem", Type = ACM_ADPT_TYPE.ACM_ADPT_DIALUP, Speed = 560, MediaConnected = true, IpAddress = "10.0.3.20" });
            Adapters.Add(new Adapter
            {
                PnpId = @"USB\WWAN_0", Description = "Mobile Broadband Adapter", Type = ACM_ADPT_TYPE.ACM_AT_WWAN, Speed = 72000, MediaConnected = true, IpAddress = "10.0.4.20",
                WanSupportType = eMWANAdptSupportType.ACWAN_ADPT_GSM, WanType = eMWANAdptType.ACWAN_ADPT_HSDPA, WanActivated = true,
                IsPcmcia = false, ServiceProvider = 0, SimMcc = 1, SimMnc = 1, SimPinEnabled = false, SimAttemptsLeft = 3,
                // The carrier allows sharing the connection through the hotspot.
                Characteristics = { { unchecked((int)0xFE000010), 1 } }
            });
            Adapters.Add(new Adapter { PnpId = @"USB\WIMAX_0", Description = "WiMAX Adapter", Type = ACM_ADPT_TYPE.ACM_ADPT_WIMAX, Speed = 100000, MediaConnected = true, IpAddress = "10.0.6.20" });
            Adapters.Add(new Adapter { PnpId = @"NET\PPPOE_0", Description = "PPPoE (DSL) Adapter", Type = ACM_ADPT_TYPE.ACM_ADPT_TYPE_WAN_PPPOE, Speed = 100000, MediaConnected = true, IpAddress = "10.0.5.20" });

            // The service keeps a default location for the mobile broadband adapter.
            ACMLOCATION wwan = new ACMLOCATION();
            wwan.m_szLocationName = "Mobile Broadband";
            wwan.m_szActiveAdptPnpId = @"USB\WWAN_0";
            ACMADPTSETTINGS wwanSettings = new ACMADPTSETTINGS();
            wwanSettings.m_eAdptType = ACM_ADPT_TYPE.ACM_AT_WWAN;
            wwanSettings.m_szPnpId = wwan.m_szActiveAdptPnpId;
            wwanSettings.m_szAdptDescr = "Mobile Broadband Adapter";
            wwanSettings.m_dwAdptSpeed = 72000;
            wwan.m_vAdptSettings = new ACMADPTSETTINGS[] { wwanSettings };
            wwan.m_bIsDefaultLocation = 1;
            Locations.Add(wwan);

            AccessPoints.Add(NewAp("HomeNet", "02-00-00-00-01-01", 82, 6, ACM_WL_NW_MODE.ACM_WNM_11n, ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WPA2_PSK, ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_AES128));
            AccessPoints.Add(NewAp("HomeNet", "02-00-00-00-01-02", 40, 11, ACM_WL_NW_MODE.ACM_WNM_11g, ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WPA2_PSK, ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_AES128));
            AccessPoints.Add(NewAp("Office", "02-00-00-00-02-01", 55, 36, ACM_WL_NW_MODE.ACM_WNM_11a, ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WPA_PSK, ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_TKIP));
            AccessPoints.Add(NewAp("OldRouter", "02-00-00-00-03-01", 30, 3, ACM_WL_NW_MODE.ACM_WNM_11b, ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WEP, ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_WEP64));
            ACM_WL_AP_DATA cafe = NewAp("CoffeeShop", "02-00-00-00-04-01", 65, 1, ACM_WL_NW_MODE.ACM_WNM_11g, 0, 0);
            cafe.eApPriv = ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_AUTO;
            AccessPoints.Add(cafe);
            ACM_WL_AP_DATA adhoc = NewAp("PeerLink", "02-00-00-00-05-01", 20, 11, ACM_WL_NW_MODE.ACM_WNM_11b, 0, 0);
            adhoc.eApPriv = ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_AUTO;
            adhoc.eNwType = ACM_WL_NW_TYPE.ACM_WNT_ADHOC;
            AccessPoints.Add(adhoc);
            NetworkKeys.Add("HomeNet", "home-net-key");
            NetworkKeys.Add("Office", "office-key-2");
            NetworkKeys.Add("OldRouter", "wep12");

            CarrierUrls.Add(new KeyValuePair<uint, uint>(1, 1), "https://www.example.com/account");

            SoftAPSettings.m_szSsid = "";
            SoftAPSettings.m_szWpaPskKey = "";
            NearbyDevices.Add(new KeyValuePair<string, string>("PHONE-01", "02-00-00-00-10-01"));
            NearbyDevices.Add(new KeyValuePair<string, string>("TABLET-01", "02-00-00-00-10-02"));
        }

        private static ACM_WL_AP_DATA NewAp(string ssid, string mac, uint signal, uint channel, ACM_WL_NW_MODE mode, ACM_WL_AP_PRIVACY_TYPE privType, ACM_WL_AP_CIPHER_TYPE cipher)
        {
            ACM_WL_AP_DATA ap = new ACM_WL_AP_DATA();
            ap.szSsid = ssid;
            ap.szMacAddress = mac;
            ap.dwSignalStrength = signal;
            ap.dwChannelID = channel;
            ap.eNwMode = mode;
            ap.eApPriv = ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_TRUE;
            ap.eApPrivType = privType;
            ap.eApCipherType = cipher;
            return ap;
        }
    }
}
