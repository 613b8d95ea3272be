/*
 * Holds the soft AP settings that the manager exchanges with the COM wrapper and the settings
 * window edits: SSID, password, security label, lease period, DHCP range and several on/off
 * switches. A new instance starts from fixed defaults in __Init. Copy duplicates an instance field
 * by field. IsValid tests only the SSID and password lengths.
 */
namespace Access_Connections
{
    // wrapper softap settings
    public class CSoftAPConfig
    {
        private bool m_bIsDefaultConfig;
        private string m_sSSID;
        private string m_sSecurityDesc;
        private string m_sPassword;
        private bool m_bIsPasswordShown;
        private bool m_bIsAutoRestartEnalbed;
        private int m_iLeasePeriodDays;

        private bool m_bIsHexSSID;
        private bool m_bIsHexPassword;
        private bool m_bIsAutoRefuseEnabled;
        private string m_sStartDHCPIP;
        private string m_sEndDHCPIP;
       

        /// <summary>
        /// Starts from the __Init defaults, so IsDefault is true until a caller changes it.
        /// </summary>
        public CSoftAPConfig()
        {
            __Init();
        }

        // Copy constructor.
        public CSoftAPConfig(CSoftAPConfig oSoftAPConfig)
        {
            // Skips __Init, so every field comes from the source through Copy. A null source
            // throws NullReferenceException on its first property read.
            this.Copy( oSoftAPConfig );
        }

        /// <summary>
        /// Assigns all twelve settings through their properties. String values are shared
        /// references, which cannot be altered through either object because strings are immutable.
        /// </summary>
        public void Copy( CSoftAPConfig oSoftAPConfig )
        {
            this.IsDefault = oSoftAPConfig.IsDefault;
            this.SSID = oSoftAPConfig.SSID;
            this.Security = oSoftAPConfig.Security;
            this.Password = oSoftAPConfig.Password;
            this.IsPasswordShown = oSoftAPConfig.IsPasswordShown;
            this.IsAutoRestartEnabled = oSoftAPConfig.IsAutoRestartEnabled;
            this.LeasePeriodDays = oSoftAPConfig.LeasePeriodDays;
            this.IsHexSSID = oSoftAPConfig.IsHexSSID;
            this.IsHexPassword = oSoftAPConfig.IsHexPassword;
            this.StartDHCPIP = oSoftAPConfig.StartDHCPIP;
            this.EndDHCPIP = oSoftAPConfig.EndDHCPIP;
            this.IsAutoRefuseEnabled = oSoftAPConfig.IsAutoRefuseEnabled;
        }


        /// <summary>
        /// The SSID and password start empty, so a fresh config fails IsValid until both are
        /// entered.
        /// </summary>
        private void __Init()
        {
            this.IsDefault = true;
            this.SSID = "";
            // This is the same label that LoadSoftAPConfig in the manager writes after every load.
            this.Security = "WPA2-PSK/AES";
            this.Password = "";
            this.IsPasswordShown = false;
            this.IsAutoRestartEnabled = false;
            this.LeasePeriodDays = 1;
            this.IsHexPassword = false;
            this.IsHexSSID = false;
            this.EndDHCPIP = "192.168.137.024";
            this.StartDHCPIP = "192.168.137.000";
            this.IsAutoRefuseEnabled = false;
        }

        public bool IsDefault
        {
            get { return m_bIsDefaultConfig; }
            set { m_bIsDefaultConfig = value; }
        }

        /// <summary>
        /// Returns true only when the SSID is non-empty and the password has at least eight
        /// characters. For example, "abcdefgh" (8) passes and "abcdefg" (7) fails. A null SSID or
        /// password throws NullReferenceException instead of returning false.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if ( (this.SSID.Length > 0)
                    && (this.Password.Length > 7) )
                {
                    return true;
                }
                return  false;
            }
        }

        public string SSID
        {
            get { return m_sSSID; }
            set { m_sSSID = value; }
        }

        public string Security
        {
            get { return m_sSecurityDesc; }
            set { m_sSecurityDesc = value; }
        }

        public string Password
        {
            get { return m_sPassword; }
            set { m_sPassword = value; }
        }

        public bool IsPasswordShown
        {
            get { return m_bIsPasswordShown; }
            set { m_bIsPasswordShown = value; }
        }

        public bool IsAutoRestartEnabled
        {
            get { return m_bIsAutoRestartEnalbed; }
            set { m_bIsAutoRestartEnalbed = value; }
        }

        /// <summary>
        /// There is no range check here. The manager's load turns a stored 0 into 1, and its save
        /// and start casts this value to uint.
        /// </summary>
        public int LeasePeriodDays
        {
            get { return m_iLeasePeriodDays; }
            set { m_iLeasePeriodDays = value; }
        }

        public bool IsHexSSID
        {
            get { return m_bIsHexSSID; }
            set { m_bIsHexSSID = value; }
        }

        public bool IsHexPassword
        {
            get { return m_bIsHexPassword; }
            set { m_bIsHexPassword = value; }
        }

        public bool IsAutoRefuseEnabled
        {
            get { return m_bIsAutoRefuseEnabled; }
            set { m_bIsAutoRefuseEnabled = value; }
        }

        public string StartDHCPIP
        {
            get { return m_sStartDHCPIP; }
            set { m_sStartDHCPIP = value; }
        }

        public string EndDHCPIP
        {
            get { return m_sEndDHCPIP; }
            set { m_sEndDHCPIP = value; }
        }
    }
}
