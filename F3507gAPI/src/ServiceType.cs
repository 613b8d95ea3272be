namespace F3507gAPI
{
    /// <summary>Kind of network service; the values are those of the card's service types.</summary>
    public enum ServiceType
    {
        None,
        Gsm,
        Wcdma
    }
}
