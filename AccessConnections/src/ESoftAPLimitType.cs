using System;

namespace Access_Connections
{
    /// <summary>
    /// Why CSoftAPManager.IsSoftAPStartable refuses to start the mobile hotspot.
    /// </summary>
    public enum ESoftAPLimitType
    {
        None,
        IntelMyWifi,
        WWANCarrier,
        ITPolicy,
        ACProfile
    }
}
