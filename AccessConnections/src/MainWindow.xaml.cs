/*
 * Main window of the application. It creates the profile service wrapper, reads machine and user
 * flags, builds each page once, and shows or hides tabs and buttons from AcUiconfig.xml and
 * registry options. The construction order matters: the service and flags must exist before the
 * pages, and ViewWirelessLAN must exist before the pages that use it. A DispatcherTimer polls
 * every profile's connected state every two seconds, compares it with the previous poll, and
 * pushes any change to every connection view, the hotspot view, VPN subscribers and the profile
 * combo. It also reports a just-applied profile that never connects. A window hook routes the
 * hotspot and radio messages posted by the service to ViewSoftAP.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using ACCOMWrapperLib;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: the main window every page and dialog is given.
    /// </summary>
    public partial class Window1 : Window
    {
        /// <summary>
        /// Bit order of the default add/set network options (RegHlpr.GetDefaultAddSetOptions).
        /// </summary>
        public enum ACADVSETTINGS
        {
            /// <summary>
            /// Numbering starts at 0, so each member is a bit index. The positions match
            /// ADDSET_DEF_NETOPTIONS member for member, so IDS_AS_FWALL is 2 and IDS_AS_ICS is 3.
            /// </summary>
            IDS_AS_SETSECURE = 0,
            IDS_AS_FSHARING,
            IDS_AS_FWALL,
            IDS_AS_ICS,
            IDS_AS_OPENAPP,
            IDS_AS_SETDEFPRN,
            IDS_AS_TCPIP,
            IDS_AS_VPN,
            IDS_AS_SET_HOMEPAGE,
            IDS_AS_BROWSERPROXY
        }

        public delegate void VpnStatusChangedHandler();
        /// <summary>
        /// Raised after every detected connection change. It is null when nothing subscribed, which
        /// OnConnectionStatusChanged checks before calling it.
        /// </summary>
        public event VpnStatusChangedHandler VpnStatusChanged;

        /// <summary>
        /// The single wrapper instance. It is also handed to the static CSoftAPManager, so both
        /// share one connection to the service.
        /// </summary>
        public ProfileManagerClass AcPrfMgr;

        /// <summary>
        /// These flags are read once in the constructor, before any page is built, so pages may
        /// read them in their own constructors.
        /// </summary>
        public bool m_bIsNECmachine;
        /// <summary>
        /// True when the current Windows identity is not in the built-in Administrators role.
        /// </summary>
        public bool m_bLimitedUser;
        public bool m_bAnimationsEnabled;
        public bool m_bExclRadCtrlEnabled;
        /// <summary>
        /// True when the BIOS master-radio query succeeds (returns 0), whether the radio is on or
        /// off.
        /// </summary>
        public bool m_bMasterRadioPresent;
        public string _sActiveWLadptPnpid = "";

        public ViewWirelessLAN m_cViewWirelessLAN;
        public ViewWirelessWAN m_cViewWwan;
        public ViewWiMax m_cViewWiMax;
        private ViewOtherConnections m_cViewOtherConnections;
        private ViewSoftAP m_cViewSoftAP;
        private ToolsBasic m_cToolsBasic;
        private EditLocationSettings m_cEditLocationSettings;
        private AdvLocSettings m_cAdvLocSettings;
        private BlueToothConnections m_cBlueToothConnections;
        private P2PWnd m_cP2PWnd;

        private RegHlpr m_cRegHlpr;
        private AcModUiConfigDetails m_cUiConfig = new AcModUiConfigDetails();

        /// <summary>
        /// The service's profile states as last seen; a change is a connection notice.
        /// </summary>
        private Dictionary<string, bool> m_dictProfileStatus = new Dictionary<string, bool>();
        /// <summary>
        /// The last active location seen at the previous poll. A change to a location that is not
        /// connected starts a pending connect watch.
        /// </summary>
        private string m_strLastActiveLocation = "";
        /// <summary>
        /// The profile being watched for a connect, or "" when none is pending.
        /// </summary>
        private string m_strPendingProfile = "";
        private int m_nPendingLooks;
        /// <summary>
        /// Polls allowed before a pending profile counts as failed. At a two-second interval, five
        /// polls are about ten seconds.
        /// </summary>
        private const int CONNECT_WAIT_LOOKS = 5;
        /// <summary>
        /// A DispatcherTimer ticks on the UI thread, so its handler may touch controls and show
        /// dialogs directly.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_timerProfileStatus = new System.Windows.Threading.DispatcherTimer();

        public Window1()
        {
            InitializeComponent();

            // The service first: the pages read it, and the flags below, in their constructors.
            AcPrfMgr = new ProfileManagerClass();
            // CSoftAPManager is static. It must get the wrapper and register its message ids
            // before WndProc compares incoming messages with them.
            CSoftAPManager.COMWrapper = AcPrfMgr;
            CSoftAPManager.RegisterNotifyMessages();

            m_cRegHlpr = new RegHlpr(this);
            m_bIsNECmachine = m_cRegHlpr.IsNecMachine();
            m_bExclRadCtrlEnabled = m_cRegHlpr.GetExclRadCtrlEnabled();
            m_bLimitedUser = !new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            m_bAnimationsEnabled = AcPInvoke.DwmIsCompositionEnabled();
            bool bMasterOn;
            // The radio state is discarded here. Only whether the query succeeded is kept.
            m_bMasterRadioPresent = (0 == AcPrfMgr.GetSoftwareControlledMasterRadioStateFromBIOS(out bMasterOn));

            // Must run before ApplyUiConfig, which reads the fields this fills.
            m_cUiConfig.ReadAcUiconfigXml();

            // ViewWirelessLAN comes first: ViewOtherConnections and ToolsBasic use it.
            m_cViewWirelessLAN = new ViewWirelessLAN(this);
            // Computed after the view exists, because it is a method of that view.
            m_cViewWirelessLAN.m_bUserCanApplyProfile = m_cViewWirelessLAN.CanLimitedUserApplyProfile();
            m_cViewWwan = new ViewWirelessWAN(this);
            m_cViewWiMax = new ViewWiMax(this);
            m_cViewOtherConnections = new ViewOtherConnections(this);
            m_cViewSoftAP = new ViewSoftAP(this);
            m_cToolsBasic = new ToolsBasic(this);
            m_cEditLocationSettings = new EditLocationSettings(this);
            m_cAdvLocSettings = new AdvLocSettings(this);
            m_cBlueToothConnections = new BlueToothConnections(this);

            // Labels first, then configuration, which navigates frames and checks a connection
            // type, then the profile combo.
            InitLabels();
            ApplyUiConfig();
            RefreshComboProfileList();
            // Seeds the baseline so profiles already connected at start are not reported as newly
            // connected by the first tick.
            ReadProfileStatus();
            // The seeding poll sees the last active location change from "" and may mark it
            // pending. Clearing this stops a profile left unconnected at start from being reported
            // as failed.
            m_strPendingProfile = "";

            FrameToolsOrOptions.Navigate(m_cToolsBasic);
            FrameMobileHotspot.Navigate(m_cViewSoftAP);
            FrameConnToPerDev.Navigate(m_cBlueToothConnections);

            // Two-second poll interval. Together with CONNECT_WAIT_LOOKS, it sets how long a
            // connect may take before a failure is reported.
            m_timerProfileStatus.Interval = new TimeSpan(0, 0, 2);
            m_timerProfileStatus.Tick += new EventHandler(m_timerProfileStatus_Tick);
            m_timerProfileStatus.Start();
        }

        private void InitLabels()
        {
            ConnectToInternet.Header = AccessConnectionsResource.CONNECT_TO_INTERNET;
            ConnToPerDev.Header = AccessConnectionsResource.BT_BLUETOOTH;
            RBtnWLAN.Content = AccessConnectionsResource.ViewWirelessLAN;
            RBtnWWAN.Content = AccessConnectionsResource.ViewWirelessWAN;
            RBtnWiMax.Content = AccessConnectionsResource.WIMAX;
            RBtnOtherConn.Content = AccessConnectionsResource.ViewOtherConnections;
            BtnConnectTo.Content = AccessConnectionsResource.Connect;
            BtnDisconnect.Content = AccessConnectionsResource.Disconnect;
            BtnCreateEthernet.Content = AccessConnectionsResource.WIRED_LAN;
            BtnCreateAdsl.Content = AccessConnectionsResource.ADSL;
            BtnEditProfile.Content = AccessConnectionsResource.EDIT;
            BtnDeleteProfile.Content = AccessConnectionsResource.DELETE;
        }

        /// <summary>
        /// Shows the parts AcUiconfig.xml and the product's options allow, sets the view mode and
        /// selects the default tab.
        /// </summary>
        private void ApplyUiConfig()
        {
            // ToVisibility collapses only on Hide, so any other configured value shows the
            // control.
            RBtnWLAN.Visibility = ToVisibility(m_cUiConfig.eWifi);
            RBtnWWAN.Visibility = ToVisibility(m_cUiConfig.eMobileBroadband);
            // WiMax needs both a nonzero registry option and the configuration to allow it.
            RBtnWiMax.Visibility = (0 != m_cRegHlpr.GetWiMaxEnabled()) ? ToVisibility(m_cUiConfig.eWiMax) : Visibility.Collapsed;
            RBtnOtherConn.Visibility = ToVisibility(m_cUiConfig.eOtherConnections);
            BtnCreateEthernet.Visibility = ToVisibility(m_cUiConfig.eCreate);
            BtnCreateAdsl.Visibility = ToVisibility(m_cUiConfig.eCreate);
            BtnEditProfile.Visibility = ToVisibility(m_cUiConfig.eEdit);
            BtnDeleteProfile.Visibility = ToVisibility(m_cUiConfig.eDelete);
            MyLocSettings.Visibility = ToVisibility(m_cUiConfig.eLocationProfileTab);
            P2P.Visibility = ToVisibility(m_cUiConfig.eP2PTab);
            ToolsOrOptions.Visibility = ToVisibility(m_cUiConfig.eToolsOrOptionsTab);
            // The hotspot tab depends only on the registry option, not on AcUiconfig.xml.
            MobileHotspot.Visibility = m_cRegHlpr.IsSoftAPDisabled() ? Visibility.Collapsed : Visibility.Visible;
            ConnToPerDev.Visibility = (0 != m_cRegHlpr.GetBTEnabled()) ? Visibility.Visible : Visibility.Collapsed;

            // BasicOnly and AdvancedOnly fix the view and hide the toggle button. Otherwise the
            // view last chosen, stored in the registry, comes back.
            switch (m_cUiConfig.eMode)
            {
                case AcModUiConfigDetails.AcMode.BasicOnly:
                    BtnAdvanced.Visibility = Visibility.Collapsed;
                    SetAdvancedView(false);
                    break;
                case AcModUiConfigDetails.AcMode.AdvancedOnly:
                    BtnAdvanced.Visibility = Visibility.Collapsed;
                    SetAdvancedView(true);
                    break;
                default:
                    SetAdvancedView(0 != m_cRegHlpr.GetLastAcAdvancedView());
                    break;
            }

            // The first connection type shown is the one shown at start.
            foreach (RadioButton rbtn in new RadioButton[] { RBtnWLAN, RBtnWWAN, RBtnWiMax, RBtnOtherConn })
            {
                // Checked in the order WLAN, WWAN, WiMax, Other. If none is visible, no button is
                // checked and the connection frame stays empty.
                if (rbtn.Visibility == Visibility.Visible)
                {
                    rbtn.IsChecked = true;
                    ShowConnectionView(rbtn);
                    break;
                }
            }

            // Any value not listed, including one absent from the configuration, selects the
            // connection tab.
            switch (m_cUiConfig.eDefaultSelectedTab)
            {
                case AcModUiConfigDetails.DefaultSelectedTab.LocationProfiles:
                    AcMainTabControl.SelectedItem = MyLocSettings;
                    break;
                case AcModUiConfigDetails.DefaultSelectedTab.p2p:
                    AcMainTabControl.SelectedItem = P2P;
                    break;
                case AcModUiConfigDetails.DefaultSelectedTab.ToolsOrOptions:
                    AcMainTabControl.SelectedItem = ToolsOrOptions;
                    break;
                case AcModUiConfigDetails.DefaultSelectedTab.MobileHotspot:
                    AcMainTabControl.SelectedItem = MobileHotspot;
                    break;
                default:
                    AcMainTabControl.SelectedItem = ConnectToInternet;
                    break;
            }
        }

        /// <summary>
        /// Show and any unknown value both map to Visible.
        /// </summary>
        private static Visibility ToVisibility(AcModUiConfigDetails.ShowOrHide eShowOrHide)
        {
            return (eShowOrHide == AcModUiConfigDetails.ShowOrHide.Hide) ? Visibility.Collapsed : Visibility.Visible;
        }

        /// <summary>
        /// BtnAdvanced names the view it switches to: ADVANCED in the basic view, BASIC in the
        /// advanced one.
        /// </summary>
        private void SetAdvancedView(bool bAdvanced)
        {
            ((AccessText)BtnAdvanced.Content).Text = bAdvanced ? AccessConnectionsResource.BASIC : AccessConnectionsResource.ADVANCED;
            // The window title names the view in use.
            Title = bAdvanced ? AccessConnectionsResource.AC_TITLE_ADVANCED : AccessConnectionsResource.AC_TITLE_BASIC;
            if (bAdvanced)
            {
                // The page objects are built once, so switching views reuses the same instances
                // and their state.
                FrameMyLocSettings.Navigate(m_cAdvLocSettings);
            }
            else
            {
                FrameMyLocSettings.Navigate(m_cEditLocationSettings);
            }

            AcModUiConfigDetails.ProfileComboBox eCombo = m_cUiConfig.eMainProfileApply;
            // Worked example: with BasicOnly the combo shows in the basic view and hides in the
            // advanced one; with ShowAlways it shows in both.
            bool bShowCombo = (eCombo == AcModUiConfigDetails.ProfileComboBox.ShowAlways)
                || (eCombo == AcModUiConfigDetails.ProfileComboBox.BasicOnly && !bAdvanced)
                || (eCombo == AcModUiConfigDetails.ProfileComboBox.AdvancedOnly && bAdvanced);
            ComboProfilesList.Visibility = bShowCombo ? Visibility.Visible : Visibility.Collapsed;
        }

        private void BtnAdvanced_Click(object sender, RoutedEventArgs e)
        {
            Advanced_Click_Settings();
        }

        /// <summary>
        /// Switches between the basic and the advanced view and keeps the choice for the next
        /// start.
        /// </summary>
        public void Advanced_Click_Settings()
        {
            // The button names the view it would switch to. Text equal to ADVANCED therefore means
            // the basic view is on and the advanced one is wanted. This relies on SetAdvancedView
            // having set the text.
            bool bAdvanced = ((AccessText)BtnAdvanced.Content).Text.Equals(AccessConnectionsResource.ADVANCED);
            SetAdvancedView(bAdvanced);
            // Stored as 1 or 0 and read back by GetLastAcAdvancedView in ApplyUiConfig at the next
            // start.
            m_cRegHlpr.SetLastAcAdvancedView(bAdvanced ? (uint)1 : (uint)0);
            // The WLAN view shows its connection details in the advanced view only.
            m_cViewWirelessLAN.ShowDetailStatus((RBtnWLAN.IsChecked == true) && bAdvanced);
        }

        /// <summary>
        /// Shows the basic location page with the active profile selected.
        /// </summary>
        public void EditActiveProfileOnBasicMode()
        {
            FrameMyLocSettings.Navigate(m_cEditLocationSettings);
            // The refresh and selection run only on a page already loaded. A page still loading
            // skips these calls here.
            if (m_cEditLocationSettings.IsLoaded)
            {
                m_cEditLocationSettings.RefreshComboProfileList();
                m_cEditLocationSettings.SelectActiveProfile();
            }
        }

        private void RBtnConnType_Click(object sender, RoutedEventArgs e)
        {
            ShowConnectionView((RadioButton)sender);
        }

        /// <summary>
        /// Any button other than WLAN, WWAN or WiMax shows the other-connections view.
        /// </summary>
        private void ShowConnectionView(RadioButton rbtn)
        {
            if (rbtn == RBtnWLAN)
            {
                FrameConnectToInternet.Navigate(m_cViewWirelessLAN);
            }
            else if (rbtn == RBtnWWAN)
            {
                FrameConnectToInternet.Navigate(m_cViewWwan);
            }
            else if (rbtn == RBtnWiMax)
            {
                FrameConnectToInternet.Navigate(m_cViewWiMax);
            }
            else
            {
                FrameConnectToInternet.Navigate(m_cViewOtherConnections);
            }
        }

        /// <summary>
        /// The adapter type of the connection view shown; ProfilesList offers only its profiles
        /// for connecting.
        /// </summary>
        private ACM_ADPT_TYPE GetShownAdptType()
        {
            // Checked in this order. When none of these three is checked, WLAN is assumed.
            if (RBtnWWAN.IsChecked == true) return ACM_ADPT_TYPE.ACM_ADPT_TYPE_WIRELESS_WAN;
            if (RBtnWiMax.IsChecked == true) return ACM_ADPT_TYPE.ACM_ADPT_WIMAX;
            if (RBtnOtherConn.IsChecked == true) return ACM_ADPT_TYPE.ACM_ADPT_TYPE_ETHERNET;
            return ACM_ADPT_TYPE.ACM_ADPT_TYPE_WIRELESS_LAN;
        }

        /// <summary>
        /// Connect and Disconnect in My Locations move the UI to the connection tab, where
        /// ProfilesList goes back to the view it came from.
        /// </summary>
        private void BtnConnectTo_Click(object sender, RoutedEventArgs e)
        {
            AcMainTabControl.SelectedItem = ConnectToInternet;
            // The profile list is built for the adapter type of the view now shown.
            FrameConnectToInternet.Navigate(new ProfilesList(this, GetShownAdptType(), -1));
        }

        private void BtnDisconnect_Click(object sender, RoutedEventArgs e)
        {
            AcMainTabControl.SelectedItem = ConnectToInternet;
            FrameConnectToInternet.Navigate(new ProfilesList(this, GetShownAdptType(), -2));
        }

        private void BtnCreateEthernet_Click(object sender, RoutedEventArgs e)
        {
            FrameConnectToInternet.Navigate(new EthernetConnections(this));
        }

        private void BtnCreateAdsl_Click(object sender, RoutedEventArgs e)
        {
            FrameConnectToInternet.Navigate(new AdslConnections(this));
        }

        private void BtnEditProfile_Click(object sender, RoutedEventArgs e)
        {
            // ACM_ADPT_ANY lists profiles of every adapter type. Edit and delete open in the My
            // Locations frame rather than the connection frame.
            FrameMyLocSettings.Navigate(new ProfilesList(this, ACM_ADPT_TYPE.ACM_ADPT_ANY, 1));
        }

        private void BtnDeleteProfile_Click(object sender, RoutedEventArgs e)
        {
            FrameMyLocSettings.Navigate(new ProfilesList(this, ACM_ADPT_TYPE.ACM_ADPT_ANY, 0));
        }

        private void BtnCurrentProfileInfo_Click(object sender, RoutedEventArgs e)
        {
            AcMainTabControl.SelectedItem = ConnectToInternet;
            FrameConnectToInternet.Navigate(new CurrentProfileInfo(this));
        }

        private void BtnAbout_Click(object sender, RoutedEventArgs e)
        {
            AboutScreen aboutScreen = new AboutScreen(this);
            aboutScreen.Owner = this;
            // Modal, so the main window stays blocked until the About screen closes.
            aboutScreen.ShowDialog();
        }

        /// <summary>
        /// Saves the profile chosen in the profile list again under the name the user gives.
        /// </summary>
        private void BtnSaveAsNewProfile_Click(object sender, RoutedEventArgs e)
        {
            // With nothing chosen in the combo, the button does nothing.
            if (ComboProfilesList.SelectedItem == null)
            {
                return;
            }
            SaveAsNewProfile dlgSaveAs = new SaveAsNewProfile(this);
            dlgSaveAs.Owner = this;
            if (dlgSaveAs.ShowDialog() != true)
            {
                return;
            }
            string strNewProfileName = dlgSaveAs._strNewProfileName;
            // An empty name, or one containing '*' or '\', is refused before any service call.
            if (strNewProfileName.Equals("") || strNewProfileName.Contains("*") || strNewProfileName.Contains("\\"))
            {
                MessageBox.Show(this, AccessConnectionsResource.PROFILENAME_INVALID, AccessConnectionsResource.AccessConnections,
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
                return;
            }
            // The comparison ignores case, so "HOME" matches an existing "Home". The replace
            // question is asked only when the name exists, and anything but Yes stops.
            if (IsProfileNameExists(strNewProfileName)
                && MessageBox.Show(this, AccessConnectionsResource.WARN_REPLACE_PROFILE, AccessConnectionsResource.AccessConnections,
                    MessageBoxButton.YesNo, MessageBoxImage.Exclamation) != MessageBoxResult.Yes)
            {
                return;
            }
            // The selected profile is read by its name, given the new name and marked
            // non-temporary, then added to the service. The combo is rebuilt to show it.
            ACMLOCATION location = AcPrfMgr.GetLocation(ComboProfilesList.SelectedItem.ToString());
            location.m_szLocationName = strNewProfileName;
            location.m_bIsTempProfile = 0;
            AcPrfMgr.AddLocation(ref location, false);
            RefreshComboProfileList();
        }

        /// <summary>
        /// Applies the profile chosen in the main profile list.
        /// </summary>
        private void ComboProfilesList_DropDownClosed(object sender, EventArgs e)
        {
            // DropDownClosed fires even when the selection did not change. The status check keeps
            // an already connected profile from being connected again.
            if (ComboProfilesList.SelectedItem != null && !AcPrfMgr.GetProfileStatus(ComboProfilesList.SelectedItem.ToString(), false))
            {
                AcPrfMgr.ConnectProfile(ComboProfilesList.SelectedItem.ToString());
            }
        }

        private void AcMainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Selection changes of lists inside the pages bubble up to here as well.
            if (e.Source == AcMainTabControl && AcMainTabControl.SelectedItem == P2P)
            {
                // Only a change of the tab control itself opens the P2P window, not a bubbled
                // change from a list inside a page.
                ShowP2PWnd();
            }
        }

        private void ShowP2PWnd()
        {
            // Without P2P support, or with P2P disabled in the registry, the tab shows nothing
            // extra.
            if (!AcPInvoke.IsP2PSupported() || m_cRegHlpr.IsP2PDisabled())
            {
                return;
            }
            // The window is created once. Later visits show it again and reactivate P2P
            // explicitly.
            if (m_cP2PWnd == null)
            {
                // P2PWnd creates its control and activates P2P when it is first loaded.
                m_cP2PWnd = new P2PWnd(this);
                m_cP2PWnd.Show();
            }
            else
            {
                m_cP2PWnd.Show();
                m_cP2PWnd.ActivateP2P(true);
            }
        }

        /// <summary>
        /// Fills the main profile list from the service and selects the active profile.
        /// </summary>
        public void RefreshComboProfileList()
        {
            // Cleared first, so when the service returns no list the combo is left empty with
            // nothing selected.
            ComboProfilesList.Items.Clear();
            Array arrLocations = AcPrfMgr.GetNonHiddenLocationList();
            if (arrLocations == null)
            {
                return;
            }
            foreach (string strLocationName in arrLocations)
            {
                int nIndex = ComboProfilesList.Items.Add(strLocationName);
                // Only the first connected profile in list order is selected. Later connected
                // profiles are added but not selected.
                if (ComboProfilesList.SelectedIndex == -1 && AcPrfMgr.GetProfileStatus(strLocationName, false))
                {
                    ComboProfilesList.SelectedIndex = nIndex;
                }
            }
        }

        public bool IsProfileNameExists(string strProfileName)
        {
            Array arrLocations = AcPrfMgr.GetNonHiddenLocationList();
            if (arrLocations != null)
            {
                foreach (string strLocationName in arrLocations)
                {
                    // The third argument ignores case, for example "Office" and "OFFICE" compare
                    // as equal.
                    if (0 == String.Compare(strLocationName, strProfileName, true))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The adapter settings a location uses: those of its active adapter, else its first.
        /// </summary>
        private static bool GetActiveAdptSettings(ACMLOCATION location, out ACMADPTSETTINGS adptSettings)
        {
            // The out value must be set even when false is returned. Callers then get an empty
            // settings value.
            adptSettings = new ACMADPTSETTINGS();
            ACMADPTSETTINGS[] arrAdptSettings = location.m_vAdptSettings as ACMADPTSETTINGS[];
            if (arrAdptSettings == null || arrAdptSettings.Length == 0)
            {
                return false;
            }
            // The first adapter is the default, and the loop replaces it with the one whose PnP id
            // equals the active one. If several match, the last one wins.
            adptSettings = arrAdptSettings[0];
            foreach (ACMADPTSETTINGS settings in arrAdptSettings)
            {
                if (settings.m_szPnpId == location.m_szActiveAdptPnpId)
                {
                    adptSettings = settings;
                }
            }
            return true;
        }

        public bool IsProfileUsingActiveAdater(string strProfileName, ACM_ADPT_TYPE eAdptType)
        {
            ACMADPTSETTINGS adptSettings;
            // False when the location has no adapter settings, whatever the type asked for.
            return GetActiveAdptSettings(AcPrfMgr.GetLocation(strProfileName), out adptSettings)
                && adptSettings.m_eAdptType == eAdptType;
        }

        /// <summary>
        /// Returns the connected, non-monitor profile whose active adapter is of the given type,
        /// or "" when there is none.
        /// </summary>
        public string GetConnectedProfileByAdapter(ACM_ADPT_TYPE eAdptType)
        {
            Array arrLocations = AcPrfMgr.GetNonHiddenLocationList();
            if (arrLocations != null)
            {
                foreach (string strLocationName in arrLocations)
                {
                    // Checks short-circuit, so GetLocation runs only for connected profiles.
                    // Monitor-mode profiles (flag 1) are skipped, and the first match in list
                    // order is returned.
                    if (AcPrfMgr.GetProfileStatus(strLocationName, false)
                        && 1 != AcPrfMgr.GetLocation(strLocationName).m_bIsMonitorModeProfile
                        && IsProfileUsingActiveAdater(strLocationName, eAdptType))
                    {
                        return strLocationName;
                    }
                }
            }
            return "";
        }

        public bool ShowWarnProfileConnected()
        {
            return MessageBoxResult.Yes == MessageBox.Show(this, AccessConnectionsResource.WARN_PROFILE_CONNECTED,
                AccessConnectionsResource.AccessConnections, MessageBoxButton.YesNo, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Returns 0 when the software master radio does not stop the radio, 1 when it is off and
        /// the user keeps it off, 2 when the user had it turned on.
        /// </summary>
        public int CheckSoftwareBIOSRadioStateAndPerformNecessaryOps(int nAdptIndex)
        {
            bool bMasterOn = false;
            // Returns 0 when no master radio was found at start, the BIOS query now fails
            // (nonzero), or the radio is already on.
            if (!m_bMasterRadioPresent
                || 0 != AcPrfMgr.GetSoftwareControlledMasterRadioStateFromBIOS(out bMasterOn)
                || bMasterOn)
            {
                return 0;
            }
            if (MessageBoxResult.Yes != MessageBox.Show(this, AccessConnectionsResource.SOFTWARE_MASTER_RADIO_OFF_MSG,
                AccessConnectionsResource.AccessConnections, MessageBoxButton.YesNo, MessageBoxImage.Question))
            {
                return 1;
            }
            // After the radio is turned on, the WLAN view refreshes its airplane-mode display.
            AcPrfMgr.SetSoftwareControlledMasterRadioStateInBIOS(true);
            m_cViewWirelessLAN.UpdateAirplaneMode();
            return 2;
        }

        /// <summary>
        /// Opens the adapter page of the connected profile of that type, as ViewOtherConnections
        /// does for Ethernet.
        /// </summary>
        public void Think_FireWall_LeftDown(ACM_ADPT_TYPE eAdptType)
        {
            string strProfileName = GetConnectedProfileByAdapter(eAdptType);
            // Nothing opens when no connected profile uses that adapter type, or when the service
            // does not allow the profile to be modified.
            if ("" == strProfileName || !AcPInvoke.IsProfileModifyableForWpf(strProfileName))
            {
                return;
            }
            // The window handle is passed as a 64-bit integer so the property sheet can use this
            // window as its parent. The combo is rebuilt once the call returns.
            Int64 iParentHWND = new WindowInteropHelper(this).Handle.ToInt64();
            AcPInvoke.LaunchPageOfEditPropSheetForWpf(strProfileName, AcPInvoke.AC_WIZARD_ACTIVE_PAGE.AC_SET_ACTIVE_ADAPTER_PAGE, iParentHWND);
            RefreshComboProfileList();
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            // The window handle exists only from OnSourceInitialized on, so the hook cannot be
            // added earlier.
            HwndSource.FromHwnd(new WindowInteropHelper(this).Handle).AddHook(new HwndSourceHook(WndProc));
        }

        /// <summary>
        /// The service posts the hotspot and radio notices to this window.
        /// </summary>
        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            // These message ids are the ones registered in the constructor. Only these three are
            // marked handled; every other message passes on unchanged.
            if (msg == CSoftAPManager.SoftAPConnectStatusChangeMessage
                || msg == CSoftAPManager.SoftAPClientConnectStatusChangeMessage
                || msg == CSoftAPManager.WlanRadioStateChangedMessage)
            {
                m_cViewSoftAP.UpdateSoftAPStatus(msg);
                handled = true;
            }
            return IntPtr.Zero;
        }

        private void m_timerProfileStatus_Tick(object sender, EventArgs e)
        {
            List<string> arrNewlyConnected;
            string strFailedProfile;
            // Views are updated only when the poll reports a change or a connect failure.
            if (ReadProfileStatus(out arrNewlyConnected, out strFailedProfile))
            {
                OnConnectionStatusChanged(arrNewlyConnected, strFailedProfile);
            }
        }

        /// <summary>
        /// Runs a poll and drops its results. At start this only seeds the stored states.
        /// </summary>
        private void ReadProfileStatus()
        {
            List<string> arrNewlyConnected;
            string strFailedProfile;
            ReadProfileStatus(out arrNewlyConnected, out strFailedProfile);
        }

        /// <summary>
        /// Reads every profile's state from the service. Returns true when one changed, with the
        /// profiles that became connected and the profile last applied if it did not connect in time.
        /// </summary>
        private bool ReadProfileStatus(out List<string> arrNewlyConnected, out string strFailedProfile)
        {
            arrNewlyConnected = new List<string>();
            strFailedProfile = "";
            Dictionary<string, bool> dictStatus = new Dictionary<string, bool>();
            Array arrLocations = AcPrfMgr.GetNonHiddenLocationList();
            if (arrLocations != null)
            {
                foreach (string strLocationName in arrLocations)
                {
                    // A profile counts as newly connected when it is connected now and was unknown
                    // or not connected at the previous poll. For example, Home going from false to
                    // true is listed.
                    bool bConnected = AcPrfMgr.GetProfileStatus(strLocationName, false);
                    dictStatus[strLocationName] = bConnected;
                    bool bWasConnected;
                    if (bConnected && !(m_dictProfileStatus.TryGetValue(strLocationName, out bWasConnected) && bWasConnected))
                    {
                        arrNewlyConnected.Add(strLocationName);
                    }
                }
            }
            // A different count means a profile was added or removed. With equal counts, a key
            // missing from the old map or a flipped value still marks a change.
            bool bChanged = dictStatus.Count != m_dictProfileStatus.Count;
            foreach (KeyValuePair<string, bool> status in dictStatus)
            {
                bool bOldStatus;
                bChanged = bChanged || !m_dictProfileStatus.TryGetValue(status.Key, out bOldStatus) || bOldStatus != status.Value;
            }
            // A profile just applied that is still not connected some looks later has failed.
            string strLastActiveLocation = AcPrfMgr.GetLastActiveLocation();
            // A null from the service is treated as "", the same as no last active location.
            if (strLastActiveLocation == null)
            {
                strLastActiveLocation = "";
            }
            bool bLastActiveConnected;
            // TryGetValue leaves the flag false when the location is not in the visible list,
            // including "".
            dictStatus.TryGetValue(strLastActiveLocation, out bLastActiveConnected);
            // Trace: a poll sees the last active location change to Office while Office is not
            // connected, so Office becomes pending with 0 looks. Each later poll with Office still
            // last active and unconnected adds one look. At the fifth, Office is reported as
            // failed. A connect, or another last active location, clears the pending profile
            // first.
            if (strLastActiveLocation != m_strLastActiveLocation && !bLastActiveConnected)
            {
                m_strPendingProfile = strLastActiveLocation;
                m_nPendingLooks = 0;
            }
            else if ("" != m_strPendingProfile)
            {
                if (m_strPendingProfile != strLastActiveLocation || bLastActiveConnected)
                {
                    m_strPendingProfile = "";
                }
                else if (++m_nPendingLooks == CONNECT_WAIT_LOOKS)
                {
                    strFailedProfile = m_strPendingProfile;
                    m_strPendingProfile = "";
                    // Forced true so the failure is delivered even when no profile's state
                    // changed.
                    bChanged = true;
                }
            }
            // The new states become the baseline for the next tick, whether or not anything
            // changed.
            m_dictProfileStatus = dictStatus;
            m_strLastActiveLocation = strLastActiveLocation;
            return bChanged;
        }

        /// <summary>
        /// Brings the views up to date after a connection change; a temporary profile just
        /// connected may be kept under a name, and a profile that failed to connect is reported.
        /// </summary>
        private void OnConnectionStatusChanged(List<string> arrNewlyConnected, string strFailedProfile)
        {
            m_cViewWirelessLAN.UpDateConnectionStatus();
            m_cViewWwan.UpDateConnectionStatus();
            m_cViewWiMax.UpDateConnectionStatus();
            m_cViewOtherConnections.UpDateConnectionStatus();
            // The internet status message is passed in so the hotspot view takes its usual update
            // path.
            m_cViewSoftAP.UpdateSoftAPStatus(CSoftAPManager.InternetConnectionStatusChangeMessage);
            if (VpnStatusChanged != null)
            {
                VpnStatusChanged();
            }
            RefreshComboProfileList();

            if ("" != strFailedProfile)
            {
                // Shown modeless, so polling continues while the failure notice is open.
                ConnStatusPopUp popUp = new ConnStatusPopUp(this, strFailedProfile);
                popUp.Owner = this;
                popUp.Show();
            }
            foreach (string strProfileName in arrNewlyConnected)
            {
                // Only temporary profiles are offered a save. Each one gets its own dialog, in
                // list order.
                if (1 == AcPrfMgr.GetLocation(strProfileName).m_bIsTempProfile)
                {
                    SaveLocProfile dlgSaveLoc = new SaveLocProfile(this, strProfileName);
                    dlgSaveLoc.Owner = this;
                    // ShowDialog runs a nested message loop in which the timer would keep ticking
                    // and re-enter this handler. The timer is therefore paused while the dialog is
                    // open.
                    m_timerProfileStatus.Stop();
                    dlgSaveLoc.ShowDialog();
                    m_timerProfileStatus.Start();
                }
            }
        }

        private void Window_Closed(object sender, EventArgs e)
        {
            // The timer is stopped first so no tick runs while the application shuts down.
            m_timerProfileStatus.Stop();
            // P2PWnd only hides itself, so the application is ended here.
            Application.Current.Shutdown();
        }
    }
}
