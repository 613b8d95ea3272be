namespace Access_Connections.Resource
{
    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    internal class AccessConnectionsResource
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AccessConnectionsResource()
        {
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager("Access_Connections.Resource.AccessConnectionsResource", typeof(AccessConnectionsResource).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AC_TITLE_ADVANCED
        {
            get
            {
                return ResourceManager.GetString("AC_TITLE_ADVANCED", resourceCulture);
            }
        }

        internal static string AC_TITLE_BASIC
        {
            get
            {
                return ResourceManager.GetString("AC_TITLE_BASIC", resourceCulture);
            }
        }

        internal static string ACCCOUNT_INFO_AND_ACTIVATION
        {
            get
            {
                return ResourceManager.GetString("ACCCOUNT_INFO_AND_ACTIVATION", resourceCulture);
            }
        }
        
        internal static string AccessConnections
        {
            get
            {
                return ResourceManager.GetString("AccessConnections", resourceCulture);
            }
        }
        
        internal static string ACCOUNT_INFO
        {
            get
            {
                return ResourceManager.GetString("ACCOUNT_INFO", resourceCulture);
            }
        }
        
        internal static string ACSMS
        {
            get
            {
                return ResourceManager.GetString("ACSMS", resourceCulture);
            }
        }

        internal static string ACTIVEPROFILE_CANNOT_DELETE_MULTIPLE
        {
            get
            {
                return ResourceManager.GetString("ACTIVEPROFILE_CANNOT_DELETE_MULTIPLE", resourceCulture);
            }
        }

        internal static string ACTIVEPROFILE_CANNOT_DELETE_SINGLE
        {
            get
            {
                return ResourceManager.GetString("ACTIVEPROFILE_CANNOT_DELETE_SINGLE", resourceCulture);
            }
        }
        
        internal static string ADSL
        {
            get
            {
                return ResourceManager.GetString("ADSL", resourceCulture);
            }
        }
        
        internal static string ADVANCED
        {
            get
            {
                return ResourceManager.GetString("ADVANCED", resourceCulture);
            }
        }

        internal static string ADVANCED_OPTIONS_HINT
        {
            get
            {
                return ResourceManager.GetString("ADVANCED_OPTIONS_HINT", resourceCulture);
            }
        }
        
        internal static string ADVANCED_OPTIONS_LABLE
        {
            get
            {
                return ResourceManager.GetString("ADVANCED_OPTIONS_LABLE", resourceCulture);
            }
        }
        
        internal static string ADVANCED_OPTIONS_TITLE
        {
            get
            {
                return ResourceManager.GetString("ADVANCED_OPTIONS_TITLE", resourceCulture);
            }
        }

        internal static string AIRPLANE_MODE_OFF
        {
            get
            {
                return ResourceManager.GetString("AIRPLANE_MODE_OFF", resourceCulture);
            }
        }

        internal static string AIRPLANE_MODE_ON
        {
            get
            {
                return ResourceManager.GetString("AIRPLANE_MODE_ON", resourceCulture);
            }
        }

        internal static string APP_MISSING
        {
            get
            {
                return ResourceManager.GetString("APP_MISSING", resourceCulture);
            }
        }

        internal static string AUTH_8021X
        {
            get
            {
                return ResourceManager.GetString("AUTH_8021X", resourceCulture);
            }
        }
        
        internal static string AUTO_RESTART_DESCRIPTION
        {
            get
            {
                return ResourceManager.GetString("AUTO_RESTART_DESCRIPTION", resourceCulture);
            }
        }

        internal static string BASIC
        {
            get
            {
                return ResourceManager.GetString("BASIC", resourceCulture);
            }
        }

        internal static string BT_AUDIO_BOND_FAILED
        {
            get
            {
                return ResourceManager.GetString("BT_AUDIO_BOND_FAILED", resourceCulture);
            }
        }

        internal static string BT_AUDIO_CONN_FAIL
        {
            get
            {
                return ResourceManager.GetString("BT_AUDIO_CONN_FAIL", resourceCulture);
            }
        }

        internal static string BT_AUDIO_SET_DEFAULT
        {
            get
            {
                return ResourceManager.GetString("BT_AUDIO_SET_DEFAULT", resourceCulture);
            }
        }

        internal static string BT_BLUETOOTH
        {
            get
            {
                return ResourceManager.GetString("BT_BLUETOOTH", resourceCulture);
            }
        }
        internal static string BT_BOND_DLG_DEVICE_NAME
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_DLG_DEVICE_NAME", resourceCulture);
            }
        }

        internal static string BT_BOND_DLG_MSG
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_DLG_MSG", resourceCulture);
            }
        }

        internal static string BT_BOND_DLG_NO_PASSKEY
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_DLG_NO_PASSKEY", resourceCulture);
            }
        }

        internal static string BT_BOND_DLG_PASSKEY
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_DLG_PASSKEY", resourceCulture);
            }
        }

        internal static string BT_BOND_DLG_TITLE
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_DLG_TITLE", resourceCulture);
            }
        }

        internal static string BT_BOND_FAILED
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_FAILED", resourceCulture);
            }
        }

        internal static string BT_BOND_INFO
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_INFO", resourceCulture);
            }
        }

        internal static string BT_BOND_MENU_UNPAIR
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_MENU_UNPAIR", resourceCulture);
            }
        }

        internal static string BT_BOND_PASSKEY_EMPTY
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_PASSKEY_EMPTY", resourceCulture);
            }
        }

        internal static string BT_BOND_PASSKEY_KEYBOARD
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_PASSKEY_KEYBOARD", resourceCulture);
            }
        }

        internal static string BT_BOND_TABLE_FULL_UNPAIR_INFO
        {
            get
            {
                return ResourceManager.GetString("BT_BOND_TABLE_FULL_UNPAIR_INFO", resourceCulture);
            }
        }

        internal static string BT_Cancel
        {
            get
            {
                return ResourceManager.GetString("BT_Cancel", resourceCulture);
            }
        }
        internal static string BT_DUN
        {
            get
            {
                return ResourceManager.GetString("BT_DUN", resourceCulture);
            }
        }

        internal static string BT_DUN_ERROR
        {
            get
            {
                return ResourceManager.GetString("BT_DUN_ERROR", resourceCulture);
            }
        }

        internal static string BT_DUN_MENU_DUN
        {
            get
            {
                return ResourceManager.GetString("BT_DUN_MENU_DUN", resourceCulture);
            }
        }

        internal static string BT_FIND_DEVICES
        {
            get
            {
                return ResourceManager.GetString("BT_FIND_DEVICES", resourceCulture);
            }
        }

        internal static string BT_FIND_DEVICES_INFO_DEVICE_NOTFOUND
        {
            get
            {
                return ResourceManager.GetString("BT_FIND_DEVICES_INFO_DEVICE_NOTFOUND", resourceCulture);
            }
        }

        internal static string BT_FTP_RECEIVE_FAILURE
        {
            get
            {
                return ResourceManager.GetString("BT_FTP_RECEIVE_FAILURE", resourceCulture);
            }
        }

        internal static string BT_FTP_RECEIVE_SUCCESS
        {
            get
            {
                return ResourceManager.GetString("BT_FTP_RECEIVE_SUCCESS", resourceCulture);
            }
        }

        internal static string BT_FTP_RECEIVE_TITLE
        {
            get
            {
                return ResourceManager.GetString("BT_FTP_RECEIVE_TITLE", resourceCulture);
            }
        }

        internal static string BT_FTP_SEND_FAILURE
        {
            get
            {
                return ResourceManager.GetString("BT_FTP_SEND_FAILURE", resourceCulture);
            }
        }

        internal static string BT_FTP_SEND_RECEIVE_SUPPORT
        {
            get
            {
                return ResourceManager.GetString("BT_FTP_SEND_RECEIVE_SUPPORT", resourceCulture);
            }
        }

        internal static string BT_FTP_SEND_SUCCESS
        {
            get
            {
                return ResourceManager.GetString("BT_FTP_SEND_SUCCESS", resourceCulture);
            }
        }

        internal static string BT_FTP_SEND_TITLE
        {
            get
            {
                return ResourceManager.GetString("BT_FTP_SEND_TITLE", resourceCulture);
            }
        }

        internal static string BT_FTP_SEND_TODEVICE
        {
            get
            {
                return ResourceManager.GetString("BT_FTP_SEND_TODEVICE", resourceCulture);
            }
        }

        internal static string BT_OK
        {
            get
            {
                return ResourceManager.GetString("BT_OK", resourceCulture);
            }
        }

        internal static string BT_PROGBAR_FIND
        {
            get
            {
                return ResourceManager.GetString("BT_PROGBAR_FIND", resourceCulture);
            }
        }

        internal static string BT_PROGBAR_FTP_FILESAVE
        {
            get
            {
                return ResourceManager.GetString("BT_PROGBAR_FTP_FILESAVE", resourceCulture);
            }
        }

        internal static string BT_PROGBAR_FTP_RECEIVE_FILE
        {
            get
            {
                return ResourceManager.GetString("BT_PROGBAR_FTP_RECEIVE_FILE", resourceCulture);
            }
        }

        internal static string BT_PROGBAR_FTP_RECEIVE_LISTFILES
        {
            get
            {
                return ResourceManager.GetString("BT_PROGBAR_FTP_RECEIVE_LISTFILES", resourceCulture);
            }
        }

        internal static string BT_PROGBAR_FTP_SEND
        {
            get
            {
                return ResourceManager.GetString("BT_PROGBAR_FTP_SEND", resourceCulture);
            }
        }

        internal static string BT_PROGBAR_UNBOND
        {
            get
            {
                return ResourceManager.GetString("BT_PROGBAR_UNBOND", resourceCulture);
            }
        }

        internal static string BT_RADIO_OFF
        {
            get
            {
                return ResourceManager.GetString("BT_RADIO_OFF", resourceCulture);
            }
        }

        internal static string BT_SERVICE_MENU_NOTFOUND
        {
            get
            {
                return ResourceManager.GetString("BT_SERVICE_MENU_NOTFOUND", resourceCulture);
            }
        }

        internal static string BT_SERVICE_SEARCH
        {
            get
            {
                return ResourceManager.GetString("BT_SERVICE_SEARCH", resourceCulture);
            }
        }

        internal static string BUILD
        {
            get
            {
                return ResourceManager.GetString("BUILD", resourceCulture);
            }
        }

        internal static string CANCEL
        {
            get
            {
                return ResourceManager.GetString("CANCEL", resourceCulture);
            }
        }

        internal static string CHANGE_CONFIGURATION_AND_RESTART_SOFTAP
        {
            get
            {
                return ResourceManager.GetString("CHANGE_CONFIGURATION_AND_RESTART_SOFTAP", resourceCulture);
            }
        }
        
        internal static string CHANNEL
        {
            get
            {
                return ResourceManager.GetString("CHANNEL", resourceCulture);
            }
        }
        
        internal static string CKIP_104
        {
            get
            {
                return ResourceManager.GetString("CKIP_104", resourceCulture);
            }
        }
        
        internal static string CKIP_40
        {
            get
            {
                return ResourceManager.GetString("CKIP_40", resourceCulture);
            }
        }
        
        internal static string COMPUTER_NAME
        {
            get
            {
                return ResourceManager.GetString("COMPUTER_NAME", resourceCulture);
            }
        }
        
        internal static string CONFI_GURATION
        {
            get
            {
                return ResourceManager.GetString("CONFI_GURATION", resourceCulture);
            }
        }
        
        internal static string CONFIGURATION
        {
            get
            {
                return ResourceManager.GetString("CONFIGURATION", resourceCulture);
            }
        }
        
        internal static string CONFIGURE_NOW
        {
            get
            {
                return ResourceManager.GetString("CONFIGURE_NOW", resourceCulture);
            }
        }

        internal static string CONFIGURE_NOW_ADVANCED
        {
            get
            {
                return ResourceManager.GetString("CONFIGURE_NOW_ADVANCED", resourceCulture);
            }
        }
        
        internal static string CONFIGURED_BY_WINDOWS
        {
            get
            {
                return ResourceManager.GetString("CONFIGURED_BY_WINDOWS", resourceCulture);
            }
        }
        
        internal static string Connect
        {
            get
            {
                return ResourceManager.GetString("Connect", resourceCulture);
            }
        }

        internal static string CONNECT_TO_INTERNET
        {
            get
            {
                return ResourceManager.GetString("CONNECT_TO_INTERNET", resourceCulture);
            }
        }

        internal static string CONNECT_TO_INTERNET_BEFORE_START_SOFTAP
        {
            get
            {
                return ResourceManager.GetString("CONNECT_TO_INTERNET_BEFORE_START_SOFTAP", resourceCulture);
            }
        }

        internal static string ConnectAccessKey
        {
            get
            {
                return ResourceManager.GetString("ConnectAccessKey", resourceCulture);
            }
        }

        internal static string ConnectedDiagnostics
        {
            get
            {
                return ResourceManager.GetString("ConnectedDiagnostics", resourceCulture);
            }
        }

        internal static string CONNECTION_LOG
        {
            get
            {
                return ResourceManager.GetString("CONNECTION_LOG", resourceCulture);
            }
        }

        internal static string Create
        {
            get
            {
                return ResourceManager.GetString("Create", resourceCulture);
            }
        }

        internal static string CREATE_DISTPACK_TABLET
        {
            get
            {
                return ResourceManager.GetString("CREATE_DISTPACK_TABLET", resourceCulture);
            }
        }
        
        internal static string DAYS
        {
            get
            {
                return ResourceManager.GetString("DAYS", resourceCulture);
            }
        }
        
        internal static string DELETE
        {
            get
            {
                return ResourceManager.GetString("DELETE", resourceCulture);
            }
        }

        internal static string DETAILS
        {
            get
            {
                return ResourceManager.GetString("DETAILS", resourceCulture);
            }
        }

        internal static string DHCP_SETTINGS
        {
            get
            {
                return ResourceManager.GetString("DHCP_SETTINGS", resourceCulture);
            }
        }
                
        internal static string DIAL_UP
        {
            get
            {
                return ResourceManager.GetString("DIAL_UP", resourceCulture);
            }
        }
        
        internal static string Disabled
        {
            get
            {
                return ResourceManager.GetString("Disabled", resourceCulture);
            }
        }
        
        internal static string Disconnect
        {
            get
            {
                return ResourceManager.GetString("Disconnect", resourceCulture);
            }
        }

        internal static string DisconnectAccessKey
        {
            get
            {
                return ResourceManager.GetString("DisconnectAccessKey", resourceCulture);
            }
        }

        internal static string DisconnectedDiagnostics
        {
            get
            {
                return ResourceManager.GetString("DisconnectedDiagnostics", resourceCulture);
            }
        }
        
        internal static string DisconnectedStatus
        {
            get
            {
                return ResourceManager.GetString("DisconnectedStatus", resourceCulture);
            }
        }
        
        internal static string DISCONNECTING
        {
            get
            {
                return ResourceManager.GetString("DISCONNECTING", resourceCulture);
            }
        }
        
        internal static string DOTNET_MISSING_INFORMATION
        {
            get
            {
                return ResourceManager.GetString("DOTNET_MISSING_INFORMATION", resourceCulture);
            }
        }
        
        internal static string EDIT
        {
            get
            {
                return ResourceManager.GetString("EDIT", resourceCulture);
            }
        }

        internal static string ENABLE_AUTO_RESTART
        {
            get
            {
                return ResourceManager.GetString("ENABLE_AUTO_RESTART", resourceCulture);
            }
        }
        
        internal static string Enabled
        {
            get
            {
                return ResourceManager.GetString("Enabled", resourceCulture);
            }
        }
        
        internal static string ENCRYPTED
        {
            get
            {
                return ResourceManager.GetString("ENCRYPTED", resourceCulture);
            }
        }

        internal static string ENCRYPTION
        {
            get
            {
                return ResourceManager.GetString("ENCRYPTION", resourceCulture);
            }
        }
        
        internal static string FIND
        {
            get
            {
                return ResourceManager.GetString("FIND", resourceCulture);
            }
        }
        
        internal static string FIND_AGAIN
        {
            get
            {
                return ResourceManager.GetString("FIND_AGAIN", resourceCulture);
            }
        }

        internal static string FINDWLAN_BLOCKED
        {
            get
            {
                return ResourceManager.GetString("FINDWLAN_BLOCKED", resourceCulture);
            }
        }

        internal static string GRAPHICAL
        {
            get
            {
                return ResourceManager.GetString("GRAPHICAL", resourceCulture);
            }
        }

        internal static string HELP_ME_FIX_THIS
        {
            get
            {
                return ResourceManager.GetString("HELP_ME_FIX_THIS", resourceCulture);
            }
        }

        internal static string HEX
        {
            get
            {
                return ResourceManager.GetString("HEX", resourceCulture);
            }
        }
        
        internal static string HOME_NETWORK
        {
            get
            {
                return ResourceManager.GetString("HOME_NETWORK", resourceCulture);
            }
        }
        
        internal static string ICS_PROHIBITED_BY_ACPROFILE
        {
            get
            {
                return ResourceManager.GetString("ICS_PROHIBITED_BY_ACPROFILE", resourceCulture);
            }
        }
                
        internal static string ICS_PROHIBITED_BY_CARRIER
        {
            get
            {
                return ResourceManager.GetString("ICS_PROHIBITED_BY_CARRIER", resourceCulture);
            }
        }
        
        internal static string IDS_3G
        {
            get
            {
                return ResourceManager.GetString("IDS_3G", resourceCulture);
            }
        }
        
        internal static string IDS_ANALOG
        {
            get
            {
                return ResourceManager.GetString("IDS_ANALOG", resourceCulture);
            }
        }
        
        internal static string IDS_CDMA1X
        {
            get
            {
                return ResourceManager.GetString("IDS_CDMA1X", resourceCulture);
            }
        }

        internal static string IDS_CDMAEVDO
        {
            get
            {
                return ResourceManager.GetString("IDS_CDMAEVDO", resourceCulture);
            }
        }

        internal static string IDS_CINGULAR
        {
            get
            {
                return ResourceManager.GetString("IDS_CINGULAR", resourceCulture);
            }
        }
        
        internal static string IDS_CIRCUITSWITCHED
        {
            get
            {
                return ResourceManager.GetString("IDS_CIRCUITSWITCHED", resourceCulture);
            }
        }

        internal static string IDS_COMBINED
        {
            get
            {
                return ResourceManager.GetString("IDS_COMBINED", resourceCulture);
            }
        }

        internal static string IDS_DIGITAL
        {
            get
            {
                return ResourceManager.GetString("IDS_DIGITAL", resourceCulture);
            }
        }
        
        internal static string IDS_EDGE
        {
            get
            {
                return ResourceManager.GetString("IDS_EDGE", resourceCulture);
            }
        }
        
        internal static string IDS_GPRS
        {
            get
            {
                return ResourceManager.GetString("IDS_GPRS", resourceCulture);
            }
        }
        
        internal static string IDS_HOME
        {
            get
            {
                return ResourceManager.GetString("IDS_HOME", resourceCulture);
            }
        }
        
        internal static string IDS_HSDPA
        {
            get
            {
                return ResourceManager.GetString("IDS_HSDPA", resourceCulture);
            }
        }

        internal static string IDS_HSPA_PLUS
        {
            get
            {
                return ResourceManager.GetString("IDS_HSPA_PLUS", resourceCulture);
            }
        }

        internal static string IDS_INVALID_PROFILE
        {
            get
            {
                return ResourceManager.GetString("IDS_INVALID_PROFILE", resourceCulture);
            }
        }

        internal static string IDS_KDDI
        {
            get
            {
                return ResourceManager.GetString("IDS_KDDI", resourceCulture);
            }
        }

        internal static string IDS_KPN
        {
            get
            {
                return ResourceManager.GetString("IDS_KPN", resourceCulture);
            }
        }

        internal static string IDS_LTE
        {
            get
            {
                return ResourceManager.GetString("IDS_LTE", resourceCulture);
            }
        }

        internal static string IDS_NEED_USER_CREDENTIALS_CONFIRMATION
        {
            get
            {
                return ResourceManager.GetString("IDS_NEED_USER_CREDENTIALS_CONFIRMATION", resourceCulture);
            }
        }
        
        internal static string IDS_NONE
        {
            get
            {
                return ResourceManager.GetString("IDS_NONE", resourceCulture);
            }
        }
        
        internal static string IDS_ROAMING
        {
            get
            {
                return ResourceManager.GetString("IDS_ROAMING", resourceCulture);
            }
        }
        
        internal static string IDS_SMARTONE
        {
            get
            {
                return ResourceManager.GetString("IDS_SMARTONE", resourceCulture);
            }
        }
        
        internal static string IDS_SPRINT
        {
            get
            {
                return ResourceManager.GetString("IDS_SPRINT", resourceCulture);
            }
        }
        
        internal static string IDS_STRING_NOTUNIQUE
        {
            get
            {
                return ResourceManager.GetString("IDS_STRING_NOTUNIQUE", resourceCulture);
            }
        }
        
        internal static string IDS_SWISSCOM
        {
            get
            {
                return ResourceManager.GetString("IDS_SWISSCOM", resourceCulture);
            }
        }

        internal static string IDS_TELUS
        {
            get
            {
                return ResourceManager.GetString("IDS_TELUS", resourceCulture);
            }
        }

        internal static string IDS_VERIZON
        {
            get
            {
                return ResourceManager.GetString("IDS_VERIZON", resourceCulture);
            }
        }
        
        internal static string IDS_VODAFONE
        {
            get
            {
                return ResourceManager.GetString("IDS_VODAFONE", resourceCulture);
            }
        }

        internal static string INPUT_VALID_SSID_AND_PASSWORD
        {
            get
            {
                return ResourceManager.GetString("INPUT_VALID_SSID_AND_PASSWORD", resourceCulture);
            }
        }
        
        internal static string LOCATION_AWARENESS_INSTALLED
        {
            get
            {
                return ResourceManager.GetString("LOCATION_AWARENESS_INSTALLED", resourceCulture);
            }
        }
        
        internal static string INTEL_MYWIFI_RUNNING
        {
            get
            {
                return ResourceManager.GetString("INTEL_MYWIFI_RUNNING", resourceCulture);
            }
        }
        
        internal static string INVALID_RANGE
        {
            get
            {
                return ResourceManager.GetString("INVALID_RANGE", resourceCulture);
            }
        }
        
        internal static string IP_ADDRESS
        {
            get
            {
                return ResourceManager.GetString("IP_ADDRESS", resourceCulture);
            }
        }
        
        internal static string IP_END_ADDRESS
        {
            get
            {
                return ResourceManager.GetString("IP_END_ADDRESS", resourceCulture);
            }
        }
        
        internal static string IP_NOT_ASSIGNED
        {
            get
            {
                return ResourceManager.GetString("IP_NOT_ASSIGNED", resourceCulture);
            }
        }
        
        internal static string IP_START_ADDRESS
        {
            get
            {
                return ResourceManager.GetString("IP_START_ADDRESS", resourceCulture);
            }
        }
        
        internal static string KBPS
        {
            get
            {
                return ResourceManager.GetString("KBPS", resourceCulture);
            }
        }
        
        internal static string LAN
        {
            get
            {
                return ResourceManager.GetString("LAN", resourceCulture);
            }
        }
        
        internal static string LEASE_PERIOD
        {
            get
            {
                return ResourceManager.GetString("LEASE_PERIOD", resourceCulture);
            }
        }
        
        internal static string LEVEL0
        {
            get
            {
                return ResourceManager.GetString("LEVEL0", resourceCulture);
            }
        }
        
        internal static string LEVEL1
        {
            get
            {
                return ResourceManager.GetString("LEVEL1", resourceCulture);
            }
        }
        
        internal static string LEVEL2
        {
            get
            {
                return ResourceManager.GetString("LEVEL2", resourceCulture);
            }
        }
        
        internal static string LEVEL3
        {
            get
            {
                return ResourceManager.GetString("LEVEL3", resourceCulture);
            }
        }
        
        internal static string LINK_TO_SERVICE_PROVIDER
        {
            get
            {
                return ResourceManager.GetString("LINK_TO_SERVICE_PROVIDER", resourceCulture);
            }
        }

        internal static string LINK_TO_TELUS_NETWORK
        {
            get
            {
                return ResourceManager.GetString("LINK_TO_TELUS_NETWORK", resourceCulture);
            }
        }

        internal static string LOCATION_PROFILE_FILES_EXTENCSION
        {
            get
            {
                return ResourceManager.GetString("LOCATION_PROFILE_FILES_EXTENCSION", resourceCulture);
            }
        }

        internal static string MAC_ADDRESS
        {
            get
            {
                return ResourceManager.GetString("MAC_ADDRESS", resourceCulture);
            }
        }
        
        internal static string MBPS
        {
            get
            {
                return ResourceManager.GetString("MBPS", resourceCulture);
            }
        }

        internal static string MENU_SHOW_VERIZONWL_USAGE
        {
            get
            {
                return ResourceManager.GetString("MENU_SHOW_VERIZONWL_USAGE", resourceCulture);
            }
        }

        internal static string MOBILE_HOTSPOT_INTERNET_INFO_MSG
        {
            get
            {
                return ResourceManager.GetString("MOBILE_HOTSPOT_INTERNET_INFO_MSG", resourceCulture);
            }
        }

        internal static string MOBILE_HOTSPOT_INTERNET_INFO_MSG_EXCLUSIVE_MODE
        {
            get
            {
                return ResourceManager.GetString("MOBILE_HOTSPOT_INTERNET_INFO_MSG_EXCLUSIVE_MODE", resourceCulture);
            }
        }

        internal static string MOBILE_HOTSPOT_INTERNET_INFO_MSG_WIMAX_CONNECTED
        {
            get
            {
                return ResourceManager.GetString("MOBILE_HOTSPOT_INTERNET_INFO_MSG_WIMAX_CONNECTED", resourceCulture);
            }
        }

        internal static string MODEM
        {
            get
            {
                return ResourceManager.GetString("MODEM", resourceCulture);
            }
        }

        internal static string MULTI
        {
            get
            {
                return ResourceManager.GetString("MULTI", resourceCulture);
            }
        }

        internal static string NO
        {
            get
            {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }

        internal static string NO_WAN_ADAPTERS_FOUND
        {
            get
            {
                return ResourceManager.GetString("NO_WAN_ADAPTERS_FOUND", resourceCulture);
            }
        }
        internal static string NO_WIMAX_ADAPTERS_FOUND
        {
            get
            {
                return ResourceManager.GetString("NO_WIMAX_ADAPTERS_FOUND", resourceCulture);
            }
        }

        internal static string NONE
        {
            get
            {
                return ResourceManager.GetString("NONE", resourceCulture);
            }
        }
        internal static string NoWLAdaptersFound
        {
            get
            {
                return ResourceManager.GetString("NoWLAdaptersFound", resourceCulture);
            }
        }
        
        internal static string OPEN_NETWORK
        {
            get
            {
                return ResourceManager.GetString("OPEN_NETWORK", resourceCulture);
            }
        }
        
        internal static string OPERATIONAL
        {
            get
            {
                return ResourceManager.GetString("OPERATIONAL", resourceCulture);
            }
        }

        internal static string OTA_NEED_TO_BE_PERFOMRED
        {
            get
            {
                return ResourceManager.GetString("OTA_NEED_TO_BE_PERFOMRED", resourceCulture);
            }
        }
        
        internal static string PASSWORD
        {
            get
            {
                return ResourceManager.GetString("PASSWORD", resourceCulture);
            }
        }
        
        internal static string PLATFORM_NOT_SUPPORTED
        {
            get
            {
                return ResourceManager.GetString("PLATFORM_NOT_SUPPORTED", resourceCulture);
            }
        }

        internal static string PROFILE_DIST_FILES_EXTENSION
        {
            get
            {
                return ResourceManager.GetString("PROFILE_DIST_FILES_EXTENSION", resourceCulture);
            }
        }
        internal static string PROFILENAME_INVALID
        {
            get
            {
                return ResourceManager.GetString("PROFILENAME_INVALID", resourceCulture);
            }
        }

        internal static string RADIO_OFF_BY_BIOS_OR_HWSWITCH
        {
            get
            {
                return ResourceManager.GetString("RADIO_OFF_BY_BIOS_OR_HWSWITCH", resourceCulture);
            }
        }

        internal static string REFUSE_CLIENT_MACHINES
        {
            get
            {
                return ResourceManager.GetString("REFUSE_CLIENT_MACHINES", resourceCulture);
            }
        }

        internal static string REPLACE_PROFILE
        {
            get
            {
                return ResourceManager.GetString("REPLACE_PROFILE", resourceCulture);
            }
        }

        internal static string SAVE
        {
            get
            {
                return ResourceManager.GetString("SAVE", resourceCulture);
            }
        }

        internal static string SEARCHING_OPERATORS
        {
            get
            {
                return ResourceManager.GetString("SEARCHING_OPERATORS", resourceCulture);
            }
        }

        internal static string SECURITY
        {
            get
            {
                return ResourceManager.GetString("SECURITY", resourceCulture);
            }
        }

        internal static string SHARE_DURATION_PRE
        {
            get
            {
                return ResourceManager.GetString("SHARE_DURATION_PRE", resourceCulture);
            }
        }

        internal static string SHOW_PASSWORD_TEXT
        {
            get
            {
                return ResourceManager.GetString("SHOW_PASSWORD_TEXT", resourceCulture);
            }
        }
        
        internal static string SIGNAL_STRENGTH
        {
            get
            {
                return ResourceManager.GetString("SIGNAL_STRENGTH", resourceCulture);
            }
        }
        
        internal static string SIM
        {
            get
            {
                return ResourceManager.GetString("SIM", resourceCulture);
            }
        }
        
        internal static string SMS
        {
            get
            {
                return ResourceManager.GetString("SMS", resourceCulture);
            }
        }

        internal static string SOFTAP_PASSWORD_LABLE
        {
            get
            {
                return ResourceManager.GetString("SOFTAP_PASSWORD_LABLE", resourceCulture);
            }
        }

        internal static string SOFTAP_RESTARTS
        {
            get
            {
                return ResourceManager.GetString("SOFTAP_RESTARTS", resourceCulture);
            }
        }

        internal static string SOFTAP_SECURITY
        {
            get
            {
                return ResourceManager.GetString("SOFTAP_SECURITY", resourceCulture);
            }
        }
        
        internal static string SOFTAP_SSID_LABLE
        {
            get
            {
                return ResourceManager.GetString("SOFTAP_SSID_LABLE", resourceCulture);
            }
        }

        internal static string SOFTWARE_MASTER_RADIO_OFF_MSG
        {
            get
            {
                return ResourceManager.GetString("SOFTWARE_MASTER_RADIO_OFF_MSG", resourceCulture);
            }
        }

        internal static string SSID
        {
            get
            {
                return ResourceManager.GetString("SSID", resourceCulture);
            }
        }
        
        internal static string START
        {
            get
            {
                return ResourceManager.GetString("START", resourceCulture);
            }
        }
        
        internal static string STARTING
        {
            get
            {
                return ResourceManager.GetString("STARTING", resourceCulture);
            }
        }

        internal static string STOP
        {
            get
            {
                return ResourceManager.GetString("STOP", resourceCulture);
            }
        }

        internal static string STOPPING
        {
            get
            {
                return ResourceManager.GetString("STOPPING", resourceCulture);
            }
        }

        internal static string TETHERING_ALLOWED
        {
            get
            {
                return ResourceManager.GetString("TETHERING_ALLOWED", resourceCulture);
            }
        }
        internal static string TETHERING_CONFIRM
        {
            get
            {
                return ResourceManager.GetString("TETHERING_CONFIRM", resourceCulture);
            }
        }
        internal static string TETHERING_DONOT_SHOW
        {
            get
            {
                return ResourceManager.GetString("TETHERING_DONOT_SHOW", resourceCulture);
            }
        }
        internal static string TETHERING_MAY_NOT_ALLOWED
        {
            get
            {
                return ResourceManager.GetString("TETHERING_MAY_NOT_ALLOWED", resourceCulture);
            }
        }
        internal static string TETHERING_NOT_ALLOWED
        {
            get
            {
                return ResourceManager.GetString("TETHERING_NOT_ALLOWED", resourceCulture);
            }
        }
        
        internal static string TPFNF5_NOT_INSTALLED
        {
            get
            {
                return ResourceManager.GetString("TPFNF5_NOT_INSTALLED", resourceCulture);
            }
        }
        
        internal static string TURN_RADIO_ON_MSG
        {
            get
            {
                return ResourceManager.GetString("TURN_RADIO_ON_MSG", resourceCulture);
            }
        }
        
        internal static string UNKNOWN
        {
            get
            {
                return ResourceManager.GetString("UNKNOWN", resourceCulture);
            }
        }

        internal static string UNKNOWN_MODE
        {
            get
            {
                return ResourceManager.GetString("UNKNOWN_MODE", resourceCulture);
            }
        }

        internal static string UNKNOWN_PRIVACY
        {
            get
            {
                return ResourceManager.GetString("UNKNOWN_PRIVACY", resourceCulture);
            }
        }
        
        internal static string UWB_INTEL
        {
            get
            {
                return ResourceManager.GetString("UWB_INTEL", resourceCulture);
            }
        }
        
        internal static string UWB_REALTEK
        {
            get
            {
                return ResourceManager.GetString("UWB_REALTEK", resourceCulture);
            }
        }
        
        internal static string UWB_WIQUEST
        {
            get
            {
                return ResourceManager.GetString("UWB_WIQUEST", resourceCulture);
            }
        }
        
        internal static string VALIDATION_SPECIFY_A_VALUE
        {
            get
            {
                return ResourceManager.GetString("VALIDATION_SPECIFY_A_VALUE", resourceCulture);
            }
        }
        
        internal static string VALIDATION_UNACCEPTABLE_CHARACTER
        {
            get
            {
                return ResourceManager.GetString("VALIDATION_UNACCEPTABLE_CHARACTER", resourceCulture);
            }
        }
        
        internal static string VERSION
        {
            get
            {
                return ResourceManager.GetString("VERSION", resourceCulture);
            }
        }

        internal static string ViewOtherConnections
        {
            get
            {
                return ResourceManager.GetString("ViewOtherConnections", resourceCulture);
            }
        }

        internal static string ViewWirelessLAN
        {
            get
            {
                return ResourceManager.GetString("ViewWirelessLAN", resourceCulture);
            }
        }

        internal static string ViewWirelessWAN
        {
            get
            {
                return ResourceManager.GetString("ViewWirelessWAN", resourceCulture);
            }
        }

        internal static string WAN_3G
        {
            get
            {
                return ResourceManager.GetString("WAN_3G", resourceCulture);
            }
        }
        
        internal static string WAN_3G_PREF
        {
            get
            {
                return ResourceManager.GetString("WAN_3G_PREF", resourceCulture);
            }
        }

        internal static string WAN_ADAPTER_NOT_READY
        {
            get
            {
                return ResourceManager.GetString("WAN_ADAPTER_NOT_READY", resourceCulture);
            }
        }

        internal static string WAN_AVAILABLE
        {
            get
            {
                return ResourceManager.GetString("WAN_AVAILABLE", resourceCulture);
            }
        }
        
        internal static string WAN_CHANGE_PIN
        {
            get
            {
                return ResourceManager.GetString("WAN_CHANGE_PIN", resourceCulture);
            }
        }

        internal static string WAN_CURRENT
        {
            get
            {
                return ResourceManager.GetString("WAN_CURRENT", resourceCulture);
            }
        }

        internal static string WAN_DISABLE_SIM_SECURITY
        {
            get
            {
                return ResourceManager.GetString("WAN_DISABLE_SIM_SECURITY", resourceCulture);
            }
        }
        
        internal static string WAN_ENABLE_SIM_SECURITY
        {
            get
            {
                return ResourceManager.GetString("WAN_ENABLE_SIM_SECURITY", resourceCulture);
            }
        }

        internal static string WAN_FORBIDDEN
        {
            get
            {
                return ResourceManager.GetString("WAN_FORBIDDEN", resourceCulture);
            }
        }
        
        internal static string WAN_GPRS
        {
            get
            {
                return ResourceManager.GetString("WAN_GPRS", resourceCulture);
            }
        }
        
        internal static string WAN_GPRS_PREF
        {
            get
            {
                return ResourceManager.GetString("WAN_GPRS_PREF", resourceCulture);
            }
        }

        internal static string WAN_NONAC_MANAGING_CONNECTION
        {
            get
            {
                return ResourceManager.GetString("WAN_NONAC_MANAGING_CONNECTION", resourceCulture);
            }
        }

        internal static string WAN_UNBLOCK_SIM
        {
            get
            {
                return ResourceManager.GetString("WAN_UNBLOCK_SIM", resourceCulture);
            }
        }

        internal static string WARN_AC_RUNNING_OTHER_USER
        {
            get
            {
                return ResourceManager.GetString("WARN_AC_RUNNING_OTHER_USER", resourceCulture);
            }
        }

        internal static string WARN_DELETE_PROFILE
        {
            get
            {
                return ResourceManager.GetString("WARN_DELETE_PROFILE", resourceCulture);
            }
        }
        
        internal static string WARN_EXCLUSIVE_MODE
        {
            get
            {
                return ResourceManager.GetString("WARN_EXCLUSIVE_MODE", resourceCulture);
            }
        }
        
        internal static string WARN_MASTER_OR_INDIVIDUAL_RADIO_OFF
        {
            get
            {
                return ResourceManager.GetString("WARN_MASTER_OR_INDIVIDUAL_RADIO_OFF", resourceCulture);
            }
        }

        internal static string WARN_PLUGIN_ETHERNET_CABLE
        {
            get
            {
                return ResourceManager.GetString("WARN_PLUGIN_ETHERNET_CABLE", resourceCulture);
            }
        }

        internal static string WARN_PROFILE_CONNECTED
        {
            get
            {
                return ResourceManager.GetString("WARN_PROFILE_CONNECTED", resourceCulture);
            }
        }

        internal static string WARN_REPLACE_PROFILE
        {
            get
            {
                return ResourceManager.GetString("WARN_REPLACE_PROFILE", resourceCulture);
            }
        }

        internal static string WARN_RESTORE_FACTORY_DEFAULTS
        {
            get
            {
                return ResourceManager.GetString("WARN_RESTORE_FACTORY_DEFAULTS", resourceCulture);
            }
        }

        internal static string WARN_WIMAX_DEPROVISIONING
        {
            get
            {
                return ResourceManager.GetString("WARN_WIMAX_DEPROVISIONING", resourceCulture);
            }
        }

        internal static string WEP_104
        {
            get
            {
                return ResourceManager.GetString("WEP_104", resourceCulture);
            }
        }
        
        internal static string WEP_40
        {
            get
            {
                return ResourceManager.GetString("WEP_40", resourceCulture);
            }
        }

        internal static string WIDE_SCAN
        {
            get
            {
                return ResourceManager.GetString("WIDE_SCAN", resourceCulture);
            }
        }

        internal static string WIDE_SCAN_WARNING
        {
            get
            {
                return ResourceManager.GetString("WIDE_SCAN_WARNING", resourceCulture);
            }
        }

        internal static string WIMAX
        {
            get
            {
                return ResourceManager.GetString("WIMAX", resourceCulture);
            }
        }

        internal static string WIMAX_CANNOT_DELETE_NOW
        {
            get
            {
                return ResourceManager.GetString("WIMAX_CANNOT_DELETE_NOW", resourceCulture);
            }
        }

        internal static string WINDOWS_WAN_SERVICE
        {
            get
            {
                return ResourceManager.GetString("WINDOWS_WAN_SERVICE", resourceCulture);
            }
        }
        
        internal static string WINDOWS_WL_SERVICE
        {
            get
            {
                return ResourceManager.GetString("WINDOWS_WL_SERVICE", resourceCulture);
            }
        }
        
        internal static string WIRED_BROADBAND
        {
            get
            {
                return ResourceManager.GetString("WIRED_BROADBAND", resourceCulture);
            }
        }
        
        internal static string WIRED_LAN
        {
            get
            {
                return ResourceManager.GetString("WIRED_LAN", resourceCulture);
            }
        }
        
        internal static string WIRELESS_LAN
        {
            get
            {
                return ResourceManager.GetString("WIRELESS_LAN", resourceCulture);
            }
        }
        
        internal static string WIRELESS_WAN
        {
            get
            {
                return ResourceManager.GetString("WIRELESS_WAN", resourceCulture);
            }
        }
        
        internal static string WLAN
        {
            get
            {
                return ResourceManager.GetString("WLAN", resourceCulture);
            }
        }
        
        internal static string WWAN
        {
            get
            {
                return ResourceManager.GetString("WWAN", resourceCulture);
            }
        }
        
        internal static string YES
        {
            get
            {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
