using System;

namespace Access_Connections
{
    /// <summary>
    /// Values of the user preference for WAN access (RegHlpr.GetUserPreferences):
    /// 0 always use WAN, 1 always prompt, 2 never use WAN.
    /// </summary>
    public static class HLPR_3G
    {
        public const int NEVER_USE_WAN = 2;
    }
}
