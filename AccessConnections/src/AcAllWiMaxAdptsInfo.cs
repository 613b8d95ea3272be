/*
 * Holds details for up to four WiMAX adapters in fixed-size public arrays, along with a per-slot
 * mini PCI flag, an adapter count and a current index, all filled by callers.
 */
using System.Runtime.CompilerServices;
using ACCOMWrapperLib;

namespace Access_Connections
{
        public class AcAllWiMaxAdptsInfo
        {
                #region member variables
                public const int ACGUI_MAX_WIMAX_CARD = 4;

                public ACMADAPTERINFO[] arrayAllWiMaxAdptInfo
                        = new ACMADAPTERINFO[ACGUI_MAX_WIMAX_CARD];
                public bool[] arrayIsMiniPCICard = new bool[ACGUI_MAX_WIMAX_CARD];
                public int nNumOfWiMaxAdapters;
                public int nCurWiMaxAdptNdx;
                #endregion
        }
}
