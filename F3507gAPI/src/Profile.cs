namespace F3507gAPI
{
    /// <summary>
    /// A user connection profile. authenticationProtocols is a string of five characters, handed
    /// to the card as it is.
    /// </summary>
    public class Profile
    {
        public int id;
        public string profileName;
        public string apn;
        public string name;
        public string password;
        public bool askForPwd;
        public string authenticationProtocols;
    }
}
