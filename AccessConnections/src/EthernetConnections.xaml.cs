using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using ACCOMWrapperLib;
using Access_Connections.Resource;


namespace Access_Connections
{
    /// <summary>
    /// To create a new ethernet profile
    /// </summary>
    public partial class EthernetConnections : System.Windows.Controls.Page
    {
        Access_Connections.Window1 m_objMainWindow;
        ACMADAPTERINFO[] m_adaptInfo;
        

        /// <summary>
        /// Constructor for Ethernet connections
        /// </summary>
        /// <param name="objMainWindow"></param>
        public EthernetConnections(Access_Connections.Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
        }

        /// <summary>
        /// To called when cancel button is pressed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnCancel(object sender, RoutedEventArgs e)
        {
            m_objMainWindow.FrameConnectToInternet.GoBack();
        }

        /// <summary>
        /// Probe for the adapter and populate the adpater combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            Array IEEEList;
            IEEEList = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACCOMWrapperLib.ACM_ADPT_TYPE.AdptType_Ethernet);

            // Cleared first because Loaded can fire again when the page is returned to, which
            // would otherwise duplicate entries.
            ComboAdapterDetails.Items.Clear();
            if (null != IEEEList)
            {
                //Get all adapter's info
                int nAdptCnt = 0;
                // Replaced on every load, so the array always matches the combo items filled
                // below.
                m_adaptInfo = new ACMADAPTERINFO[IEEEList.Length];
                // Combo index i matches m_adaptInfo[i], which the save handler relies on to pick
                // the PnP ID, so both lists must keep the same order.
                foreach (string ppID in IEEEList)
                {
                    m_adaptInfo[nAdptCnt] = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(ppID);
                    nAdptCnt++;
                }

                //insert adapter list into Comboadapter
                string strStatus;
                String strTemp;
                for( int i=0; i < nAdptCnt; i++)
                {
                    strStatus = "";
                    // Status 0 shows the speed and 1 shows disabled; any other status leaves
                    // strStatus empty so the row shows only the description.
                    if( m_adaptInfo[i].dwStatus == 0 )
                    {
                        // dwSpeed counts units of 100 bps: below 10000 (1 Mbps) show Kbps by
                        // dividing by 10, e.g. 5000 gives 500Kbps; 1000000 divided by 10000 gives
                        // 100Mbps.
                        if (m_adaptInfo[i].dwSpeed < 10000)
                        {
                            strStatus = AccessConnectionsResource.Enabled + "\t"
                                + ((double)(m_adaptInfo[i].dwSpeed) / 10) + "Kbps";
                        }
                        else
                        {
                            strStatus = AccessConnectionsResource.Enabled + "\t"
                                + ((double)(m_adaptInfo[i].dwSpeed) / 10000) + "Mbps";
                        }
                    }
                    else if( m_adaptInfo[i].dwStatus == 1 )
                    {
                        strStatus = AccessConnectionsResource.Disabled;
                    }
                    strTemp = m_adaptInfo[i].szDescription + "\t" + strStatus;
                    ComboAdapterDetails.Items.Add(strTemp);
                }
                if (ComboAdapterDetails.HasItems)
                    ComboAdapterDetails.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// create a new ethernet profile
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnEthernetProfileSave(object sender, RoutedEventArgs e)
        {
            int nIdx = ComboAdapterDetails.SelectedIndex;

            // Guards against an empty name, no adapters probed, or no selection (-1), any of which
            // would index past the adapter array.
            if (ProfileName.Text != "" && m_adaptInfo != null && nIdx >= 0 && nIdx < m_adaptInfo.Length)
            {
                m_objMainWindow.AcPrfMgr.CreateEthernetProfile(ProfileName.Text, m_adaptInfo[nIdx].szPnpID, true);

                // Refresh the main window's profile list before going back so the new profile is
                // already there.
                m_objMainWindow.RefreshComboProfileList();

                m_objMainWindow.FrameConnectToInternet.GoBack();
            }
        }

        /// <summary>
        /// Actions required to performed the wen the profile name is changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnProfilenameTextChanged(object sender, TextChangedEventArgs e)
        {
            // if a valid profile has been entered enable the save button
            if (ProfileName.Text != "")
            {
                // Save starts disabled in the XAML and is only enabled here.
                SaveProfile.IsEnabled = true;
            }
            else // if no profilename has ben entered disable the save button
            {
                SaveProfile.IsEnabled = false;
            }
        }

    }
}
