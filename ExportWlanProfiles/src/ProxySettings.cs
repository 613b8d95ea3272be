namespace Export_Wlan_Profiles
{
    /// <summary>
    /// The proxy entered for a profile in the Credentials dialog.
    /// </summary>
    public class ProxySettings
    {
        /// <summary>
        /// In the order of the proxy combo box items.
        /// </summary>
        public enum ProxyType
        {
            System,
            Manual,
            PacFile,
            Authenticated
        }

        public ProxyType proxyType;
        public string ProxyHostName = "";
        public string ProxyPort = "";
        public bool AuthRequired;
        public string ProxyUsername = "";
        public string ProxyPassword = "";
        public string PacFilePath = "";
        public string BypassProxy = "";
    }
}
