namespace F3507gAPI
{
    /// <summary>An operator network: radio access technology (0 GSM, 1 WCDMA) and network code (MCC and MNC).</summary>
    public struct PLMNData
    {
        public int rat;
        public string networkCode;
    }
}
