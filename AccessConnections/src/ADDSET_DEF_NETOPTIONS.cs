using System;

namespace Access_Connections
{
    /// <summary>
    /// Bit index of each default network option in RegHlpr.GetDefaultAddSetOptions, in the order
    /// of the registry values it reads (ICF is bit 2, ICS bit 3).
    /// </summary>
    public enum ADDSET_DEF_NETOPTIONS
    {
        DEF_NETOP_SECURITY,
        DEF_NETOP_PRINTSHARE,
        DEF_NETOP_ICF,
        DEF_NETOP_ICS,
        DEF_NETOP_STARTAPP,
        DEF_NETOP_SETPRINTER,
        DEF_NETOP_OVERRIDETCPIP,
        DEF_NETOP_ENABLEVPN,
        DEF_NETOP_OVERRIDEHOMEPAGE,
        DEF_NETOP_OVERRIDEPROXYCONFIG
    }
}
