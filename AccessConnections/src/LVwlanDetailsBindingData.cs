using System;
using ACCOMWrapperLib;

namespace Access_Connections
{
    /// <summary>
    /// One scanned access point in the WLAN detail list. The lists show signal, encryption and
    /// MAC address as given; SSID, mode and channel stay in apData, the scan record used to connect.
    /// </summary>
    public class LVwlanDetailsBindingData
    {
        private string m_sSignalStrength;
        private string m_sEncryption;
        private string m_sMACaddress;
        public ACM_WL_AP_DATA apData;

        public LVwlanDetailsBindingData(string sSsid, string sSignalStrength, string sEncryption, string sNwMode, string sChannel, string sMACaddress, ACM_WL_AP_DATA sApData)
        {
            m_sSignalStrength = sSignalStrength;
            m_sEncryption = sEncryption;
            m_sMACaddress = sMACaddress;
            apData = sApData;
        }

        public string SignalStrength
        {
            get { return m_sSignalStrength; }
        }

        public string Encryption
        {
            get { return m_sEncryption; }
        }

        public string MACaddress
        {
            get { return m_sMACaddress; }
        }
    }
}
