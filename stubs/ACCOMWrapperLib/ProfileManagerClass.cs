// Stand-in for ProfileManagerClass of ACCOMWrapperLib, the COM interop of the connection-manager
// service that AccessConnections talks to. Only the calls AccessConnections makes are here; each answers from
// the service's in-memory state (ServiceState.cs), one call at a time as the service takes them.
// Registry operations write the machine's registry, and on Windows the service's notices are posted
// to all top-level windows, as the service does. Failures of the service come back as COMException,
// as they would through COM interop.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml.Linq;
using Microsoft.Win32;

namespace ACCOMWrapperLib
{
    public class ProfileManagerClass
    {
        private const int E_INVALIDARG = unchecked((int)0x80070057);
        private const int RADIOOFF_CAUSE_NONE = 1;
        private const int RADIOOFF_CAUSE_BIOS = 2;
        private const int AC_ERR_WAN_SIM_BLOCKED = 300;
        private const int AC_ERR_WAN_SIM_LOCKED = 303;
        // The notices the service posts, registered by name.
        private const string SoftAPConnectionStatusMessage = "_AcSvcNotifyMsgForSoftAPConnectionStatus_";
        private const string SoftAPPeerStateChangeMessage = "_AcSvcNotifyMsgForSoftAPPeerStateChange_";
        private const string WlanRadioStateChangedMessage = "_AcSvcNotifyMsgForWlanRadioStateChanged_";
        private static readonly IntPtr HWND_BROADCAST = new IntPtr(0xFFFF);

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        private static extern uint RegisterWindowMessage(string lpString);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

        private readonly ServiceState m_state = ServiceState.Instance;

