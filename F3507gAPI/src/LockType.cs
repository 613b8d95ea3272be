namespace F3507gAPI
{
    /// <summary>SIM lock state. Missing, Unlocked, PIN and PUK are the names of an earlier revision.</summary>
    public enum LockType
    {
        Unknown,
        NoSim,
        Ready,
        Pin,
        Puk,
        Other,

        Missing = NoSim,
        Unlocked = Ready,
        PIN = Pin,
        PUK = Puk
    }
}
