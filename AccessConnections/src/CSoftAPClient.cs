/*
 * Holds one soft AP peer's computer name, IP address, MAC address and connection flag. The manager
 * builds one per peer it reads from the COM wrapper and keys it by MAC address. Setting
 * IsConnected also derives ActionDescription, the action a UI can offer for that peer.
 */
namespace Access_Connections
{
    // wrapper by each MAC address’s each field. 
    // one fixed MAC, one fixed MAC can bound to one fixed IP
    public class CSoftAPClient
    {
        public string m_sComputerName;
        public string m_sIPAddress;
        public string m_sMACAddress;
        public bool m_bIsConnected;
        public string m_sActionDescription;
 
        /// <summary>
        /// Sets every field, IsConnected included, so ActionDescription is filled from the start.
        /// The manager's peer refresh later overwrites name, MAC and IP but leaves IsConnected
        /// true.
        /// </summary>
        public CSoftAPClient()
        {
            this.ComputerName = "Thinkpad 1";
            this.IPAddress = "196.168.137.1";
            this.MACAddress = "00:EE:CC:DE:CC:DE";
            this.IsConnected = true;
        }

        public CSoftAPClient(string sComputerName, string sIPAddress, string sMACAddress, bool bIsConnected)
        {
            this.ComputerName = sComputerName;
            this.IPAddress = sIPAddress;
            this.MACAddress = sMACAddress;
            this.IsConnected = bIsConnected;
        }

        public string ComputerName
        {
            get { return m_sComputerName; }
            set { m_sComputerName = value; }
        }

        public string IPAddress
        {
            get { return m_sIPAddress; }
            set { m_sIPAddress = value; }
        }

        public string MACAddress
        {
            get { return m_sMACAddress; }
            set { m_sMACAddress = value; }
        }

        /// <summary>
        /// The private setter means code outside the class changes this text only through
        /// IsConnected.
        /// </summary>
        public string ActionDescription
        {
            get { return m_sActionDescription; }
            private set { m_sActionDescription = value; }
        }

        public bool IsConnected
        {
            get {return m_bIsConnected;}
            set 
            { 
                m_bIsConnected = value;
                // The description names the opposite of the current state: a connected peer gets
                // the Disconnect resource text, and a disconnected one gets the Connect text.
                ActionDescription = m_bIsConnected ? Access_Connections.Resource.AccessConnectionsResource.Disconnect : Access_Connections.Resource.AccessConnectionsResource.Connect;

            }
        }
    }
}