        /// <summary>
        /// Posts the service's registered notice to every top-level window. Only Windows has them.
        /// </summary>
        private static void Notify(string strMessage)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                PostMessage(HWND_BROADCAST, RegisterWindowMessage(strMessage), IntPtr.Zero, IntPtr.Zero);
            }
        }

        #region adapters

        // The adapter with the PnP ID, or null.
        private Adapter LookUpAdapter(string szPnpId)
        {
            return m_state.Adapters.Find(a => string.Equals(a.PnpId, szPnpId, StringComparison.OrdinalIgnoreCase));
        }

        private Adapter FindAdapter(string szPnpId)
        {
            Adapter adapter = LookUpAdapter(szPnpId);
            if (adapter == null)
            {
                throw new COMException("No adapter with PnP ID " + szPnpId, E_INVALIDARG);
            }
            return adapter;
        }

        public Array GetAdptPnpIdList(ACM_ADPT_TYPE eAdptType)
        {
            lock (m_state)
            {
                List<string> pnpIds = new List<string>();
                foreach (Adapter adapter in m_state.Adapters)
                {
                    if (eAdptType == ACM_ADPT_TYPE.ACM_ADPT_ANY || adapter.Type == eAdptType)
                    {
                        pnpIds.Add(adapter.PnpId);
                    }
                }
                return pnpIds.ToArray();
            }
        }

        public ACMADAPTERINFO GetAdaptersInfoFromPnpID(string szPnpId)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                ACMADAPTERINFO info = new ACMADAPTERINFO();
                info.szPnpID = adapter.PnpId;
                info.szDescription = adapter.Description;
                info.dwStatus = adapter.Status;
                info.dwSpeed = adapter.Speed;
                return info;
            }
        }

        public bool GetAdapterMediaConnectionStatus(string szPnpId)
        {
            lock (m_state)
            {
                return FindAdapter(szPnpId).MediaConnected;
            }
        }

        public bool IsAdptPCMCIA(string szPnpId)
        {
            lock (m_state)
            {
                return FindAdapter(szPnpId).IsPcmcia;
            }
        }

        public void EnableDevice(string szPnpId, bool bEnable)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                adapter.Status = bEnable ? 0u : 1u;
                if (!bEnable)
                {
                    DisconnectAdapter(adapter);
                }
            }
        }

        public uint GetWlChar(string szPnpId, int nCharId)
        {
            lock (m_state)
            {
                uint dwValue;
                FindAdapter(szPnpId).Characteristics.TryGetValue(nCharId, out dwValue);
                return dwValue;
            }
        }

        /// <summary>
        /// The adapter's address while one of its locations is connected, or the address of a
        /// dialled phone-book entry; an empty list when there is none.
        /// </summary>
        public ACMCLANSETTINGS GetAdaptersIpAddress(string szPnpIdOrPhBkEntry, bool bIsDialUp)
        {
            lock (m_state)
            {
                bool bConnected = false;
                string strAddress;
                if (bIsDialUp)
                {
                    strAddress = ServiceState.DialUpIpAddress;
                    foreach (ACMLOCATION location in m_state.Locations)
                    {
                        if (m_state.ConnectedLocations.Contains(location.m_szLocationName)
                            && string.Equals(GetDialledEntry(location), szPnpIdOrPhBkEntry, StringComparison.OrdinalIgnoreCase))
                        {
                            bConnected = true;
                        }
                    }
                }
                else
                {
                    Adapter adapter = FindAdapter(szPnpIdOrPhBkEntry);
                    strAddress = adapter.IpAddress;
                    bConnected = (GetConnectedLocationOn(adapter) != null);
                }
                ACMCLANSETTINGS settings = new ACMCLANSETTINGS();
                settings.m_acmLANSettings.m_bDhcpEnabled = 1;
                settings.m_acmLANSettings.m_vStaticIp = bConnected ? new string[] { strAddress } : new string[0];
                return settings;
            }
        }

        // The phone-book entry a location dials: its PPPoE entry, else its VPN entry.
        private string GetDialledEntry(ACMLOCATION location)
        {
            string strEntry;
            if (m_state.PppoeEntryOfLocation.TryGetValue(location.m_szLocationName, out strEntry))
            {
                return strEntry;
            }
            foreach (ACMADPTSETTINGS settings in AdapterSettingsOf(location))
            {
                if (settings.m_bEnableVpn != 0 && !string.IsNullOrEmpty(settings.m_VpnSettings.m_szPhBkEntryName))
                {
                    return settings.m_VpnSettings.m_szPhBkEntryName;
                }
            }
            return null;
        }

        #endregion

        #region locations

        private static ACMADPTSETTINGS[] AdapterSettingsOf(ACMLOCATION location)
        {
            ACMADPTSETTINGS[] settings = location.m_vAdptSettings as ACMADPTSETTINGS[];
            return (settings != null) ? settings : new ACMADPTSETTINGS[0];
        }

        private int IndexOfLocation(string szLocationName)
        {
            return m_state.Locations.FindIndex(l => string.Equals(l.m_szLocationName, szLocationName, StringComparison.OrdinalIgnoreCase));
        }

        private ACMLOCATION FindLocation(string szLocationName)
        {
            int nIndex = IndexOfLocation(szLocationName);
            if (nIndex < 0)
            {
                throw new COMException("No location named " + szLocationName, E_INVALIDARG);
            }
            return m_state.Locations[nIndex];
        }

        private static string S(string s)
        {
            return (s != null) ? s : "";
        }

        // A copy as the service hands it out: its own adapter-settings array, and empty strings
        // where nothing was stored.
        private static ACMLOCATION Copy(ACMLOCATION location)
        {
            ACMADPTSETTINGS[] settings = (ACMADPTSETTINGS[])AdapterSettingsOf(location).Clone();
            for (int i = 0; i < settings.Length; i++)
            {
                settings[i].m_szPnpId = S(settings[i].m_szPnpId);
                settings[i].m_szAdptDescr = S(settings[i].m_szAdptDescr);
                settings[i].m_szDefPrinter = S(settings[i].m_szDefPrinter);
                settings[i].m_szHomePage = S(settings[i].m_szHomePage);
                settings[i].m_VpnSettings.m_szCustomDialer = S(settings[i].m_VpnSettings.m_szCustomDialer);
                settings[i].m_VpnSettings.m_szPhBkEntryName = S(settings[i].m_VpnSettings.m_szPhBkEntryName);
            }
            location.m_vAdptSettings = settings;
            location.m_szLocationName = S(location.m_szLocationName);
            location.m_szActiveAdptPnpId = S(location.m_szActiveAdptPnpId);
            location.m_acWlanSettings.m_szSsid = S(location.m_acWlanSettings.m_szSsid);
            return location;
        }

        /// <summary>
        /// Stores the location under its name, replacing one of the same name. A location without an
        /// active adapter gets its first adapter as the active one, handed back through pLocation.
        /// </summary>
        public void AddLocation(ref ACMLOCATION pLocation, bool bConnect)
        {
            lock (m_state)
            {
                if (string.IsNullOrEmpty(pLocation.m_szLocationName))
                {
                    throw new COMException("A location needs a name", E_INVALIDARG);
                }
                ACMADPTSETTINGS[] settings = AdapterSettingsOf(pLocation);
                if (string.IsNullOrEmpty(pLocation.m_szActiveAdptPnpId) && settings.Length > 0)
                {
                    pLocation.m_szActiveAdptPnpId = settings[0].m_szPnpId;
                }
                ACMLOCATION stored = Copy(pLocation);
                int nIndex = IndexOfLocation(pLocation.m_szLocationName);
                if (nIndex < 0)
                {
                    m_state.Locations.Add(stored);
                }
                else
                {
                    m_state.Locations[nIndex] = stored;
                }
                if (bConnect)
                {
                    ConnectProfile(pLocation.m_szLocationName);
                }
            }
        }

        public ACMLOCATION GetLocation(string szLocationName)
        {
            lock (m_state)
            {
                return Copy(FindLocation(szLocationName));
            }
        }

        public Array GetNonHiddenLocationList()
        {
            lock (m_state)
            {
                List<string> names = new List<string>();
                foreach (ACMLOCATION location in m_state.Locations)
                {
                    names.Add(location.m_szLocationName);
                }
                return names.ToArray();
            }
        }

        public void DeleteLocation(string szLocationName)
        {
            lock (m_state)
            {
                ACMLOCATION location = FindLocation(szLocationName);
                m_state.ConnectedLocations.Remove(location.m_szLocationName);
                m_state.PppoeEntryOfLocation.Remove(location.m_szLocationName);
                m_state.Locations.RemoveAt(IndexOfLocation(szLocationName));
                if (string.Equals(m_state.LastActiveLocation, location.m_szLocationName, StringComparison.OrdinalIgnoreCase))
                {
                    m_state.LastActiveLocation = "";
                }
            }
        }

        public string GetLastActiveLocation()
        {
            lock (m_state)
            {
                return m_state.LastActiveLocation;
            }
        }

        public bool GetProfileStatus(string szLocationName, bool bEndUserRequired)
        {
            lock (m_state)
            {
                return m_state.ConnectedLocations.Contains(S(szLocationName));
            }
        }

        // The adapter a location connects through: its active adapter, else its first one.
        private Adapter AdapterOf(ACMLOCATION location)
        {
            string strPnpId = location.m_szActiveAdptPnpId;
            ACMADPTSETTINGS[] settings = AdapterSettingsOf(location);
            if (string.IsNullOrEmpty(strPnpId) && settings.Length > 0)
            {
                strPnpId = settings[0].m_szPnpId;
            }
            return m_state.Adapters.Find(a => string.Equals(a.PnpId, strPnpId, StringComparison.OrdinalIgnoreCase));
        }

        private string GetConnectedLocationOn(Adapter adapter)
        {
            foreach (ACMLOCATION location in m_state.Locations)
            {
                if (m_state.ConnectedLocations.Contains(location.m_szLocationName) && AdapterOf(location) == adapter)
                {
                    return location.m_szLocationName;
                }
            }
            return null;
        }

        private void DisconnectAdapter(Adapter adapter)
        {
            string strLocation;
            while ((strLocation = GetConnectedLocationOn(adapter)) != null)
            {
                m_state.ConnectedLocations.Remove(strLocation);
            }
        }

        private static bool HasRadio(Adapter adapter)
        {
            return adapter.Type == ACM_ADPT_TYPE.ACM_AT_WIRELESS || adapter.Type == ACM_ADPT_TYPE.ACM_AT_WWAN || adapter.Type == ACM_ADPT_TYPE.ACM_AT_WIMAX;
        }

        private bool IsRadioOn(Adapter adapter)
        {
            return m_state.MasterRadioOn && adapter.Radio == ACM_WL_RADIO_STATE.ACM_WRS_ON;
        }

        // The strongest access point in reach that carries the SSID, or null.
        private ACM_WL_AP_DATA? FindAccessPoint(string strSsid)
        {
            ACM_WL_AP_DATA? best = null;
            foreach (ACM_WL_AP_DATA ap in m_state.AccessPoints)
            {
                if (ap.szSsid == strSsid && (best == null || ap.dwSignalStrength > best.Value.dwSignalStrength))
                {
                    best = ap;
                }
            }
            return best;
        }

        // The key the location holds for a WEP or for a PSK network.
        private static string KeyOf(ACMWLANSETTINGS wlan, bool bWep)
        {
            byte[] key = bWep ? wlan.m_szEncryWepKey : wlan.m_szEncryPskKey;
            uint dwLength = bWep ? wlan.m_dwEncryWepKeyLen : wlan.m_dwEncryPskKeyLen;
            return (key == null) ? "" : Encoding.ASCII.GetString(key, 0, (int)Math.Min(dwLength, (uint)key.Length));
        }

        // Whether the location can connect now through its adapter; a secured network needs its key.
        private bool CanConnect(ACMLOCATION location, Adapter adapter)
        {
            if (adapter == null || adapter.Status != 0)
            {
                return false;
            }
            switch (adapter.Type)
            {
                case ACM_ADPT_TYPE.ACM_AT_WIRELESS:
                    ACM_WL_AP_DATA? ap = FindAccessPoint(location.m_acWlanSettings.m_szSsid);
                    string strKey;
                    return IsRadioOn(adapter) && ap != null && (!m_state.NetworkKeys.TryGetValue(ap.Value.szSsid, out strKey)
                        || strKey == KeyOf(location.m_acWlanSettings, ap.Value.eApPrivType == ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WEP));
                case ACM_ADPT_TYPE.ACM_AT_WWAN:
                    return IsRadioOn(adapter) && adapter.WanActivated && GetSimError(adapter) == 0;
                case ACM_ADPT_TYPE.ACM_AT_WIMAX:
                    return IsRadioOn(adapter);
                case ACM_ADPT_TYPE.ACM_AT_DSL:
                    string strEntry;
                    return adapter.MediaConnected && m_state.PppoeEntryOfLocation.TryGetValue(location.m_szLocationName, out strEntry)
                        && m_state.PhoneBook.Exists(e => string.Equals(e.Name, strEntry, StringComparison.OrdinalIgnoreCase));
                default:
                    return adapter.MediaConnected;
            }
        }

        /// <summary>
        /// Connects the location through its adapter, which drops the location connected there
        /// before. It stays disconnected when the adapter cannot carry it now (disabled, radio off,
        /// no cable, its network not in reach or its key wrong).
        /// </summary>
        public void ConnectProfile(string szLocationName)
        {
            lock (m_state)
            {
                ACMLOCATION location = FindLocation(szLocationName);
                Adapter adapter = AdapterOf(location);
                // The last applied location, connected or not, is what the diagnostics look at.
                m_state.LastActiveLocation = location.m_szLocationName;
                if (!CanConnect(location, adapter))
                {
                    return;
                }
                DisconnectAdapter(adapter);
                m_state.ConnectedLocations.Add(location.m_szLocationName);
            }
        }

        public void DisconnectProfile(string szLocationName)
        {
            lock (m_state)
            {
                m_state.ConnectedLocations.Remove(FindLocation(szLocationName).m_szLocationName);
            }
        }

        // A location with one adapter of the given PnP ID, using DHCP.
        private ACMLOCATION NewLocation(string szLocationName, Adapter adapter)
        {
            ACMLOCATION location = new ACMLOCATION();
            location.m_szLocationName = szLocationName;
            location.m_szActiveAdptPnpId = adapter.PnpId;
            ACMADPTSETTINGS settings = new ACMADPTSETTINGS();
            settings.m_eAdptType = adapter.Type;
            settings.m_szPnpId = adapter.PnpId;
            settings.m_szAdptDescr = adapter.Description;
            settings.m_dwAdptSpeed = adapter.Speed;
            settings.m_bCfgTcpipSettings = 1;
            location.m_vAdptSettings = new ACMADPTSETTINGS[] { settings };
            location.m_acLANSettings.m_bDhcpEnabled = 1;
            return location;
        }

        /// <summary>
        /// A location for the Ethernet adapter; one that is not permanent is marked temporary.
        /// </summary>
        public void CreateEthernetProfile(string szLocationName, string szPnpId, bool bPermanent)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                if (adapter.Type != ACM_ADPT_TYPE.ACM_ADPT_IEEE8023)
                {
                    throw new COMException(szPnpId + " is not an Ethernet adapter", E_INVALIDARG);
                }
                ACMLOCATION location = NewLocation(szLocationName, adapter);
                location.m_bIsTempProfile = (short)(bPermanent ? 0 : 1);
                AddLocation(ref location, false);
            }
        }

        /// <summary>
        /// A location for the PPPoE adapter that dials the phone-book entry; an entry not in the
        /// phone book yet is added for the ISP.
        /// </summary>
        public void CreatePPPOEProfile(string szLocationName, string szPnpId, string szPhoneBookName, string szISPName)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                if (adapter.Type != ACM_ADPT_TYPE.ACM_ADPT_TYPE_WAN_PPPOE || string.IsNullOrEmpty(szPhoneBookName))
                {
                    throw new COMException("No PPPoE adapter " + szPnpId + " or no phone-book entry", E_INVALIDARG);
                }
                if (!m_state.PhoneBook.Exists(e => string.Equals(e.Name, szPhoneBookName, StringComparison.OrdinalIgnoreCase)))
                {
                    m_state.PhoneBook.Add(new PhoneBookEntry { Name = szPhoneBookName, IspName = S(szISPName) });
                }
                ACMLOCATION location = NewLocation(szLocationName, adapter);
                AddLocation(ref location, false);
                m_state.PppoeEntryOfLocation[szLocationName] = szPhoneBookName;
            }
        }

        #endregion

        #region PPPoE phone book

        /// <summary>
        /// Adds a phone-book entry, or changes the one named szOldEntryName (or szEntryName).
        /// </summary>
        public void AddModifyPPPOEEntry(string szOldEntryName, string szEntryName, string szISPName, bool bSaveCredentials, string szUserName, string szPassword, bool bSavePassword)
        {
            lock (m_state)
            {
                if (string.IsNullOrEmpty(szEntryName))
                {
                    throw new COMException("A phone-book entry needs a name", E_INVALIDARG);
                }
                string strFind = string.IsNullOrEmpty(szOldEntryName) ? szEntryName : szOldEntryName;
                PhoneBookEntry entry = m_state.PhoneBook.Find(e => string.Equals(e.Name, strFind, StringComparison.OrdinalIgnoreCase));
                if (entry == null)
                {
                    entry = new PhoneBookEntry();
                    m_state.PhoneBook.Add(entry);
                }
                else if (!string.Equals(entry.Name, szEntryName, StringComparison.OrdinalIgnoreCase))
                {
                    foreach (string strLocation in new List<string>(m_state.PppoeEntryOfLocation.Keys))
                    {
                        if (string.Equals(m_state.PppoeEntryOfLocation[strLocation], entry.Name, StringComparison.OrdinalIgnoreCase))
                        {
                            m_state.PppoeEntryOfLocation[strLocation] = szEntryName;
                        }
                    }
                }
                entry.Name = szEntryName;
                entry.IspName = S(szISPName);
                entry.SaveCredentials = bSaveCredentials;
                entry.UserName = bSaveCredentials ? S(szUserName) : "";
                entry.Password = (bSaveCredentials && bSavePassword) ? S(szPassword) : "";
                entry.SavePassword = bSavePassword;
            }
        }

        /// <summary>
        /// The phone-book entries a PPPoE adapter can dial; null for an adapter of another type.
        /// </summary>
        public Array GetPPPOEPhoneBookEntries(string szPnpId)
        {
            lock (m_state)
            {
                if (FindAdapter(szPnpId).Type != ACM_ADPT_TYPE.ACM_ADPT_TYPE_WAN_PPPOE)
                {
                    return null;
                }
                List<PPPOE_PHONEBOOK_ENTRY> entries = new List<PPPOE_PHONEBOOK_ENTRY>();
                foreach (PhoneBookEntry entry in m_state.PhoneBook)
                {
                    entries.Add(new PPPOE_PHONEBOOK_ENTRY { sPhoneBookName = entry.Name, sISPName = entry.IspName });
                }
                return entries.ToArray();
            }
        }

        #endregion

        #region wireless LAN

        /// <summary>
        /// Not on for an adapter the service does not know (or an empty PnP ID).
        /// </summary>
        public ACM_WL_RADIO_STATE GetRadioStatus(string szPnpId)
        {
            lock (m_state)
            {
                Adapter adapter = LookUpAdapter(szPnpId);
                return (adapter != null && IsRadioOn(adapter)) ? ACM_WL_RADIO_STATE.ACM_WRS_ON : 0;
            }
        }

        /// <summary>
        /// Switches the adapter's radio; it cannot come on while the master radio is off. Turning it
        /// off drops the adapter's connection and a hotspot on it.
        /// </summary>
        public void SetRadioStatus(string szPnpId, ACM_WL_RADIO_STATE eState, bool bNotify, bool bPersist)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                bool bWasOn = IsRadioOn(adapter);
                adapter.Radio = eState;
                if (adapter.Type == ACM_ADPT_TYPE.ACM_AT_WIRELESS && bWasOn != IsRadioOn(adapter))
                {
                    Notify(WlanRadioStateChangedMessage);
                }
                if (!IsRadioOn(adapter))
                {
                    DisconnectAdapter(adapter);
                    if (string.Equals(m_state.SoftAPAdapter, adapter.PnpId, StringComparison.OrdinalIgnoreCase))
                    {
                        StopSoftAP();
                    }
                }
            }
        }

        public int IsRadioDisabledByBIOSOrHWSwitch(string szPnpId)
        {
            lock (m_state)
            {
                FindAdapter(szPnpId);
                return m_state.MasterRadioOn ? RADIOOFF_CAUSE_NONE : RADIOOFF_CAUSE_BIOS;
            }
        }

        public int GetSoftwareControlledMasterRadioStateFromBIOS(out bool bMasterOn)
        {
            lock (m_state)
            {
                bMasterOn = m_state.MasterRadioOn;
                return 0;
            }
        }

        /// <summary>
        /// The master radio switches every radio; switching it off drops the connections and the
        /// hotspot that need one.
        /// </summary>
        public void SetSoftwareControlledMasterRadioStateInBIOS(bool bMasterOn)
        {
            lock (m_state)
            {
                if (m_state.MasterRadioOn != bMasterOn)
                {
                    Notify(WlanRadioStateChangedMessage);
                }
                m_state.MasterRadioOn = bMasterOn;
                if (!bMasterOn)
                {
                    foreach (Adapter adapter in m_state.Adapters)
                    {
                        if (HasRadio(adapter))
                        {
                            DisconnectAdapter(adapter);
                        }
                    }
                    StopSoftAP();
                }
            }
        }

        /// <summary>
        /// The access points in reach, as a list of ACM_WL_AP_DATA; empty while the adapter is
        /// disabled or its radio is off.
        /// </summary>
        public Array GetScannedApList(string szPnpId)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                if (adapter.Type != ACM_ADPT_TYPE.ACM_AT_WIRELESS || adapter.Status != 0 || !IsRadioOn(adapter))
                {
                    return new ACM_WL_AP_DATA[0];
                }
                return m_state.AccessPoints.ToArray();
            }
        }

        /// <summary>
        /// The access point the adapter's connected location is associated with; not associated
        /// when none is connected or the service does not know the adapter.
        /// </summary>
        public ACM_WL_CONNECTION_STATUS GetWlConnectionStatus(string szPnpId, bool bRefresh)
        {
            lock (m_state)
            {
                ACM_WL_CONNECTION_STATUS status = new ACM_WL_CONNECTION_STATUS();
                status.szSsid = "";
                status.szMacAddress = "";
                Adapter adapter = LookUpAdapter(szPnpId);
                string strLocation = (adapter != null) ? GetConnectedLocationOn(adapter) : null;
                if (strLocation == null)
                {
                    return status;
                }
                ACM_WL_AP_DATA? ap = FindAccessPoint(FindLocation(strLocation).m_acWlanSettings.m_szSsid);
                if (ap == null)
                {
                    return status;
                }
                status.eAssocStatus = ACM_WL_ASSOC_STATUS.ACM_WLCS_ASSOCIATED;
                status.szSsid = ap.Value.szSsid;
                status.szMacAddress = ap.Value.szMacAddress;
                status.dwSignalStrength = ap.Value.dwSignalStrength;
                status.eNwMode = ap.Value.eNwMode;
                switch (ap.Value.eNwMode)
                {
                    case ACM_WL_NW_MODE.ACM_WNM_11b:
                        status.dwDataRate = 110000;
                        break;
                    case ACM_WL_NW_MODE.ACM_WNM_11n:
                        status.dwDataRate = 1300000;
                        break;
                    case ACM_WL_NW_MODE.ACM_WNM_UNKNOWN:
                        break;
                    default:
                        status.dwDataRate = 540000;
                        break;
                }
                return status;
            }
        }

        // The wireless locations of the adapter: those whose adapter list holds it and that carry
        // an SSID.
        private List<ACMLOCATION> WirelessLocationsOf(string szPnpId)
        {
            List<ACMLOCATION> locations = new List<ACMLOCATION>();
            foreach (ACMLOCATION location in m_state.Locations)
            {
                if (string.IsNullOrEmpty(location.m_acWlanSettings.m_szSsid))
                {
                    continue;
                }
                foreach (ACMADPTSETTINGS settings in AdapterSettingsOf(location))
                {
                    if (settings.m_eAdptType == ACM_ADPT_TYPE.ACM_AT_WIRELESS && string.Equals(settings.m_szPnpId, szPnpId, StringComparison.OrdinalIgnoreCase))
                    {
                        locations.Add(location);
                        break;
                    }
                }
            }
            return locations;
        }

        public Array GetWirelesslanProfileList(string szPnpId)
        {
            lock (m_state)
            {
                FindAdapter(szPnpId);
                List<string> names = new List<string>();
                foreach (ACMLOCATION location in WirelessLocationsOf(szPnpId))
                {
                    names.Add(location.m_szLocationName);
                }
                return names.ToArray();
            }
        }

        /// <summary>
        /// The adapter's native WLAN profile for the location, as XML; empty when the adapter has no
        /// wireless location of that name.
        /// </summary>
        public string GetNativeProfileContent(string szPnpId, string szProfileName)
        {
            lock (m_state)
            {
                FindAdapter(szPnpId);
                ACMLOCATION location = WirelessLocationsOf(szPnpId).Find(l => string.Equals(l.m_szLocationName, szProfileName, StringComparison.OrdinalIgnoreCase));
                if (location.m_szLocationName == null)
                {
                    return "";
                }
                ACMWLANSETTINGS wlan = location.m_acWlanSettings;
                string strAuth;
                switch (wlan.m_eAuthMode)
                {
                    case ACM_WL_AUTH_MODE.ACM_AM_SHARED: strAuth = "shared"; break;
                    case ACM_WL_AUTH_MODE.ACM_AM_WPA: strAuth = "WPA"; break;
                    case ACM_WL_AUTH_MODE.ACM_AM_WPA_PSK: strAuth = "WPAPSK"; break;
                    case ACM_WL_AUTH_MODE.ACM_AM_WPA2: strAuth = "WPA2"; break;
                    case ACM_WL_AUTH_MODE.ACM_AM_WPA2_PSK: strAuth = "WPA2PSK"; break;
                    default: strAuth = "open"; break;
                }
                string strEncryption;
                switch (wlan.m_eEncryAlg)
                {
                    case ACM_WL_ENCRY_ALG.ACM_WEA_WEP:
                    case ACM_WL_ENCRY_ALG.ACM_WEA_WEP104: strEncryption = "WEP"; break;
                    case ACM_WL_ENCRY_ALG.ACM_WEA_TKIP: strEncryption = "TKIP"; break;
                    case ACM_WL_ENCRY_ALG.ACM_WEA_AES128: strEncryption = "AES"; break;
                    default: strEncryption = "none"; break;
                }
                XNamespace ns = "http://www.microsoft.com/networking/WLAN/profile/v1";
                XElement profile = new XElement(ns + "WLANProfile",
                    new XElement(ns + "name", location.m_szLocationName),
                    new XElement(ns + "SSIDConfig", new XElement(ns + "SSID", new XElement(ns + "name", wlan.m_szSsid))),
                    new XElement(ns + "connectionType", (wlan.m_eNwType == ACM_WL_NW_TYPE.ACM_WNT_ADHOC) ? "IBSS" : "ESS"),
                    new XElement(ns + "MSM", new XElement(ns + "security", new XElement(ns + "authEncryption",
                        new XElement(ns + "authentication", strAuth),
                        new XElement(ns + "encryption", strEncryption)))));
                return profile.ToString();
            }
        }

        #endregion

        #region mobile hotspot

        public bool GetSoftAPConfigData(out ACMSOFTAPSETTINGS sSettings)
        {
            lock (m_state)
            {
                sSettings = m_state.SoftAPSettings;
                return true;
            }
        }

        public bool SetSoftAPConfigData(ACMSOFTAPSETTINGS sSettings)
        {
            lock (m_state)
            {
                sSettings.m_szSsid = S(sSettings.m_szSsid);
                sSettings.m_szWpaPskKey = S(sSettings.m_szWpaPskKey);
                m_state.SoftAPSettings = sSettings;
                return true;
            }
        }

        /// <summary>
        /// Starts the hotspot (WPA2-PSK) on an enabled wireless adapter with its radio on; it needs
        /// an SSID and a key of 8 to 63 characters. The settings are kept, except the show-text
        /// mode; the devices nearby join and get their addresses in turn.
        /// </summary>
        public bool EnableSoftAP(string szPnpId, ACMSOFTAPSETTINGS sSettings)
        {
            lock (m_state)
            {
                Adapter adapter = m_state.Adapters.Find(a => string.Equals(a.PnpId, szPnpId, StringComparison.OrdinalIgnoreCase));
                if (adapter == null || adapter.Type != ACM_ADPT_TYPE.ACM_AT_WIRELESS || adapter.Status != 0 || !IsRadioOn(adapter)
                    || string.IsNullOrEmpty(sSettings.m_szSsid) || sSettings.m_szWpaPskKey == null
                    || sSettings.m_szWpaPskKey.Length < 8 || sSettings.m_szWpaPskKey.Length > 63)
                {
                    return false;
                }
                sSettings.m_dwShowTextMode = m_state.SoftAPSettings.m_dwShowTextMode;
                m_state.SoftAPSettings = sSettings;
                m_state.SoftAPAdapter = adapter.PnpId;
                m_state.SoftAPPeers.Clear();
                for (int i = 0; i < m_state.NearbyDevices.Count; i++)
                {
                    m_state.SoftAPPeers.Add(new SoftAPPeer
                    {
                        ComputerName = m_state.NearbyDevices[i].Key,
                        MacAddress = m_state.NearbyDevices[i].Value,
                        IpAddress = "192.168.137." + (2 + i)
                    });
                }
                Notify(SoftAPConnectionStatusMessage);
                Notify(SoftAPPeerStateChangeMessage);
                return true;
            }
        }

        private void StopSoftAP()
        {
            if (m_state.SoftAPAdapter != null)
            {
                Notify(SoftAPConnectionStatusMessage);
                Notify(SoftAPPeerStateChangeMessage);
            }
            m_state.SoftAPAdapter = null;
            m_state.SoftAPPeers.Clear();
        }

        public bool DisableSoftAP(string szPnpId)
        {
            lock (m_state)
            {
                if (!IsSoftAPOn(szPnpId))
                {
                    return false;
                }
                StopSoftAP();
                return true;
            }
        }

        private bool IsSoftAPOn(string szPnpId)
        {
            return m_state.SoftAPAdapter != null && string.Equals(m_state.SoftAPAdapter, szPnpId, StringComparison.OrdinalIgnoreCase);
        }

        public void GetSoftAPconnectionStatus(string szPnpId, out ACMSOFTAPCONNSTATUS eStatus)
        {
            lock (m_state)
            {
                eStatus = IsSoftAPOn(szPnpId) ? ACMSOFTAPCONNSTATUS.eACM_SOFTAPCONN_CONNECTED : 0;
            }
        }

        /// <summary>
        /// The devices connected to the hotspot on the adapter, as a list of ACMSOFTAPPEERINFO.
        /// </summary>
        public void GetPeerInfomation(string szPnpId, out Array vPeers)
        {
            lock (m_state)
            {
                List<ACMSOFTAPPEERINFO> peers = new List<ACMSOFTAPPEERINFO>();
                if (IsSoftAPOn(szPnpId))
                {
                    foreach (SoftAPPeer peer in m_state.SoftAPPeers)
                    {
                        ACMSOFTAPPEERINFO info = new ACMSOFTAPPEERINFO();
                        info.m_szComputerName = peer.ComputerName;
                        info.m_szMACAddress = peer.MacAddress;
                        info.m_szIPAddress = peer.IpAddress;
                        peers.Add(info);
                    }
                }
                vPeers = peers.ToArray();
            }
        }

        public bool DisconnectPeerSystem(string szPnpId, string szIPAddress)
        {
            lock (m_state)
            {
                if (!IsSoftAPOn(szPnpId))
                {
                    return false;
                }
                if (m_state.SoftAPPeers.RemoveAll(p => p.IpAddress == szIPAddress) == 0)
                {
                    return false;
                }
                Notify(SoftAPPeerStateChangeMessage);
                return true;
            }
        }

        #endregion

        #region mobile broadband

        // 0, or the SIM error: blocked once no attempts are left, locked while its PIN is on.
        private static int GetSimError(Adapter adapter)
        {
            if (adapter.SimAttemptsLeft == 0)
            {
                return AC_ERR_WAN_SIM_BLOCKED;
            }
            return adapter.SimPinEnabled ? AC_ERR_WAN_SIM_LOCKED : 0;
        }

        public eMWANAdptSupportType GetWanAdapterSupportType(string szPnpId)
        {
            lock (m_state)
            {
                return FindAdapter(szPnpId).WanSupportType;
            }
        }

        public eMWANAdptType GetWanAdapterType(string szPnpId)
        {
            lock (m_state)
            {
                return FindAdapter(szPnpId).WanType;
            }
        }

        public bool GetWanActivationState(string szPnpId)
        {
            lock (m_state)
            {
                return FindAdapter(szPnpId).WanActivated;
            }
        }

        /// <summary>
        /// GSM or CDMA active while one of the adapter's locations is connected, by the adapter's
        /// kind; none otherwise.
        /// </summary>
        public void GetWanAdapterCurrentConnectionMode(string szPnpId, out ACM_WAN_CONNECTION_MODE eMode)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                eMode = ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_NONE;
                if (GetConnectedLocationOn(adapter) != null)
                {
                    switch (adapter.WanSupportType)
                    {
                        case eMWANAdptSupportType.ACWAN_ADPT_GSM:
                        case eMWANAdptSupportType.ACWAN_ADPT_GSM_VENTANA:
                            eMode = ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_GSM_ACTIVE;
                            break;
                        case eMWANAdptSupportType.ACWAN_ADPT_CDMA:
                        case eMWANAdptSupportType.ACWAN_ADPT_CDMA_VENTANA:
                            eMode = ACM_WAN_CONNECTION_MODE.ACM_WAN_CONNECTION_MODE_CDMA_ACTIVE;
                            break;
                    }
                }
            }
        }

        public int GetSIMLockStatus(string szPnpId, out bool bPINEnabled, out ACM_WAN_SIM_REQ_OPERATION eLastOperation, out uint dwAttemptsLeft)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                bPINEnabled = adapter.SimPinEnabled;
                eLastOperation = ACM_WAN_SIM_REQ_OPERATION.ACM_WAN_SIM_OP_UNKNOWN;
                dwAttemptsLeft = adapter.SimAttemptsLeft;
                return GetSimError(adapter);
            }
        }

        public bool IsSMSWindowSupported(string szPnpId)
        {
            lock (m_state)
            {
                eMWANAdptSupportType eType = FindAdapter(szPnpId).WanSupportType;
                return eType == eMWANAdptSupportType.ACWAN_ADPT_GSM || eType == eMWANAdptSupportType.ACWAN_ADPT_GSM_VENTANA;
            }
        }

        public ACM_WAN_ADAPTER_INFORMATION GetWanAdpterInformation(string szPnpId)
        {
            lock (m_state)
            {
                ACM_WAN_ADAPTER_INFORMATION info = new ACM_WAN_ADAPTER_INFORMATION();
                info.dwServiceProvider = FindAdapter(szPnpId).ServiceProvider;
                return info;
            }
        }

        public void GetMCCMNCValuesForSIM(string szPnpId, out uint dwMCC, out uint dwMNC)
        {
            lock (m_state)
            {
                Adapter adapter = FindAdapter(szPnpId);
                dwMCC = adapter.SimMcc;
                dwMNC = adapter.SimMnc;
            }
        }

        /// <summary>
        /// The service provider's web address for the mobile country and network code; empty when
        /// the carrier is not known.
        /// </summary>
        public string WanGetDataForOp(string szPnpId, eOwnWanGetDataType eOperation, int nMCC, int nMNC)
        {
            lock (m_state)
            {
                FindAdapter(szPnpId);
                string strUrl;
                if (eOperation != eOwnWanGetDataType.ACWAN_OPERATION_GET_CARRIER_INFO_SP_URL
                    || !m_state.CarrierUrls.TryGetValue(new KeyValuePair<uint, uint>((uint)nMCC, (uint)nMNC), out strUrl))
                {
                    return "";
                }
                return strUrl;
            }
        }

        #endregion

        #region settings and registry

        /// <summary>
        /// The client policy flags, the profile policy flags and the user type.
        /// </summary>
        public void ReadCCPSettings(out uint dwCCPFlags, out uint dwPCPFlags, out uint dwUserType)
        {
            lock (m_state)
            {
                dwCCPFlags = m_state.CCPFlags;
                dwPCPFlags = m_state.PCPFlags;
                dwUserType = m_state.UserType;
            }
        }

        public void NotifyOptionChanged(eMOptionFlag eFlag, uint dwOldValue, uint dwNewValue)
        {
            lock (m_state)
            {
                m_state.Options[eFlag] = dwNewValue;
            }
        }

        public bool Is64BitWindows()
        {
            lock (m_state)
            {
                return Environment.Is64BitOperatingSystem;
            }
        }

        // No such program is installed where the stand-in runs.
        public bool Getx64IntelWiMAXDemoInstallPath(out string szInstallPath)
        {
            lock (m_state)
            {
                szInstallPath = "";
                return false;
            }
        }

        public bool Getx64IntelWiFiPanInstallPath(out string szInstallPath)
        {
            lock (m_state)
            {
                szInstallPath = "";
                return false;
            }
        }

        /// <summary>
        /// Creates a key, writes or deletes a value, or deletes a key with its subkeys, in the
        /// machine's registry, in the view the program itself reads.
        /// </summary>
        public void DoRegOperation(ref ACM_REG_OP_DATA pRegData)
        {
            lock (m_state)
            {
                ApplyRegOperation(pRegData, RegistryView.Default);
            }
        }

        /// <summary>
        /// As DoRegOperation, in the 64-bit view of the registry, which on 64-bit Windows is apart
        /// from the view a 32-bit program reads.
        /// </summary>
        public void DoRegOperation64(ref ACM_REG_OP_DATA pRegData)
        {
            lock (m_state)
            {
                ApplyRegOperation(pRegData, RegistryView.Registry64);
            }
        }

        private void ApplyRegOperation(ACM_REG_OP_DATA regData, RegistryView eView)
        {
            if (string.IsNullOrEmpty(regData.szKeyName))
            {
                throw new COMException("A registry operation needs a key", E_INVALIDARG);
            }
            string strKey = regData.szKeyName.Trim('\\');
            RegistryKey machine = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, eView);
            switch (regData.eRegOp)
            {
                case ACM_REG_OP_ENUM.ACM_REG_OP_CREATE_KEY:
                case ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD:
                case ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_STRING:
                    using (RegistryKey key = machine.CreateSubKey(strKey))
                    {
                        if (regData.eRegOp == ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD)
                        {
                            key.SetValue(S(regData.szValName), unchecked((int)regData.dwVal), RegistryValueKind.DWord);
                        }
                        else if (regData.eRegOp == ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_STRING)
                        {
                            key.SetValue(S(regData.szValName), S(regData.szValue), RegistryValueKind.String);
                        }
                    }
                    break;
                case ACM_REG_OP_ENUM.ACM_REG_OP_DELETE:
                    using (RegistryKey key = machine.OpenSubKey(strKey, true))
                    {
                        if (key != null)
                        {
                            key.DeleteValue(S(regData.szValName), false);
                        }
                    }
                    break;
                case ACM_REG_OP_ENUM.ACM_REG_OP_DELETE_KEY:
                    machine.DeleteSubKeyTree(strKey, false);
                    break;
            }
        }

        #endregion
    }
}
