using System;

namespace Access_Connections
{
    /// <summary>
    /// The user's answer in the 3G tethering terms dialog (MobileHotSpot3Gterms).
    /// </summary>
    public enum Carrier_Tethering_Capability
    {
        CARRIER_ALLOW_TETHERING,
        CARRIER_DISALLOW_TETHERING
    }
}
