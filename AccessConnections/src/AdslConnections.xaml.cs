/*
 * Builds a PPPoE connection profile from a page with two linked lists. On load it asks the profile
 * manager for PPPoE-capable adapters, caches their details in m_adaptInfo and shows one line per
 * adapter, then loads the phone book entries for the selected adapter into m_PppoePhEntries. Each
 * combo's item indexes map one-to-one onto its cache, so saving reads the cached records by
 * SelectedIndex. Saving either pairs an adapter with an existing phone book entry or first creates
 * a new entry, then creates the profile, refreshes the main window's profile list and navigates
 * back.
 */
using System;
using System.Drawing.Text;
using ACCOMWrapperLib;
using System.Windows;
using System.Windows.Controls;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for AdslConnections.xaml
    /// </summary>
    public partial class AdslConnections : Page
    {
        /// <summary>
        /// Owner window; its AcPrfMgr handles every query and save here, and its frame is navigated
        /// back when the page closes.
        /// </summary>
        Window1 m_objMainWindow;
        /// <summary>
        /// Adapter records in the same order as the ComboAdapterDetails items, so an item's index
        /// is its record's index.
        /// </summary>
        ACCOMWrapperLib.ACMADAPTERINFO[] m_adaptInfo;
        /// <summary>
        /// Phone book entries for the currently selected adapter, in the same order as the
        /// ComboExistingEntries items.
        /// </summary>
        PPPOE_PHONEBOOK_ENTRY[] m_PppoePhEntries ;
        
        public AdslConnections(Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;

        }

        /// <summary>
        /// The adapter list is rebuilt on every load; with no PPPoE adapters the combo is left
        /// empty and no phone book lookup happens.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            
            Array pnpIdArray = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACM_ADPT_TYPE.ACM_ADPT_TYPE_WAN_PPPOE);

            ComboAdapterDetails.Items.Clear();
            if (pnpIdArray != null)
            {
                // Sized to the PnP id count and filled in the same order, so index i here becomes
                // combo item i below.
                m_adaptInfo = new ACMADAPTERINFO[pnpIdArray.Length];
                int adptInfoIndex = 0;
                foreach (String pnpId in pnpIdArray)
                {
                    m_adaptInfo[adptInfoIndex] = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(pnpId);
                    adptInfoIndex++;
                }
                if (adptInfoIndex > 0)
                {
                    for (int adptIndex = 0; adptIndex < adptInfoIndex; adptIndex++)
                    {
                        String sMedStatus = "";
                        // Status 0 shows as enabled with a speed and status 1 as disabled; any
                        // other status leaves the status text empty, so the line holds only the
                        // description and a tab.
                        if (m_adaptInfo[adptIndex].dwStatus == 0)
                        {
                            // Values below 10000 are divided by 10 and shown as Kbps, larger ones
                            // are divided by 10000 and shown as Mbps, which treats dwSpeed as a
                            // count of 100 bps units: 5000 gives 500Kbps and 1000000 gives
                            // 100Mbps.
                            if (m_adaptInfo[adptIndex].dwSpeed < 10000)
                            {
                                sMedStatus = Access_Connections.Resource.AccessConnectionsResource.Enabled + "\t" + ((double)m_adaptInfo[adptIndex].dwSpeed / 10).ToString() + "Kbps";
                            }
                            else
                            {
                                sMedStatus = Access_Connections.Resource.AccessConnectionsResource.Enabled + "\t" + ((double)m_adaptInfo[adptIndex].dwSpeed / 10000).ToString() + "Mbps";
                            }
                        }
                        else if (m_adaptInfo[adptIndex].dwStatus == 1)
                        {
                            sMedStatus = Access_Connections.Resource.AccessConnectionsResource.Disabled;
                        }
                        String sAdaptInfo = m_adaptInfo[adptIndex].szDescription + "\t" + sMedStatus;
                        ComboAdapterDetails.Items.Add(sAdaptInfo);
                    }
                    // Selecting the first adapter and loading its entries here means both combos
                    // already have a selection when the page first shows.
                    if (ComboAdapterDetails.HasItems)
                    {
                        ComboAdapterDetails.SelectedIndex = 0;
                        RefreshComboPppoePhEntries();
                    }
                }
            }


        }
        /// <summary>
        /// Reloads the phone book entries for the adapter chosen in ComboAdapterDetails, keying the
        /// lookup on that adapter's cached PnP id.
        /// </summary>
        public void RefreshComboPppoePhEntries()
        {
            if (ComboAdapterDetails.HasItems)
            {
                // SelectedIndex is used directly as an index into m_adaptInfo, which works because
                // the combo items and that array were built together in OnLoaded.
                Array phEntryInfoArray = m_objMainWindow.AcPrfMgr.GetPPPOEPhoneBookEntries(m_adaptInfo[ComboAdapterDetails.SelectedIndex].szPnpID);

                int ndxPhEntry = 0;

                if (phEntryInfoArray != null)
                {
                    // The cache and the combo are filled in step, one line per entry, showing the
                    // phone book name and the ISP name separated by a tab.
                    m_PppoePhEntries = new PPPOE_PHONEBOOK_ENTRY[phEntryInfoArray.Length];
                    ComboExistingEntries.Items.Clear();
                    foreach (PPPOE_PHONEBOOK_ENTRY phEntryInfo in phEntryInfoArray)
                    {
                        m_PppoePhEntries[ndxPhEntry] = phEntryInfo;
                        String strComboItem = m_PppoePhEntries[ndxPhEntry].sPhoneBookName + "\t" + m_PppoePhEntries[ndxPhEntry].sISPName;
                        ComboExistingEntries.Items.Add(strComboItem);
                        ndxPhEntry++;
                    }

                    if (ComboExistingEntries.HasItems)
                    {
                        ComboExistingEntries.SelectedIndex = 0;
                    }

                }
            }
        }
        private void OnCancel(object sender, RoutedEventArgs e)
        {
            m_objMainWindow.FrameConnectToInternet.GoBack();   
        }

        /// <summary>
        /// Does nothing while the profile name is empty. With UseExisting checked it links the
        /// selected adapter to the selected entry; with CreateNew checked it first writes a new
        /// phone book entry from the text boxes and then creates the profile from it.
        /// </summary>
        private void OnProfileSave(object sender, RoutedEventArgs e)
        {

            if (ProfileName.Text.Length > 0)
            {
                int nAdapterId = ComboAdapterDetails.SelectedIndex;
                if (UseExisting.IsChecked == true)
                {
                    int ndxPhEntryId = ComboExistingEntries.SelectedIndex;
                    // The selected indexes can be -1 when nothing is selected; both bounds
                    // are checked here.
                    if ((m_adaptInfo != null) && (m_PppoePhEntries != null) && (nAdapterId >= 0) && (ndxPhEntryId >= 0) && (nAdapterId < m_adaptInfo.Length) && (ndxPhEntryId < m_PppoePhEntries.Length))//do not create Pppoe ntry if there's no valid adapter or phone entry
                    {
                        ACMADAPTERINFO adptInfo = m_adaptInfo[nAdapterId];
                        PPPOE_PHONEBOOK_ENTRY pppoeEntry = m_PppoePhEntries[ndxPhEntryId];
                        // The profile stores the adapter's PnP id together with the phone book and
                        // ISP names, not the entry record itself.
                        m_objMainWindow.AcPrfMgr.CreatePPPOEProfile(ProfileName.Text, adptInfo.szPnpID, pppoeEntry.sPhoneBookName, pppoeEntry.sISPName);
                        m_objMainWindow.RefreshComboProfileList();
                        m_objMainWindow.FrameConnectToInternet.GoBack();
                    }
                }
                else if ((CreateNew.IsChecked == true) && (m_adaptInfo != null) && (nAdapterId >= 0) && (nAdapterId < m_adaptInfo.Length))
                {
                    if (PhEntryName.Text != "" && IspName.Text != "")
                    {

                        // When credentials are to be saved, the user name and both password boxes
                        // must be filled and the two passwords must match; if either check fails,
                        // a message is shown and the method returns before any entry or profile is
                        // written.
                        if (SaveUserandPasswd.IsChecked == true)
                        {
                            if (Username.Text != "" && Password.Password != "" && ConfirmPassword.Password != "")
                            {
                                if (Password.Password.Equals(ConfirmPassword.Password))
                                {
                                    // The entry is written before the profile so that the profile
                                    // created below can refer to it by its phone book and ISP
                                    // names.
                                    m_objMainWindow.AcPrfMgr.AddModifyPPPOEEntry("", PhEntryName.Text, IspName.Text, true, Username.Text, Password.Password, true);
                                }
                                else
                                {
                                    MessageBox.Show("Passwords does not match");
                                    return; //exit here
                                }
                            }
                            else
                            {
                                MessageBox.Show("Please provide all the details");
                                return;
                            }
                        }
                        else
                        {
                            m_objMainWindow.AcPrfMgr.AddModifyPPPOEEntry("", PhEntryName.Text, IspName.Text, false, "", "", false);
                        }
                        //Add the profile and close the page
                        m_objMainWindow.AcPrfMgr.CreatePPPOEProfile(ProfileName.Text, m_adaptInfo[nAdapterId].szPnpID, PhEntryName.Text, IspName.Text);
                        // Refreshing the main window's list before navigating back makes the new
                        // profile appear there.
                        m_objMainWindow.RefreshComboProfileList();
                        m_objMainWindow.FrameConnectToInternet.GoBack();
                    }
                    else  //---EditBoxs(PhEntryName & IspName) is empty
                    {
                        MessageBox.Show("Please provide all the details");
                    }
                }
            }
            
        }
        /// <summary>
        /// Keeps the save button enabled only while a profile name is typed, which matches the
        /// empty-name check in OnProfileSave.
        /// </summary>
        private void OnProfilenameTextChanged(object sender, TextChangedEventArgs e)
        {
            if (ProfileName.Text != "")
            {
                SaveProfile.IsEnabled = true;
            }
            else
            {
                SaveProfile.IsEnabled = false;
            }
        }
    }
}
