namespace Access_Connections
{
	using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using ACCOMWrapperLib;
    using Microsoft.Win32;
    using System.Security.Principal;

    /// <summary>
    /// Helper class that reads and writes the application's registry settings.
    /// </summary>
    public class RegHlpr
    {
        #region Constants
        // first base key of the registry.
        const string HKLM = "HKEY_LOCAL_MACHINE";
        const string HKCU = "HKEY_CURRENT_USER";
        const string AC_BASE_REG_KEY = @"Software\Evritra\Access Connections";
        const string AC_INTEL_WIMAX_DEMO_INSTALL = @"\Software\Intel\Intel WiMAX Demo";
        const string AC_INTEL_WIFI_PAN_INSTALL = @"\Software\Intel\Wireless";

        // ACWL Options key
        const string AC_OPTIONS_REG_KEY = @"Software\Evritra\Access Connections\Options";
        // ACWL Install Key
        const string AC_INSTALL_REG_KEY = @"Software\Evritra\Access Connections\Install";
        const string AC_INSTALL_REG_LOCATIONS = @"Software\Evritra\Access Connections\Locations";
        const string AC_INSTALL_REG_ACSvc = @"Software\Evritra\Access Connections\ACSvc";
        const string HOTKEY_REGPATH = @"HKEY_LOCAL_MACHINE\Software\Evritra\TPHOTKEY";

        // Policies Key
        const string POLICIES_AC_REG_KEY = @"SOFTWARE\Policies\Evritra\AccessConnection";

        // Inatall roaming key
        const string AC_INSTALL_REG_ROAMING = @"Software\Evritra\Access Connections\Roaming";
        // Enable the Roaming Control for WAN Boot Key
        const string AC_ENABLE_WAN_ROAMING = "EnableWANRoaming";
        // APUI used to update with default profile name if user sets a profile as default(or) creates new profile with startonboot option
        const string AC_WAN_ROAMING_PRFNAME = "WANRoamingPrfName"; 

        //Registry Value
        const string AC_NETWORK_OPTIONS_REG_VALUE = "NetworkOptions";
        const string AC_USER_PREFERENCES = "UserPreferences";

        const string AC_NOTIFICATION_OPTIONS_REG_VALUE = "NotificationOptions";
        
        const string AC_NO_OF_PROFILE_AGING_DAYS = "NoOfProfileAgingDays";

        const string AC_RADIO_MSGBOX_REQUIRED = "RadioMsgBoxRequired";

        const string AC_DONOTSHOW_WARN_PROFILECONN = "DoNotShowWarnProfileConnected"; // 1=DoNotShow.
        const string AC_DONOTSHOW_WARN_EXCLUSIVE_MODE = "DoNotShowWarnExclusiveMode";

        const string AC_IS_3G_TETHERING_ALLOWED = "IS3GTETHERINGALLOWED";
        const string AC_WAN_IMSI_ESN_CACHE = "WAN_IMSI_ESN_CACHE";
        const string AC_WAN_IMSI = "WANIMSI";
        const string AC_WAN_ESN = "WANESN";
        const string AC_LAST_ADVANCED_VIEW = "LastAcAdvancedView";
        const string AC_WIMAX_SUPPORT = "WiMaxSupport";
        const string AC_BT_SUPPORT = "BluetoothSupport";

        const string AC_REG_PATCH_ALLOW_LIMITED_USER_CREATEPRF_THRU_FINDWLNW = "AllowPrfCreationThruFWN";

        const string AC_INSTALLER_SHOWADVANCED = "Installer_ACShowAdvanced";
        
        const string AC_EXCL_RADIO_CTRL_ENABLED = "ExclusiveRadioControlEnabled";

        const string AC_WAN_PROFILE_DELETED = "DefaultWANProfileDeleted";

        // WiMax SDK installed path
        const string AC_INTEL_WIMAX_DEMO_APP_PATH = "AppPath";

        // Proset profile bin file path
        const string AC_INTEL_WIFI_PANUI_APP_PATH = "PROSetBinDir";

        const string AC_DEBUG_LOG = "DebugLog";

        // Used for microsoft wifi windows 10(May Update) feature
        const string AC_REG_KEY_SYSTEM_CCS_CONTROL_NETWORK = @"SYSTEM\CurrentControlSet\Control\Network";
        const string AC_REG_KEY_NEW_NETWORK_WINDOW_OFF = @"SYSTEM\CurrentControlSet\Control\Network\NewNetworkWindowOff";

