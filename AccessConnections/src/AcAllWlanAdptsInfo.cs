using System.Runtime.CompilerServices;
using ACCOMWrapperLib;

namespace Access_Connections
{
        /// <summary>
        /// Fixed-size holder for wireless LAN adapter data; both arrays have ACGUI_MAX_WL_CARD slots
        /// and nNumOfWLAdapters counts how many are filled.
        /// </summary>
        public class AcAllWlanAdptsInfo
        {
                #region member variables
                public const int ACGUI_MAX_WL_CARD = 4;

                public ACMADAPTERINFO[] arrayAllWLAdptInfo
                        = new ACMADAPTERINFO[ACGUI_MAX_WL_CARD];
                public bool[] arrayIsMiniPCICard = new bool[ACGUI_MAX_WL_CARD];
                public int nNumOfWLAdapters;
                public int nCurWLAdptNdx;
                #endregion
        }
}
