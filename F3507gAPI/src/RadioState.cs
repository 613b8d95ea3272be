namespace F3507gAPI
{
    /// <summary>State of the module as the state machine derives it from the card, lowest layer first.</summary>
    public enum RadioState
    {
        Starting,
        NoDevice,
        Communicating,
        Initializing,
        NoSim,
        SimLocked,
        RadioOff,
        NoService,
        NoProfile,
        Idle,
        Connecting,
        Connected
    }
}
