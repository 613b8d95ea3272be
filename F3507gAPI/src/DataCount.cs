namespace F3507gAPI
{
    /// <summary>Bytes received and sent over the current data connection.</summary>
    public struct DataCount
    {
        public long RxBytes;
        public long TxBytes;
    }
}