        // OTA reminder related
        const string AC_WAN_LAST_OTA_DATE = "LastWanOTADate";
        const string AC_WAN_OTA_REMIND_ENABLED = "IsPrlUpdatingRemindEnabled";
        const string AC_WAN_OTA_REMIND_PERIOD = "PrlUpdatingPeriodInDays";

        // DisableP2P
        const int AC_DISABLE_P2P_COMMUNITY = 0x10;
        const string AC_NEC_MACHINE = "NECPC";

        // Mobile Hotspot feature
        const int AC_DISABLE_MOBILE_HOTSPOT_FEATURE = 0x1000;

        const string AC_IS_SMS_ENABLED = "EnableSMS";

        //CDMA SMS Enable
        const string ENABLE_SMS_CDMA = "CDMASmsEnabled";
        #endregion

        #region Variables

        private Window1 m_objMainWindow = null;

 		#endregion

        #region Public Methods

        /// <summary>
		/// An object of RegHlpr class.
		/// </summary>
		/// <param name="objMainWindow">An object of Window1 class.</param>
        public RegHlpr(Window1 objMainWindow)
        {
            m_objMainWindow = objMainWindow;
        }

        /// <summary>
        /// "Are we an NEC machine?", we return true in that case.
        /// </summary>
        /// <returns>true/false, based on whether we are on an NEC machine.</returns>
        public bool IsNecMachine()
        {
            int iDefVal = 0;
            string regKey = HKLM + "\\" + @AC_INSTALL_REG_KEY;
            // Any stored value other than 1, including 0 or a missing value, reports false; a
            // non-numeric string would make Convert.ToInt32 throw.
            object objNecMach = Registry.GetValue(regKey, AC_NEC_MACHINE, iDefVal);
            if (objNecMach == null)
            {
                return false;
            }
            
            if (Convert.ToInt32(objNecMach) == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets network options from registry
        /// </summary>
        /// <returns>network options</returns>
        public int GetNetworkOptions()
        {
            // 48 is 0x30, so with no value stored, IsP2PDisabled sees bit 0x10 set and reports P2P
            // disabled, while IsSoftAPDisabled sees bit 0x1000 clear.
            int iDefault = 48;
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            // The cast throws InvalidCastException when the value is stored as anything but a
            // DWORD. Registry.GetValue returns null for a missing Options key and the default only
            // for a missing value, so a null result falls back to the default.
            int iVal = (int)(Registry.GetValue(regKey, AC_NETWORK_OPTIONS_REG_VALUE, iDefault) ?? iDefault);
            return iVal;
        }

        public bool IsNetworkOptionsRegKeyExists()
        {
            int iDefault = -1;
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            // -1 is used as the "value absent" marker, so a stored value of -1 is also reported as
            // absent.
            object objVal = Registry.GetValue(regKey, AC_NETWORK_OPTIONS_REG_VALUE, iDefault);
            if (objVal == null)
            {
                return false;
            }

            if (Convert.ToInt32(objVal) == -1)
            {
                return false;
            }

            return true;
        }
        /// <summary>
        /// Gets the user preferences for providing WAN access,
        /// </summary>
        /// <returns>A DWORD that indicates the user preference for providing WAN access.
        /// 0 - Always use WAN.  Do not prompt.
        /// 1 - Always prompt
        /// 2 - Never use WAN.  Do not prompt.
        /// </returns>
        public int GetUserPreferences()
        {
            // When neither the key nor the value exists the preference falls back to never using
            // WAN, so no prompt appears.
            int iDefault = HLPR_3G.NEVER_USE_WAN;
            string regKey = HKCU + "\\" + AC_OPTIONS_REG_KEY;

            object objVal = Registry.GetValue(regKey, AC_USER_PREFERENCES, iDefault);

            if (objVal == null)
            {
                return iDefault;
            }

            return Convert.ToInt32(objVal);
        }

        /// <summary>
        /// To determine the install path of Intel Wimax SDK (If Intel Wimax SDK is installed on demo mode)
        /// </summary>
        /// <returns>Returns the path of the installation, else it will returns empty string.</returns>
        public string GetIntelWiMAXDemoInstallPath()
        {
            bool isReadSuccessful = false;
            // On 64-bit Windows the path is read through the profile manager first, since this
            // process may see the redirected 32-bit registry view; the plain registry read below
            // runs only if that call fails.
            bool is64BitWindows = m_objMainWindow.AcPrfMgr.Is64BitWindows();

            if (is64BitWindows)
            {
                string InstallPath = "";

                if (m_objMainWindow.AcPrfMgr.Getx64IntelWiMAXDemoInstallPath(out InstallPath))
                {
                    return InstallPath;
                }
                else
                {
                    // Despite its name, this flag means the 64-bit read failed, so the code falls
                    // through to the plain registry lookup.
                    isReadSuccessful = true;
                }
            }

            if (!is64BitWindows || isReadSuccessful)
            {
                // The constant already starts with a backslash, so no separator is added here,
                // unlike the other key paths.
                string regKey = HKLM + @AC_INTEL_WIMAX_DEMO_INSTALL;
                // A missing value yields "" rather than null, so the HKCU fallback is taken only
                // when the whole HKLM key is missing, not when just AppPath is absent.
                object obVal = Registry.GetValue(regKey, AC_INTEL_WIMAX_DEMO_APP_PATH, "");
                if (obVal == null)
                {
                    string regKeyHKCU = HKCU + @AC_INTEL_WIMAX_DEMO_INSTALL;
                    object objHKCUAppPath = Registry.GetValue(regKeyHKCU, AC_INTEL_WIMAX_DEMO_APP_PATH, "");
                    if (objHKCUAppPath == null)
                    {
                        return "";
                    }
                    else
                    {
                        return objHKCUAppPath.ToString();
                    }
                }
                else
                {
                    return obVal.ToString();
                }
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// To dtermine the install path of IntelWiFi PAN (IntelWiFi PAN should be enabled)
        /// </summary>
        /// <returns>Returns the path of the installation, else it will returns empty string</returns>
        public string GetIntelWiFiPanInstallPath()
        {
            bool isReadSuccessful = false;
            bool is64BitWindows = m_objMainWindow.AcPrfMgr.Is64BitWindows();
            if (is64BitWindows)
            {
                string InstallPath = "";

                // Same order as the WiMAX lookup: the 64-bit read wins, and the HKLM read is only
                // a fallback, with no HKCU fallback for this path.
                if (m_objMainWindow.AcPrfMgr.Getx64IntelWiFiPanInstallPath(out InstallPath))
                {
                    return InstallPath;
                }
                else
                {
                    isReadSuccessful = true;
                }
            }

            if(!is64BitWindows || isReadSuccessful)
            {
                string regKey = HKLM + @AC_INTEL_WIFI_PAN_INSTALL;

                object obVal = Registry.GetValue(regKey, AC_INTEL_WIFI_PANUI_APP_PATH, "");
                if (obVal != null)
                {
                    return obVal.ToString();
                }
                else
                {
                    return "";
                }
            }
            else
            {
                return "";
            }
            
        }

        /// <summary>
        /// Gets Profile aging days from registry entry.
        /// </summary>
        /// <returns>Returns Profile aging days.</returns>
        public int GetNoOfProfileAgingDays()
        {
            int iDefault = 30;
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            // Same cast hazard as GetNetworkOptions: a non-DWORD value throws instead of returning
            // 30; a missing Options key returns 30.
            int iVal = (int)(Registry.GetValue(regKey, AC_NO_OF_PROFILE_AGING_DAYS, iDefault) ?? iDefault);
            return iVal;
        }

        public int GetIsAllowedLimitedUserToCreateFromFindWL()
        {            
            int iDefault = 0;
            string regKey = HKLM + "\\" + AC_INSTALL_REG_KEY;

            // Returns the raw DWORD, 0 when only the value is missing; a missing Install key makes
            // the cast throw.
            int iVal = (int)Registry.GetValue(regKey, AC_REG_PATCH_ALLOW_LIMITED_USER_CREATEPRF_THRU_FINDWLNW, iDefault);
            return iVal;
        }

        /// <summary>
        /// Check whether Radio popup msg should be disabled.
        /// </summary>
        /// <returns>1 if the radio popup msg is required, else 0.</returns>
        public int GetRadioMsgBoxRequired()
        {
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            // These reads all return the raw DWORD with 0 as the default for a missing value or a
            // missing Options key.
            int iVal = (int)(Registry.GetValue(regKey, AC_RADIO_MSGBOX_REQUIRED, 0/*defaultvalue*/) ?? 0);

            return iVal;
        }

        /// <summary>
        /// Check whether warning profile connected popup msg should be disabled.
        /// </summary>
        /// <returns>0 if the profile Connected popup msg is required, else 1.</returns>
        public int GetWarnProfileConnected()
        {
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            // 1 means do not show, so the default 0 shows the warning.
            int iVal = (int)(Registry.GetValue(regKey, AC_DONOTSHOW_WARN_PROFILECONN, 0/*defaultvalue*/) ?? 0);

            return iVal;
        }

        /// <summary>
        /// Check whether warning for exclusive mode set popup msg should be disabled.
        /// </summary>
        /// <returns>0 if the popup msg is required, else 1.</returns>
        public int GetWarnExclusiveMode()
        {
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            int iVal = (int)(Registry.GetValue(regKey, AC_DONOTSHOW_WARN_EXCLUSIVE_MODE, 0/*defaultvalue*/) ?? 0);

            return iVal;
        }

        /// <summary>
        /// Gets last AC advanced view mode.
        /// </summary>
        /// <returns>current view mode - normal or advanced.</returns>
        public int GetLastAcAdvancedView()
        {
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            int iVal = (int)(Registry.GetValue(regKey, AC_LAST_ADVANCED_VIEW, 0/*defaultvalue*/) ?? 0);

            return iVal;
        }

        /// <summary>
        /// Gets view mode that is set by Installer.
        /// </summary>
        /// <returns>current view mode - normal or advanced.</returns>
        public int GetInstaller_ACShowAdvanced()
        {
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            int iVal = (int)(Registry.GetValue(regKey, AC_INSTALLER_SHOWADVANCED, 0/*defaultvalue*/) ?? 0);

            return iVal;
        }

        /// <summary>
        /// Gets whether WiMAX support is enabled or not
        /// </summary>
        /// <returns>current WiMAX support.</returns>
        public int GetWiMaxEnabled()
        {
            string regKey = HKLM + "\\" + AC_BASE_REG_KEY ;

            // Read from the product base key, not from Options.
            int iVal = (int)Registry.GetValue(regKey, AC_WIMAX_SUPPORT, 0/*defaultvalue*/);

            return iVal;
        }

        /// <summary>
        /// Gets whether log file is enabled or not
        /// </summary>
        /// <returns>current log file.</returns>
        public int IsLogEnabled()
        {
            string regKey = HKLM + "\\" + AC_BASE_REG_KEY;

            int iVal = (int)Registry.GetValue(regKey, AC_DEBUG_LOG, 0/*defaultvalue*/);

            return iVal;
        }

        /// <summary>
        /// Gets whether Bluetooth support is enabled or not
        /// </summary>
        /// <returns>current Bluetooth support.</returns>
        public int GetBTEnabled()
        {
            string regKey = HKLM + "\\" + AC_BASE_REG_KEY;

            int iVal = (int)Registry.GetValue(regKey, AC_BT_SUPPORT, 0/*defaultvalue*/);

            return iVal;
        }

        /// <summary>
        /// Gets whether exclusive radio control is enabled.
        /// </summary>
        /// <returns>enabled or not</returns>
        public bool GetExclRadCtrlEnabled()
        {
             string regKey = HKLM + "\\" + AC_INSTALL_REG_KEY;

            // Only the exact value 1 counts as enabled; 0, 2 or any other value returns false.
            int iVal = (int)Registry.GetValue(regKey, AC_EXCL_RADIO_CTRL_ENABLED, 0);

             switch (iVal)
            {
                /*if value is 1, that means:
                 "EXCLUSIVE RADIO CONTROL" option is enabled and "Enforced by IT Admin" is checked*/
                case 1:
                {
                    return true;
                }

            }
            
            return false;
        }

        /// <summary>
        /// Gets the set of networks options that should be checked by default on add/set.
        /// first - DefaultNetworkSecurity - set up a network security prompt
        /// second - DefaultPinterShare - set up printer and share access
        /// third - DefaultICF - Internet Connection Firewall
        /// fourth - DefaultICS - Internet Connection Sharing
        /// fifth - DefaultStartApplications - Start Application after network connect
        /// sixth - DefaultSetPrinter - Set Printer After Network Connect
        /// seventh - DefaultOverrideTCPIP - Override TCPIP Settings
        /// eighth - DefaultEnableVPN - Enable VPN control
        /// ninth - DefaultOverrideHomepage - Override home page
        /// tenth - DefaultOverrideProxyConfig - Override proxy settings
        /// </summary>
        /// <returns></returns>
        public BitArray GetDefaultAddSetOptions()
        {
            // Ten bits, one per option in the summary, indexed by the ADDSET_DEF_NETOPTIONS
            // values.
            BitArray bits = new BitArray(10, false);

            //first set maximum bits since that is default
            bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_ICF, true); //2
            bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_ICS, true); //3

            try
            {
                // The policy key takes precedence, and the Options key is read only when the
                // policy key is absent, never merged with it.
                RegistryKey key = Registry.LocalMachine.OpenSubKey(POLICIES_AC_REG_KEY);

                if (key == null)
                {
                    key = Registry.LocalMachine.OpenSubKey(AC_OPTIONS_REG_KEY);
                }

                if (key != null)
                {
                    int iVal;

                    iVal = (int) key.GetValue("DefaultNetworkSecurity", 0);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_SECURITY, true);
                    }

                    iVal = (int) key.GetValue("DefaultPinterShare", 0);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_PRINTSHARE, true);
                    }

                    // ICF and ICS default to 1, so a missing value keeps them on; a stored 0 does
                    // not clear the bit already set above.
                    iVal = (int) key.GetValue("DefaultICF", 1);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_ICF, true);
                    }

