namespace F3507gAPI
{
    /// <summary>The connection profile in use (id 0 is the primary profile chosen from the SIM).</summary>
    public class CurrentProfile
    {
        public int id;
        public string profileName;
        public string apn;
        public string name;
        public string password;
    }
}
