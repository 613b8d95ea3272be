using System;
using System.Collections;
using ACCOMWrapperLib;

namespace Access_Connections
{
    /// <summary>
    /// Orders scanned access points by network name (ordinal), so that every AP with the same
    /// SSID ends up next to the others.
    /// </summary>
    public class NetworkNameSortPredClass : IComparer
    {
        public int Compare(object x, object y)
        {
            ACM_WL_AP_DATA apX = (ACM_WL_AP_DATA)x;
            ACM_WL_AP_DATA apY = (ACM_WL_AP_DATA)y;
            return String.CompareOrdinal(apX.szSsid, apY.szSsid);
        }
    }
}
