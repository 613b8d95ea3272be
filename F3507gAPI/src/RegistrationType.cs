namespace F3507gAPI
{
    /// <summary>Network registration; the values are those of the card's registration types.</summary>
    public enum RegistrationType
    {
        None,
        Home,
        Roaming
    }
}
