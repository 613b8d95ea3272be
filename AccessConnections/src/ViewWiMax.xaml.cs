using System;
using System.Windows;
using System.Windows.Controls;
using ACCOMWrapperLib;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// WiMAX view: the WiMAX adapters found and the connected WiMAX profile.
    /// </summary>
    public partial class ViewWiMax : System.Windows.Controls.Page
    {
        private Window1 m_objMainWindow;
        private AcAllWiMaxAdptsInfo _allWiMaxAdptsInfo = new AcAllWiMaxAdptsInfo();
        public bool m_bIsAnyProfileConnected;
        public string m_strConnectedProfileName = "";

        public ViewWiMax(Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            tbTitle.Text = AccessConnectionsResource.WIMAX;
            // The WLAN and hotspot pages read the connected state from the start, also before
            // this page is first shown.
            UpDateConnectionStatus();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            UpDateConnectionStatus();
        }

        /// <summary>
        /// Re-reads the WiMAX adapters and the connected WiMAX profile and shows them. The main
        /// window calls it when the service reports a connection change.
        /// </summary>
        public void UpDateConnectionStatus()
        {
            _allWiMaxAdptsInfo = GetAllWiMaxAdaptersInfo();
            if (0 == _allWiMaxAdptsInfo.nNumOfWiMaxAdapters)
                tbAdapter.Text = AccessConnectionsResource.NO_WIMAX_ADAPTERS_FOUND;
            else
                tbAdapter.Text = _allWiMaxAdptsInfo.arrayAllWiMaxAdptInfo[0].szDescription;

            if (IsWiMaxProfileConnected())
                tbStatus.Text = AccessConnectionsResource.WAN_CURRENT + ": " + m_strConnectedProfileName;
            else
                tbStatus.Text = AccessConnectionsResource.DisconnectedStatus;
        }

        /// <summary>
        /// True while a profile is connected through a WiMAX adapter; also keeps
        /// m_bIsAnyProfileConnected and m_strConnectedProfileName up to date.
        /// </summary>
        public bool IsWiMaxProfileConnected()
        {
            m_strConnectedProfileName = m_objMainWindow.GetConnectedProfileByAdapter(ACM_ADPT_TYPE.ACM_AT_WIMAX);
            m_bIsAnyProfileConnected = (null != m_strConnectedProfileName && "" != m_strConnectedProfileName);
            return m_bIsAnyProfileConnected;
        }

        /// <summary>
        /// Records at most ACGUI_MAX_WIMAX_CARD (4) enabled WiMAX adapters (dwStatus 0), as
        /// GetAllWlanAdaptersInfo does for WLAN.
        /// </summary>
        private AcAllWiMaxAdptsInfo GetAllWiMaxAdaptersInfo()
        {
            AcAllWiMaxAdptsInfo AllWiMaxAdptsInfo = new AcAllWiMaxAdptsInfo();
            Array arrPnpIDs = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACM_ADPT_TYPE.ACM_ADPT_WIMAX);
            int nArrIndex = 0;
            if (arrPnpIDs != null)
            {
                foreach (string strPnpId in arrPnpIDs)
                {
                    if (nArrIndex >= AcAllWiMaxAdptsInfo.ACGUI_MAX_WIMAX_CARD)
                        break;
                    ACMADAPTERINFO adptInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(strPnpId);
                    if (adptInfo.dwStatus == 0)
                    {
                        AllWiMaxAdptsInfo.arrayAllWiMaxAdptInfo[nArrIndex] = adptInfo;
                        AllWiMaxAdptsInfo.arrayIsMiniPCICard[nArrIndex] = !(m_objMainWindow.AcPrfMgr.IsAdptPCMCIA(strPnpId));
                        nArrIndex = nArrIndex + 1;
                    }
                }
            }
            AllWiMaxAdptsInfo.nNumOfWiMaxAdapters = nArrIndex;
            AllWiMaxAdptsInfo.nCurWiMaxAdptNdx = -1;
            return AllWiMaxAdptsInfo;
        }
    }
}
