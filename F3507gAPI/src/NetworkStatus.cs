namespace F3507gAPI
{
    /// <summary>Network service as GetNetworkStatus reads it.</summary>
    public struct NetworkStatus
    {
        public bool hasService;
        public ServiceType service;
        public string OperatorName;
        public RegistrationType registration;
        public string networkCode;
    }
}
