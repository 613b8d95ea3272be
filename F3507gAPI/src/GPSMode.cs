namespace F3507gAPI
{
    /// <summary>GPS mode; the values are those of the card's GPS mode.</summary>
    public enum GPSMode
    {
        Disabled,
        AssistedMEAssist,
        AssistedMEBased,
        Standalone,
        MSBased
    }
}