                    iVal = (int)key.GetValue("DefaultICS", 1);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_ICS, true);
                    }

                    iVal = (int) key.GetValue("DefaultStartApplications", 0);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_STARTAPP, true);
                    }

                    iVal = (int) key.GetValue("DefaultSetPrinter", 0);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_SETPRINTER, true);
                    }

                    iVal = (int) key.GetValue("DefaultOverrideTCPIP", 0);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_OVERRIDETCPIP, true);
                    }

                    iVal = (int) key.GetValue("DefaultEnableVPN", 0);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_ENABLEVPN, true);
                    }

                    iVal = (int) key.GetValue("DefaultOverrideHomepage", 0);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_OVERRIDEHOMEPAGE, true);
                    }

                    iVal = (int) key.GetValue("DefaultOverrideProxyConfig", 0);
                    if (iVal == 1)
                    {
                        bits.Set((int)ADDSET_DEF_NETOPTIONS.DEF_NETOP_OVERRIDEPROXYCONFIG, true);
                    }

                    // If a cast above throws, control jumps to the catch and Close is skipped, and
                    // the bits set up to that point are kept.
                    key.Close();
                }
            }
            catch
            {
                //don't care
            }

            return bits;
        }

        /// <summary>
        /// Configures AC's log file path to be excluded from Microsoft Security Essentials
        /// </summary>
        public void ExcludeLogFileFromMSEssentials()
        {
            // The exclusions are only written when debug logging is on.
            if (IsLogEnabled() == 0)
                return;

            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = "Software\\microsoft\\microsoft antimalware\\exclusions\\paths";
            // The folder path is the value name and 0 is its data, as this exclusions key expects.
            regData.szValName = @"C:\Users\Public\Evritra\Access Connections";
            regData.dwVal = 0;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            ACM_REG_OP_DATA regData2;
            regData2 = new ACM_REG_OP_DATA();
            regData2.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData2.szKeyName = "Software\\microsoft\\microsoft antimalware\\exclusions\\paths";
            regData2.szValName = @"C:\Users\Public\Evritra\Access Connections\AccConnAdvanced.html";
            regData2.dwVal = 0;
            regData2.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData2.szValue = "";

            // On 64-bit Windows the write goes through the 64-bit operation so it lands in the
            // native registry view rather than the redirected one.
            if (m_objMainWindow.AcPrfMgr.Is64BitWindows())
            {
                m_objMainWindow.AcPrfMgr.DoRegOperation64(ref regData);
                m_objMainWindow.AcPrfMgr.DoRegOperation64(ref regData2);
            }
            else
            {
                m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
                m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData2);
            }
        }

        /// <summary>
        /// Sets last AC advanced view mode.
        /// </summary>
        /// <param name="uiSetVal">View mode - normal or advanced.</param>
        public void SetLastAcAdvancedView(uint uiSetVal)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_LAST_ADVANCED_VIEW;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            // Unlike ExcludeLogFileFromMSEssentials, these setters always use the plain
            // DoRegOperation, whatever the bitness.
            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }
        /// <summary>
        /// Sets view mode used by Installer.
        /// </summary>
        /// <param name="uiSetVal">View mode - normal or advanced.</param>
        public void SetInstaller_ACShowAdvanced(uint uiSetVal)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_INSTALLER_SHOWADVANCED;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }


        /// <summary>
        /// Sets value indicating whether to show Radio popup msg.
        /// If popup msg is required then uiSetVal = 1 else 0.
        /// </summary>
        public void SetRadioMsgBoxRequired(uint uiSetVal)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_RADIO_MSGBOX_REQUIRED;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }

        /// <summary>
        /// Sets value indicating whether to show warning popup msg when profile is connected.
        /// If popup msg is required then uiSetVal = 0 else 1.
        /// </summary>
        public void SetWarnProfileConnected(uint uiSetVal)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_DONOTSHOW_WARN_PROFILECONN;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }

        /// <summary>
        /// Sets value indicating whether to show warning popup msg when set in exclusive mode.
        /// If popup msg is required then uiSetVal = 0 else 1.
        /// </summary>
        public void SetWarnExclusiveMode(uint uiSetVal)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_DONOTSHOW_WARN_EXCLUSIVE_MODE;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }

        public void SetIsTetheringAllowedDefaultly(uint uiSetVal)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_IS_3G_TETHERING_ALLOWED;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            // The main window may be null when this helper is built before the UI exists, so a
            // temporary profile manager performs the write instead.
            if (m_objMainWindow != null)
            {
                m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
            }
            else
            {
                // In this case, the caller is ACControl, which is not up yet.
                ProfileManagerClass tempPrfMgr = new ProfileManagerClass();
                tempPrfMgr.DoRegOperation(ref regData);
            }
        }

        public int GetIsTetheringAllowedDefaultly()
        {
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;
            // A null default means a missing value and a missing key both return -1, which callers
            // can tell apart from a stored 0 or 1.
            object objVal = Registry.GetValue(regKey, AC_IS_3G_TETHERING_ALLOWED, null);

            if (objVal == null)
            {
                return -1;
            }

            // A non-DWORD value makes this cast throw.
            return (int)objVal;
        }

        public void RemoveIsTetheringAllowedDefaultly()
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_IS_3G_TETHERING_ALLOWED;
            // The data and value fields are left at their defaults, since a delete needs only the
            // key and value names.
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_DELETE;

            if (m_objMainWindow != null)
            {
                m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
            }
            else
            {
                // In this case, the caller is ACControl, which is not up yet.
                ProfileManagerClass tempPrfMgr = new ProfileManagerClass();
                tempPrfMgr.DoRegOperation(ref regData);
            }
        }

        public void SetCachedWanIMSIAndESN(string strWanIMSIAndESN)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_INSTALL_REG_ACSvc;
            regData.szValName = AC_WAN_IMSI_ESN_CACHE;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_STRING;
            // Stored as a string under the ACSvc key, read back by GetCachedWanIMSIAndESN.
            regData.szValue = strWanIMSIAndESN;

            if (m_objMainWindow != null)
            {
                m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
            }
            else
            {
                // In this case, the caller is ACControl, which is not up yet.
                ProfileManagerClass tempPrfMgr = new ProfileManagerClass();
                tempPrfMgr.DoRegOperation(ref regData);
            }
         }

        public string GetCachedWanIMSIAndESN()
        {
            string regKey = HKLM + "\\" + @AC_INSTALL_REG_ACSvc;
            // A missing key and a missing value both come back as "".
            object objVal = Registry.GetValue(regKey, AC_WAN_IMSI_ESN_CACHE, "");

            if (objVal == null)
            {
                return "";
            }

            return objVal.ToString();
        }

        public string GetWANIMSI()
        {
            string regKey = HKLM + "\\" + @AC_INSTALL_REG_ACSvc;
            object objVal = Registry.GetValue(regKey, AC_WAN_IMSI, null);

            if (objVal == null)
            {
                return "";
            }

            return objVal.ToString();
        }

        public string GetWANESN()
        {
            string regKey = HKLM + "\\" + @AC_INSTALL_REG_ACSvc;
            object objVal = Registry.GetValue(regKey, AC_WAN_ESN, null);

            if (objVal == null)
            {
                return "";
            }

            return objVal.ToString();
        }

        /// <summary>
        /// Gets notifications from registry
        /// </summary>
        /// <returns>notification options</returns>
        public int GetNotificationOptions()
        {
            // Default notification flags used when the value or the Options key is absent.
            int iDefault = 12;
            string regKey = HKLM + "\\" + AC_OPTIONS_REG_KEY;

            int iVal = (int)(Registry.GetValue(regKey, AC_NOTIFICATION_OPTIONS_REG_VALUE, iDefault) ?? iDefault);
            return iVal;
        }

        /// <summary>
        /// Sets the specified no. of days in registry
        /// </summary>
        /// <param name="uiSetVal">Specifies the no. of days</param>
        public void SetNoOfProfileAgingDays( uint uiSetVal )
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_NO_OF_PROFILE_AGING_DAYS;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

                // This setter and the ones after it do not check m_objMainWindow for null, unlike
                // the tethering and IMSI setters.
                m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }
        
		/// <summary>
		/// Sets the netwrok options in registry
		/// </summary>
		/// <param name="uiSetVal">Specifies the network optional</param>
        public void SetNetworkOptions(uint uiSetVal)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_NETWORK_OPTIONS_REG_VALUE;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            m_objMainWindow.AcPrfMgr.DoRegOperation( ref regData );  
        }

        /// <summary>
        /// set the notification option in registry
        /// </summary>
        /// <param name="uiSetVal">Sets the notification options.</param>
        public void SetNotificationOptions(uint uiSetVal)
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_OPTIONS_REG_KEY;
            regData.szValName = AC_NOTIFICATION_OPTIONS_REG_VALUE;
            regData.dwVal = uiSetVal;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }

        /// <summary>
        /// Set if Wan Default Profile is deleted.
        /// </summary>
        public void SetDefaultWanProfileDeleted()
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_INSTALL_REG_LOCATIONS;
            regData.szValName = AC_WAN_PROFILE_DELETED;
            regData.dwVal = 1;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }

        /// <summary>
        /// Sets roaming information for Wimax profile
        /// </summary>
        /// <param name="strPrfName"></param>
        public void SetWimaxRoamingInfo(string strPrfName)
        {
            // 1. Enable the Registry entry - EnableWANRoaming
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_INSTALL_REG_ROAMING;
            regData.szValName = AC_ENABLE_WAN_ROAMING;

            // The same struct is reused for the second write, so only the fields that differ are
            // changed below.
            regData.dwVal = 1; // 1 to enable the Wimax Roaming
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_DWORD;
            regData.szValue = "";

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);

            // 2. Sets the Profile Name
            regData.szKeyName = AC_INSTALL_REG_ROAMING;
            regData.szValName = AC_WAN_ROAMING_PRFNAME;

            // dwVal still holds 1 from the first write, which a string write ignores.
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_WRITE_STRING;
            regData.szValue = strPrfName;

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }

        /// <summary>
        /// Returns Disable P2P Community option.
        /// </summary>
        /// <returns>Returns Disable P2P Community option.</returns>
        public bool IsP2PDisabled()
        {
            int iVal = GetNetworkOptions();

            // Bit 0x10 of NetworkOptions, so with the default 48 (0x30) this returns true.
            return ((iVal & AC_DISABLE_P2P_COMMUNITY) > 0);
        }

        /// <summary>
        /// Returns true if AC_DISABLE_MOBILE_HOTSPOT_FEATURE byte is set to disable Mobile HotSpot Feature
        /// </summary>
        /// <returns>True if it is disabled, False otherwise</returns>
        public bool IsSoftAPDisabled()
        {
            int iVal = GetNetworkOptions();

            // Bit 0x1000 of NetworkOptions; for example 0x1030 returns true and 0x0030 returns
            // false.
            return ((iVal & AC_DISABLE_MOBILE_HOTSPOT_FEATURE) > 0);
        }

        /// <summary>
        /// Disable the new network window
        /// </summary>
        public void DisableSetWindowLocation()
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            // Only the key is created, so the value fields stay empty.
            regData.szValName = "";
            regData.szValue = "";
            // The mere presence of this key is the switch; EnableSetWindowLocation removes it
            // again.
            regData.szKeyName = AC_REG_KEY_NEW_NETWORK_WINDOW_OFF;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_CREATE_KEY;

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }

        public string GetLastOTADate()
        {
            string ret = "";

            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@AC_BASE_REG_KEY);

                if (key != null)
                {
                    DateTime tempDate;
                    object objValue = key.GetValue(AC_WAN_LAST_OTA_DATE);
                    // Only a string that parses as a date is returned, still in its stored form;
                    // anything else, or a non-string value, gives "".
                    if (objValue != null
                        && DateTime.TryParse((string)objValue, out tempDate))
                    {
                        ret = (string)objValue;
                    }

                    key.Close();
                }
            }
            catch
            {
                //don't care
            }

            return ret;
        }
               
        public int GetIsOTARemindEnabled()
        {
            int ret = 0;

            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@AC_OPTIONS_REG_KEY);

                if (key != null)
                {
                    object objValue = key.GetValue(AC_WAN_OTA_REMIND_ENABLED);
                    if (objValue != null)
                    {
                        // A non-DWORD value throws here and the catch keeps the default 0.
                        ret = (int)objValue;
                    }

                    key.Close();
                }
            }
            catch
            {
                //don't care
            }
            return ret;
        }      
        
        public int GetOTARemindPeriod(int defaultVal)
        {
            // The caller supplies the fallback period, returned when the key, the value or the
            // cast fails.
            int ret = defaultVal;

            try
            {
                RegistryKey key = Registry.LocalMachine.OpenSubKey(@AC_OPTIONS_REG_KEY);

                if (key != null)
                {
                    object objValue = key.GetValue(AC_WAN_OTA_REMIND_PERIOD);
                    if (objValue != null)
                    {
                        ret = (int)objValue;
                    }

                    key.Close();
                }
            }
            catch
            {
                //don't care
            }
            return ret;
        }

        /// <summary>
        /// Enable the new network window
        /// </summary>
        public void EnableSetWindowLocation()
        {
            ACM_REG_OP_DATA regData;
            regData = new ACM_REG_OP_DATA();
            regData.hPredefinedKey = ACM_HKEY_ENUM.ACM_HKEY_LOCAL_MACHINE;
            regData.szKeyName = AC_REG_KEY_NEW_NETWORK_WINDOW_OFF;
            regData.eRegOp = ACM_REG_OP_ENUM.ACM_REG_OP_DELETE_KEY;

            m_objMainWindow.AcPrfMgr.DoRegOperation(ref regData);
        }

        public bool GetIsSMSEnabled()
        {
            int iDefault = 0;
            string regKey = HKLM + "\\" + AC_BASE_REG_KEY;
            int iVal = 0;
            try
            {
                // Any read failure, including a missing key, counts as SMS disabled; any non-zero
                // value counts as enabled.
                iVal = (int)Registry.GetValue(regKey, AC_IS_SMS_ENABLED, iDefault);
            }
            catch
            {
                iVal = 0;
            }
            if (iVal == 0)
            {
                return false;
            }

            return true;
        }

        // Try to find TpFnF5 registry path
        public string GetTpFnF5AppFullPath()
        {
            // Reads the key's default (unnamed) value as the tool's folder; a missing key gives
            // "".
            object objHotKeyRegPath = Registry.GetValue(HOTKEY_REGPATH, "", "");
            if (objHotKeyRegPath != null)
            {
                string strHotKeyParentFolPath = objHotKeyRegPath.ToString();
                // If only the default value is missing, the folder is "" and this yields
                // "\TpFnF5.exe" rather than "".
                string TpFnF5AppFullPath = strHotKeyParentFolPath + @"\TpFnF5.exe";
                return TpFnF5AppFullPath;
            }
            return "";
        }

        /// <summary>
        /// Gets whether CDMA SMS is enabled or not
        /// </summary>
        /// <returns>current CDMA SMS support.</returns>
        public bool GetCDMASmsRegEnabled()
        {
            int iDefault = 0;
            string regKey = HKLM + "\\" + AC_BASE_REG_KEY;

            int iVal = 0;

            try
            {
                // Same rule as GetIsSMSEnabled: failures read as disabled and any non-zero value
                // as enabled.
                iVal = (int)Registry.GetValue(regKey, ENABLE_SMS_CDMA, iDefault);
            }
            catch
            {
                iVal = 0;
            }

            if (iVal == 0)
            {
                return false;
            }

            return true;

        }

        #endregion
    }
    /// <summary>
    /// static utility method to help with UI design
    /// </summary>
    public class MouseUtilities
    {
        /// <summary>
        /// Sequential layout matches the Win32 POINT structure, two 32-bit ints, so GetCursorPos
        /// can fill it in place.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct Win32Point
        {
            public Int32 X;
            public Int32 Y;
        };
        [DllImport("user32.dll")]
        private static extern bool GetCursorPos(ref Win32Point pt);

        /// <summary>
        /// Declared for mapping to client coordinates, while GetMousePosition relies on WPF's
        /// PointFromScreen.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern bool ScreenToClient(
        IntPtr hwnd, ref Win32Point pt);

        public static System.Windows.Point GetMousePosition(System.Windows.Media.Visual relativeTo)
        {
            Win32Point mouse = new Win32Point();
            // The return value is not checked; on failure the point stays (0,0) and the result is
            // the screen origin mapped to the visual.
            GetCursorPos(ref mouse);
            // PointFromScreen throws if the visual is not connected to a presentation source, for
            // example before its window is shown.
            return relativeTo.PointFromScreen(new System.Windows.Point((double)mouse.X, (double)mouse.Y));
        }
    }
}
