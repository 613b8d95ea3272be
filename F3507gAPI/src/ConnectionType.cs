namespace F3507gAPI
{
    /// <summary>Kind of data connection. Automatic (an earlier revision's name) is the module's default, NDIS.</summary>
    public enum ConnectionType
    {
        Ndis,
        Ras,

        Automatic = Ndis
    }
}
