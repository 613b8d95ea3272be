namespace F3507gAPI
{
    /// <summary>
    /// State of the data connection. The values are those of the card's connection states, in the
    /// order a connection goes through them; StartReconnecting is not reported by the card.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected = 0,
        StartConnecting = 1,
        InOpeningState = 2,
        InActiveState = 3,
        Authenticating = 4,
        EstablishingConnection = 5,
        Connected = 6,
        Disconnecting = 7,
        Error = 8,
        Unknown = 9,
        StartReconnecting = 10
    }
}
