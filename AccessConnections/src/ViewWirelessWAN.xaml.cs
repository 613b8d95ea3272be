using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ACCOMWrapperLib;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Wireless WAN view: the WAN adapters found, the connected WWAN profile, the WAN context
    /// menu on the card image and the wide scan (WWANWideScanInfo, scan, WWANWideScanResult,
    /// connect).
    /// </summary>
    public partial class ViewWirelessWAN : System.Windows.Controls.Page
    {
        private Window1 m_objMainWindow;
        private WANmenu m_cWANmenu;
        public AcAllWwanAdptsInfo _allWWAnAdptsInfo = new AcAllWwanAdptsInfo();
        public bool m_bIsAnyProfileConnected;
        public string m_strConnectedProfileName = "";

        /// <summary>
        /// One row of the wide scan result; WWANWideScanResult shows Name.
        /// </summary>
        public class WWANWideScanItem
        {
            private string m_sName;
            public WWANWideScanItem(string sName)
            {
                m_sName = sName;
            }
            public string Name
            {
                get { return m_sName; }
            }
        }

        public ViewWirelessWAN(Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            m_cWANmenu = new WANmenu(m_objMainWindow);
            tbTitle.Text = AccessConnectionsResource.WIRELESS_WAN;
            BtnWideScan.Content = AccessConnectionsResource.WIDE_SCAN;
            // The hotspot page and the WAN menu read the adapters and the connected state from
            // the start, also before this page is first shown.
            UpDateConnectionStatus();
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            UpDateConnectionStatus();
        }

        /// <summary>
        /// Re-reads the WAN adapters and the connected WWAN profile and shows them. The main
        /// window calls it when the service reports a connection change.
        /// </summary>
        public void UpDateConnectionStatus()
        {
            _allWWAnAdptsInfo = m_cWANmenu.GetAcAllWwanAdptsInfo();
            if (0 == _allWWAnAdptsInfo.nNumOfWANAdapters)
            {
                tbAdapter.Text = AccessConnectionsResource.NO_WAN_ADAPTERS_FOUND;
                BtnWideScan.IsEnabled = false;
            }
            else
            {
                int nAdapter = m_cWANmenu.ChooseWANcard();
                if (-1 == nAdapter)
                    nAdapter = 0;
                tbAdapter.Text = _allWWAnAdptsInfo.arrayAllWANAdptInfo[nAdapter].szDescription;
                BtnWideScan.IsEnabled = true;
            }

            if (IsWwanProfileConnected())
                tbStatus.Text = AccessConnectionsResource.WAN_CURRENT + ": " + m_strConnectedProfileName;
            else
                tbStatus.Text = AccessConnectionsResource.DisconnectedStatus;
        }

        /// <summary>
        /// True while a profile is connected through a WWAN adapter; also keeps
        /// m_bIsAnyProfileConnected and m_strConnectedProfileName up to date.
        /// </summary>
        public bool IsWwanProfileConnected()
        {
            m_strConnectedProfileName = m_objMainWindow.GetConnectedProfileByAdapter(ACM_ADPT_TYPE.ACM_AT_WWAN);
            m_bIsAnyProfileConnected = (null != m_strConnectedProfileName && "" != m_strConnectedProfileName);
            return m_bIsAnyProfileConnected;
        }

        /// <summary>
        /// A SIM is present when the card answers the SIM lock query, also when the SIM is
        /// blocked or PIN locked; any other error means no SIM.
        /// </summary>
        public bool IsSIMCardPresent(string strPnpID)
        {
            bool bPINisEnabled = false;
            uint dwAttemptsLeft = 0;
            ACM_WAN_SIM_REQ_OPERATION eLastSIMOperation = ACM_WAN_SIM_REQ_OPERATION.ACM_WAN_SIM_OP_UNKNOWN;
            int iErr = m_objMainWindow.AcPrfMgr.GetSIMLockStatus(strPnpID, out bPINisEnabled, out eLastSIMOperation, out dwAttemptsLeft);
            return (0 == iErr || WANmenu.AC_ERR_WAN_SIM_BLOCKED == iErr || WANmenu.AC_ERR_WAN_SIM_LOCKED == iErr);
        }

        /// <summary>
        /// The WAN menu is built when it is asked for, from the adapter state of that moment.
        /// For a legacy card InitWANmenu opens the account window instead and leaves no menu.
        /// </summary>
        private void ImageWwanCard_MouseRightButtonUp(object sender, MouseButtonEventArgs e)
        {
            m_cWANmenu.InitWANmenu();
            ImageWwanCard.ContextMenu = m_cWANmenu.m_WANmenu;
            if (null != ImageWwanCard.ContextMenu)
            {
                ImageWwanCard.ContextMenu.PlacementTarget = ImageWwanCard;
                ImageWwanCard.ContextMenu.IsOpen = true;
            }
            e.Handled = true;
        }

        private void BtnWideScan_Click(object sender, RoutedEventArgs e)
        {
            if (IsWwanProfileConnected())
            {
                MessageBoxResult result = MessageBox.Show(m_objMainWindow, AccessConnectionsResource.WIDE_SCAN_WARNING,
                    AccessConnectionsResource.AccessConnections, MessageBoxButton.OKCancel, MessageBoxImage.Warning);
                if (result != MessageBoxResult.OK)
                    return;
            }

            WWANWideScanInfo dlgScanInfo = new WWANWideScanInfo(m_objMainWindow);
            dlgScanInfo.Owner = m_objMainWindow;
            if (true != dlgScanInfo.ShowDialog())
                return;

            tbStatus.Text = AccessConnectionsResource.SEARCHING_OPERATORS;
            this.Cursor = Cursors.Wait;
            ArrayList arrScanResult = WideScan(dlgScanInfo.m_bIsCDMASearched, dlgScanInfo.m_bIsUMTSSearched);
            this.Cursor = null;
            UpDateConnectionStatus();

            WWANWideScanResult dlgScanResult = new WWANWideScanResult(m_objMainWindow, arrScanResult);
            dlgScanResult.Owner = m_objMainWindow;
            if (true == dlgScanResult.ShowDialog() && -1 != dlgScanResult.m_nSelectedIndex)
            {
                WWANWideScanItem item = (WWANWideScanItem)arrScanResult[dlgScanResult.m_nSelectedIndex];
                m_objMainWindow.AcPrfMgr.ConnectProfile(item.Name);
            }
        }

        /// <summary>
        /// Looks through the WAN adapters of the chosen network types (CDMA: the EV-DO types;
        /// UMTS: UMTS and HSDPA) and lists the WWAN location profiles that use one of them.
        /// </summary>
        private ArrayList WideScan(bool bCDMA, bool bUMTS)
        {
            ArrayList arrPnpIDs = new ArrayList();
            for (int nAdapter = 0; nAdapter < _allWWAnAdptsInfo.nNumOfWANAdapters; nAdapter++)
            {
                string strPnpID = _allWWAnAdptsInfo.arrayAllWANAdptInfo[nAdapter].szPnpID;
                eMWANAdptType eType = m_objMainWindow.AcPrfMgr.GetWanAdapterType(strPnpID);
                bool bIsCDMA = (eType == eMWANAdptType.ACWAN_ADPT_CDMA_EVDO_BC0 || eType == eMWANAdptType.ACWAN_ADPT_CDMA_EVDO_BC1_2);
                bool bIsUMTS = (eType == eMWANAdptType.ACWAN_ADPT_UMTS || eType == eMWANAdptType.ACWAN_ADPT_HSDPA || eType == eMWANAdptType.ACWAN_ADPT_HSDPA_HSUPA);
                if ((bCDMA && bIsCDMA) || (bUMTS && bIsUMTS))
                    arrPnpIDs.Add(strPnpID);
            }

            ArrayList arrScanResult = new ArrayList();
            Array arrLocationNames = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            if (null == arrLocationNames)
                return arrScanResult;
            foreach (string sLocationName in arrLocationNames)
            {
                ACMLOCATION location = m_objMainWindow.AcPrfMgr.GetLocation(sLocationName);
                ACMADPTSETTINGS[] vAdptSettings = location.m_vAdptSettings as ACMADPTSETTINGS[];
                if (null == vAdptSettings)
                    continue;
                foreach (ACMADPTSETTINGS adptSettings in vAdptSettings)
                {
                    if (adptSettings.m_eAdptType == ACM_ADPT_TYPE.ACM_AT_WWAN && arrPnpIDs.Contains(adptSettings.m_szPnpId))
                    {
                        arrScanResult.Add(new WWANWideScanItem(sLocationName));
                        break;
                    }
                }
            }
            return arrScanResult;
        }
    }
}
