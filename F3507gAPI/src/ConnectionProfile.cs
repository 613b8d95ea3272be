namespace F3507gAPI
{
    /// <summary>A connection profile: the primary one (ID 0) from the operator profiles, or a user profile (ID 1 and up).</summary>
    internal class ConnectionProfile
    {
        public int ID;
        public string Name;
        public string Apn;
        public string UserName;
        public string Password;
        public string DnsAddress;
        public string AlternateDnsAddress;
        public string AuthenticationProtocols;
        public bool AskForPwd;
    }
}
