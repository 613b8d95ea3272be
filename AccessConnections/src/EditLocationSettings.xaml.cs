/*
 * Edits the extra settings stored with a saved location profile: default printer, browser home
 * page and network security flags. Loading fills the installed printers, then the non-hidden
 * profiles, then moves the selection to the active profile. Each selection change reloads the
 * profile, reads its first adapter settings record into the controls and three private flags, and
 * applies the modify, delete and policy locks. Saving writes the controls into every adapter
 * settings record of a freshly read copy and stores it back; deleting removes the profile and
 * refreshes both this page and the main window.
 */
using System;
using System.Drawing.Printing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for EditLocationSettings.xaml
    /// </summary>
    public partial class EditLocationSettings : Page
    {
        /// <summary>
        /// Owner window; it supplies the profile manager, the limited-user flag and the main
        /// profile combo that this page keeps in step with.
        /// </summary>
        Window1 m_objMainWindow;

        #region Access Control Constants
        /// <summary>
        /// Single-bit masks, each a distinct power of two, so they can be combined with OR and
        /// tested with AND.
        /// </summary>
        public const UInt32 ACL_DENY_MODIFY = 0x00000001;
        public const UInt32 ACL_DENY_NW_SETTINGS_CHANGES = 0x00000002;
        public const UInt32 ACL_DENY_DELETE = 0x00000004;
        #endregion
        #region Policy Constants
        /// <summary>
        /// Bits of the profile policy value read in ApplyPolicy; a set bit locks the matching
        /// controls. For example, 0x14 sets bits 0x10 and 0x04, which locks the printer and
        /// security controls while the home page stays editable.
        /// </summary>
        public const UInt32 PCP_DISALLOW_IE_HOMEPAGE_SETTINGS = 0x00000001;
        public const UInt32 PCP_DISALLOW_SECURITY_SETTINGS = 0x00000004;
        public const UInt32 PCP_DISALLOW_PRINTER_SETTINGS = 0x00000010;
        #endregion
        /// <summary>
        /// Security flags of the selected profile. They are loaded on selection, changed only
        /// through the SecuritySettings dialog and written back on save when the security box is
        /// checked.
        /// </summary>
        private bool m_bDisableFileSharing;
        private bool m_bEnableFirewall;
        private bool m_bDisableInetCxnSharing;
        public EditLocationSettings(Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
        }

        /// <summary>
        /// Printers must be listed before the profiles, because filling the profile combo selects
        /// an item, and the selection handler then picks that profile's printer from this list.
        /// </summary>
        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ComboPrintersList.Items.Clear();
            PrinterSettings.StringCollection printerListArray = System.Drawing.Printing.PrinterSettings.InstalledPrinters;
            {
                foreach (String printerItem in printerListArray)
                {
                    ComboPrintersList.Items.Add(printerItem);
                }
            }

            RefreshComboProfileList();
            //if main page combo and this combo count mismatch, then refresh combo list of main page
            if (ComboProfilesList.Items.Count != m_objMainWindow.ComboProfilesList.Items.Count)
            {
                m_objMainWindow.RefreshComboProfileList();
            }
            // Runs last so that it overrides the first-item selection made by the refresh.
            SelectActiveProfile();
        }


        /// <summary>
        /// Rebuilds the combo from the non-hidden location names and selects the first one, which
        /// loads its settings through the selection handler; with no profiles the whole page is
        /// disabled.
        /// </summary>
        public void RefreshComboProfileList()
        {
            Array strprofilearray = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            ComboProfilesList.Items.Clear();

            if (strprofilearray != null)
            {
                foreach (String strIndex in strprofilearray)
                {
                    this.ComboProfilesList.Items.Add(strIndex);
                }
            }

            if (ComboProfilesList.HasItems)
            {
                ComboProfilesList.SelectedIndex = 0;
            }
            else
            {
                //------disable edit settings window
                this.IsEnabled = false;
            }
        }


        /// <summary>
        /// Selects the first profile, in list order, that the profile manager reports as active.
        /// Only that first active profile is looked for: if its name is not in the combo the scan
        /// stops, and if none is active the current selection stays.
        /// </summary>
        public void SelectActiveProfile()
        {
            Array strprofilearray = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            if (strprofilearray != null)
            {
                foreach (String strIndex in strprofilearray)
                {
                    bool bActive = m_objMainWindow.AcPrfMgr.GetProfileStatus(strIndex, false);
                    if (bActive)
                    {

                        for (int ndxitem = 0; ndxitem < this.ComboProfilesList.Items.Count; ndxitem++)
                        {

                            String itemString = this.ComboProfilesList.Items[ndxitem].ToString();
                            if (itemString == strIndex)
                            {
                                ComboProfilesList.SelectedIndex = ndxitem;
                                return;
                            }
                        }
                        break;
                    }
                }
            }

        }



        /**
               * @brief Initialize the settings of this page.
               *
               * On Selection change of profiles combo, gets the 'Location' property
               * corresponding to the selected profile.Based on this property and selected profile the controls
               * are enabled/disabled.Control's content is set according to the profile settings in 'Location'.
               * @return void
               */
        private void OnComboProfilesListSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The checkboxes are cleared first so that a profile without a settings array shows
            // them unchecked.
            ClearAddSettings();
            if (ComboProfilesList.SelectedValue != null)
            {
                ACCOMWrapperLib.ACMLOCATION sAcmLoc = m_objMainWindow.AcPrfMgr.GetLocation(ComboProfilesList.SelectedValue.ToString());
                // The modify right switches the whole settings grid and the save button together;
                // ApplyPolicy below can then only disable further controls.
                bool bIsSelectedProfileModifyable = IsProfileModifyable(sAcmLoc);
                EnableControls(bIsSelectedProfileModifyable);
                // Only the first adapter settings record is shown, although saving writes all of
                // them. Its numeric flags become booleans through Convert.ToBoolean, so any
                // nonzero value counts as set.
                ACCOMWrapperLib.ACMADPTSETTINGS[] settingsArray = (ACCOMWrapperLib.ACMADPTSETTINGS[])sAcmLoc.m_vAdptSettings;
                if (settingsArray != null)
                {
                    //----------set printer settings

                    if (Convert.ToBoolean(settingsArray[0].m_bSetDefPrinter))
                    {
                        ChkDefPrinter.IsChecked = true;
                    }
                    else
                    {
                        ChkDefPrinter.IsChecked = false;
                    }
                    // if profile with not installed printer, then display it anyway
                    if (ComboPrintersList.HasItems)
                    {
                        // Setting SelectedItem to a name that is not in the list leaves a WPF
                        // ComboBox with no selection, which the check below catches.
                        ComboPrintersList.SelectedItem = settingsArray[0].m_szDefPrinter;
                    }
                    if (ComboPrintersList.SelectedItem == null)
                    {
                        // An uninstalled printer name is added once and stays in the list
                        // afterwards, so the Contains check prevents duplicates when the same
                        // profile is chosen again.
                        if (!ComboPrintersList.Items.Contains(settingsArray[0].m_szDefPrinter))
                        {
                            ComboPrintersList.Items.Add(settingsArray[0].m_szDefPrinter);
                        }
                        ComboPrintersList.SelectedItem = settingsArray[0].m_szDefPrinter;
                    }
                    //set homepage settings
                    Boolean bval;

                    if (Convert.ToBoolean(settingsArray[0].m_bSetHomePage))
                    {
                        bval = true;
                    }
                    else
                    {
                        bval = false;
                    }
                    ChkBrouserHP.IsChecked = bval;
                    TxtBoxBrouserHP.Text = settingsArray[0].m_szHomePage;
                    //set Network setting
                    if (Convert.ToBoolean(settingsArray[0].m_bSetSecuritySettings))
                    {
                        bval = true;
                    }
                    else
                    {
                        bval = false;
                    }
                    ChkNetwSecurity.IsChecked = bval;
                    // These flags are kept in fields rather than controls because they are edited
                    // in the separate security dialog.
                    m_bDisableFileSharing = Convert.ToBoolean(settingsArray[0].m_bDisableFileSharing);
                    m_bEnableFirewall = Convert.ToBoolean(settingsArray[0].m_bEnableFirewall);
                    m_bDisableInetCxnSharing = Convert.ToBoolean(settingsArray[0].m_bDisableInetCxnSharing);

                }
                // Applied after EnableControls so that policy locks take priority over the
                // profile's own modify right.
                ApplyPolicy();
                // Deletion is decided by a separate native check from modification.
                ProfileDelete.IsEnabled = IsProfileDeletable(sAcmLoc);
            }
        }

        /// <summary>
        /// Reads the local policy values and disables each control group whose profile policy bit
        /// is set; it never enables anything. The network security controls are also disabled for a
        /// limited user, whatever the policy says.
        /// </summary>
        public void ApplyPolicy()
        {
            UInt32 dwPolicy;
            UInt32 dwProfilePolicy;
            UInt32 dwUserType;
            //read the local policies
            m_objMainWindow.AcPrfMgr.ReadCCPSettings(out dwPolicy, out dwProfilePolicy, out dwUserType);
            bool blisDisallowPrinterSettings = ((dwProfilePolicy & PCP_DISALLOW_PRINTER_SETTINGS) > 0) ? true : false;
            bool bSaveHomepage = ((dwProfilePolicy & PCP_DISALLOW_IE_HOMEPAGE_SETTINGS) > 0) ? true : false;
            bool bSaveSecuritySettings = ((dwProfilePolicy & PCP_DISALLOW_SECURITY_SETTINGS) > 0) ? true : false;
            // If the toolbox's policy forbids push printer info, modify the UI
            if (blisDisallowPrinterSettings)
            {
                ChkDefPrinter.IsEnabled = false;
                ComboPrintersList.IsEnabled = false;
            }
            //  Save Home Page checkbox
            if (bSaveHomepage)
            {
                ChkBrouserHP.IsEnabled = false;
                TxtBoxBrouserHP.IsEnabled = false;
            }
            //  Save Network Security Settings checkbox
            if (bSaveSecuritySettings || m_objMainWindow.m_bLimitedUser)
            {
                ChkNetwSecurity.IsEnabled = false;
                BtnNetwSettings.IsEnabled = false;
            }
        }


        /// <summary>
        /// Resets only the three checkboxes; the printer selection, home page text and security
        /// flags are left as they are.
        /// </summary>
        public void ClearAddSettings()
        {
            ChkDefPrinter.IsChecked = false;
            ChkBrouserHP.IsChecked = false;
            ChkNetwSecurity.IsChecked = false;
        }

        /// <summary>
        /// Enables or disables the whole settings grid and the save button together.
        /// </summary>
        public void EnableControls(bool bEnable)
        {
            gridAddSettings.IsEnabled = bEnable;
            ProfileSave.IsEnabled = bEnable;
        }

        /// <summary>
        /// Asks the native helper, by location name, whether the profile may be changed; the two
        /// checks below work the same way for renaming and deleting.
        /// </summary>
        public bool IsProfileModifyable(ACCOMWrapperLib.ACMLOCATION sAcmLoc)
        {
            bool bIsPrfModifyable = AcPInvoke.IsProfileModifyableForWpf(sAcmLoc.m_szLocationName);
            return bIsPrfModifyable;
        }

        public bool IsProfileNameEditable(ACCOMWrapperLib.ACMLOCATION sAcmLoc)
        {
            bool bIsProfileNameEditable = AcPInvoke.IsProfileNameEditableForWpf(sAcmLoc.m_szLocationName);
            return bIsProfileNameEditable;
        }

        public bool IsProfileDeletable(ACCOMWrapperLib.ACMLOCATION sAcmLoc)
        {
            bool bIsProfileDeletable = AcPInvoke.IsProfileDeletableForWpf(sAcmLoc.m_szLocationName);
            return bIsProfileDeletable;
        }

        /// <summary>
        /// After an OK/Cancel confirmation, reads a fresh copy of the selected location, copies the
        /// control states into every adapter settings record and stores the result with
        /// AddLocation. Cancel, or a location without settings, saves nothing.
        /// </summary>
        private void OnClickProfileSave(object sender, RoutedEventArgs e)
        {
            if (ComboProfilesList.HasItems)
            {
                String sMsgProfileInfo = Access_Connections.Resource.AccessConnectionsResource.REPLACE_PROFILE + " " + ComboProfilesList.SelectedValue.ToString();
                MessageBoxButton msgboxButton = MessageBoxButton.OKCancel;
                MessageBoxResult msbRes = MessageBox.Show(m_objMainWindow, sMsgProfileInfo, AccessConnectionsResource.AccessConnections, msgboxButton, MessageBoxImage.Exclamation);
                if (msbRes == MessageBoxResult.OK)
                {
                    //get the selected profile
                    ACCOMWrapperLib.ACMLOCATION sAcmLoc = m_objMainWindow.AcPrfMgr.GetLocation(ComboProfilesList.SelectedValue.ToString());
                    ACCOMWrapperLib.ACMADPTSETTINGS[] settingsArray = (ACCOMWrapperLib.ACMADPTSETTINGS[])sAcmLoc.m_vAdptSettings;
                    if (settingsArray != null)
                    {
                        for (int ndx = 0; ndx < settingsArray.Length; ndx++)
                        {
                            //get the printer settings from the UI and modify the 'Location'
                            if (ChkDefPrinter.IsChecked == true)
                            {
                                // If the box is checked but no printer is selected, the stored
                                // printer name is kept and only the flag is set.
                                if (ComboPrintersList.SelectedItem != null)
                                {
                                    settingsArray[ndx].m_szDefPrinter = ComboPrintersList.SelectedItem.ToString();
                                }
                                settingsArray[ndx].m_bSetDefPrinter = 1;
                            }
                            else
                            {
                                settingsArray[ndx].m_bSetDefPrinter = 0;
                            }

                            //get the homePage settings form the UI and modify the 'Location'
                            if (ChkBrouserHP.IsChecked == true )
                            {
                                settingsArray[ndx].m_szHomePage = TxtBoxBrouserHP.Text;
                                settingsArray[ndx].m_bSetHomePage = 1;
                            }
                            else
                            {
                                // Unchecking only clears the flag; the stored home page text stays
                                // in the record.
                                settingsArray[ndx].m_bSetHomePage = 0;
                            }
                            //get the network security settings form the UI and modify the 'Location'
                            if (ChkNetwSecurity.IsChecked == true)
                            {
                                // The three security flags are written, as 1 or 0, only when the
                                // box is checked; unchecking clears the set flag and keeps the
                                // stored values.
                                settingsArray[ndx].m_bSetSecuritySettings = 1;
                                settingsArray[ndx].m_bDisableFileSharing = Convert.ToInt16(m_bDisableFileSharing);
                                settingsArray[ndx].m_bDisableInetCxnSharing = Convert.ToInt16(m_bDisableInetCxnSharing);
                                settingsArray[ndx].m_bEnableFirewall = Convert.ToInt16(m_bEnableFirewall);
                            }
                            else
                            {
                                settingsArray[ndx].m_bSetSecuritySettings = 0;
                            }
                        }
                        m_objMainWindow.AcPrfMgr.AddLocation(ref sAcmLoc, false);
                    }
                }
            }
        }

        /// <summary>
        /// Refuses to delete the active profile. Otherwise, after confirmation, it deletes the
        /// selected profile through the native helper, refreshes this page and the main window, and
        /// starts a separate helper process with the createjumplist argument without waiting for
        /// it.
        /// </summary>
        private void OnClickBtnProfileDelete(object sender, RoutedEventArgs e)
        {
            if (ComboProfilesList.HasItems)
            {
                bool bCheckProfileActive = m_objMainWindow.AcPrfMgr.GetProfileStatus(ComboProfilesList.SelectedItem.ToString(), false);//get the status of current profile {{true | false}}
                if (bCheckProfileActive)
                {
                    MessageBox.Show(m_objMainWindow, AccessConnectionsResource.ACTIVEPROFILE_CANNOT_DELETE_SINGLE, AccessConnectionsResource.AccessConnections, MessageBoxButton.OK, MessageBoxImage.Information);
                }
                else
                {
                    String confirmMsg = AccessConnectionsResource.WARN_DELETE_PROFILE + " " + ComboProfilesList.SelectedItem.ToString();
                    MessageBoxButton msgboxButton = MessageBoxButton.OKCancel;
                    MessageBoxResult msbRes = MessageBox.Show(m_objMainWindow, confirmMsg, AccessConnectionsResource.AccessConnections, msgboxButton, MessageBoxImage.Exclamation);
                    if (msbRes == MessageBoxResult.OK)
                    {
                        //check if it's the default WAN profile
                        ACCOMWrapperLib.ACMLOCATION sAcmLoc = m_objMainWindow.AcPrfMgr.GetLocation(ComboProfilesList.SelectedItem.ToString());                               
                        ACCOMWrapperLib.ACMADPTSETTINGS[] settingsArray = (ACCOMWrapperLib.ACMADPTSETTINGS[])sAcmLoc.m_vAdptSettings;
                        // Only a default location whose first adapter record is WWAN is reported
                        // to the registry helper; the length check keeps index 0 valid.
                        if (settingsArray != null && settingsArray.Length > 0 && settingsArray[0].m_eAdptType == ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_TYPE_WAN_WWAN && sAcmLoc.m_bIsDefaultLocation == 1)
                        {
                            RegHlpr objHelper = new RegHlpr(m_objMainWindow);
                            objHelper.SetDefaultWanProfileDeleted();
                        }
                        AcPInvoke.ACDeleteLocationForWpf(ComboProfilesList.SelectedValue.ToString());
                        // Refreshing reselects the first remaining profile, which reloads its
                        // settings, or disables the page if no profile is left.
                        RefreshComboProfileList();
                        m_objMainWindow.RefreshComboProfileList();
                        System.Diagnostics.Process.Start("AcWin7Hlpr.exe", "createjumplist");
                    }
                }
            }
        }

        /// <summary>
        /// Opens the security dialog modally, seeded with the current flags; the constructor takes
        /// file sharing, connection sharing and firewall in that order. Only a true result copies
        /// the flags back, and nothing is stored until the profile is saved.
        /// </summary>
        private void BtnNetwSettings_Click(object sender, RoutedEventArgs e)
        {
            SecuritySettings securitySettingsWindow = new SecuritySettings(m_objMainWindow, m_bDisableFileSharing, m_bDisableInetCxnSharing, m_bEnableFirewall);
            securitySettingsWindow.Owner = m_objMainWindow;
            if (securitySettingsWindow.ShowDialog() == true)
            {
                this.m_bDisableFileSharing = securitySettingsWindow.m_bDisableFileSharing;
                this.m_bDisableInetCxnSharing = securitySettingsWindow.m_bDisableInetCxnSharing;
                this.m_bEnableFirewall = securitySettingsWindow.m_bEnableFirewall;
            }
        }
    }
}
