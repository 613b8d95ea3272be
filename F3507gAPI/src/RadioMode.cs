namespace F3507gAPI
{
    /// <summary>Radio access technology the radio is switched on with.</summary>
    public enum RadioMode
    {
        TwoG,
        ThreeG,
        ThreeGPreferred,
        GSMPreferred,

        Automatic = ThreeGPreferred
    }
}
