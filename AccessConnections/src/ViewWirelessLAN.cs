using System;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using System.Windows.Interop;
using ACCOMWrapperLib;

namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for ViewWirelessLAN.xaml
    /// </summary>
    public partial class ViewWirelessLAN : System.Windows.Controls.Page
    {
        /// <summary>
        /// Bit in the registry network-options value that lets limited users apply profiles.
        /// CanLimitedUserApplyProfile tests it with a bitwise AND, alongside
        /// CCP_ALLOW_LIMUSER_WLAN_PRF_THRU_FWLNW, which is tested against the policy CCP flags
        /// instead.
        /// </summary>
        public const int AC_ALLOW_ALL_USERS_TO_APPLY_BIT = 0x00000001;
        public const uint CCP_ALLOW_LIMUSER_WLAN_PRF_THRU_FWLNW    = 0x00000100;

        /// <summary>
        /// Upper bound on the adapters GetAllWlanAdaptersInfo records. Once four enabled adapters
        /// are stored, the loop breaks and the remaining wireless PnP IDs are not queried at all.
        /// </summary>
        public const int ACGUI_MAX_WL_CARD             = 4;
        /// <summary>
        /// Cause codes compared with the result of IsRadioDisabledByBIOSOrHWSwitch in FindWlan.
        /// Only RADIOOFF_CAUSE_NONE lets the scan go on to switch the radio on by software; any
        /// other value opens the radio-off dialog and ends the scan.
        /// </summary>
        public const int RADIOOFF_CAUSE_NONE =			1;
        public const int RADIOOFF_CAUSE_BIOS =			2;
        public const int RADIOOFF_CAUSE_HWSWITCH =		3;

        /// <summary>
        /// Adapter state codes. The literal tests on dwStatus in this page line up with them: 0 is
        /// treated as enabled when adapters are collected, and 1 triggers EnableDevice before the
        /// radio is switched on.
        /// </summary>
        public const int AC_ADPT_ERR_UNKNOWN = -1;
        public const int AC_ADPT_ENABLED = 0;
        public const int AC_ADPT_DISABLED = 1;
        public const int AC_ADPT_NOT_PRESENT = 2;

        public const int AC_ERR_RESTART_REQUIRED = 0x00000003;
        public const int AC_ERR_DEVICE_HAS_CONFLICT = 0x00000004;
        public const int AC_ERR_INVALID_ADPT_TYPE = 0x00000005;

        /// <summary>
        /// Policy bits. PCP_DISALLOW_SECURITY_SETTINGS is tested against the PCP flags in
        /// CreateDefaultAcLocation, and CCP_DISABLE_FIND_WL_NW against the CCP flags near the start
        /// of FindWlan.
        /// </summary>
        public const uint PCP_DISALLOW_SECURITY_SETTINGS         = 0x00000004;
        public const uint CCP_DISABLE_FIND_WL_NW                 = 0x00000020;


        /// <summary>
        /// PnP ID of the adapter used by the latest scan, assigned in FindWlan just after the
        /// scanned list is read. GetWLProfilesWithSsidMatch, the profile creation and editor calls,
        /// and UpdateAirplaneMode all read it, so before any scan they run against an empty ID.
        /// </summary>
        public string m_strPnpID;
        private int m_CurrentAPindex = -1;
        /// <summary>
        /// Set during FindWlan when a seventh or later AP lands in one band, meaning that AP is
        /// only in the detail list and not on the map. It is cleared at the start of every scan.
        /// </summary>
        public bool m_bWlanAPSkipped;
        /// <summary>
        /// Last reading shown by the hover and timer refreshes of the connected marker.
        /// TimerProfileStatus_Elapsed compares the live value against it and skips the tooltip
        /// rebuild when nothing changed.
        /// </summary>
        private uint m_nCurrSignalStrength;
        private bool bFirstCall = true;
        /// <summary>
        /// Snapshot that each GetAllWlanAdaptersInfo call replaces. FindWlan reads the count and
        /// the per-adapter arrays from it straight after calling that method, not from the returned
        /// copy.
        /// </summary>
        private AcAllWlanAdptsInfo _allWLANadpasInfo = new AcAllWlanAdptsInfo();
        private ArrayList m_arrLVwlanDetailsdisplay = new ArrayList();
        /// <summary>
        /// Owning main window. It holds the profile manager (AcPrfMgr), the active adapter ID, the
        /// feature flags read here, and the Tag that FindWlan uses to stop a second radio-off
        /// dialog from opening.
        /// </summary>
        private Window1 m_objMainWindow;
        /// <summary>
        /// Row index at the previous selection change, starting at -1.
        /// LVwlanDetails_SelectionChanged compares the new index with it to detect a second click
        /// on the same row.
        /// </summary>
        private int nLastCheckLVwlanDetails = -1;
        private int nCurrentSSIDIndex = -1;
        /// <summary>
        /// Decides whether the Connect caption leaves the Find button enabled and whether
        /// double-clicking an AP icon connects. This page only reads it.
        /// </summary>
        public bool m_bUserCanApplyProfile = true;
        /// <summary>
        /// AP record chosen by clicking a map icon or selecting a list row. OnClickBtnFindWLan
        /// passes it to ConnectToAp when the Find button carries the Connect caption.
        /// </summary>
        private ACCOMWrapperLib.ACM_WL_AP_DATA m_LastSelectedAPdata = new ACCOMWrapperLib.ACM_WL_AP_DATA();
        /// <summary>
        /// Position of the clicked AP's grid among the map children, or -1 when none is selected.
        /// It is reset by every scan and by the fade-out tick.
        /// </summary>
        private int m_lastselectedAPindex = -1;
        /// <summary>
        /// Starts at 0, which falls in no signal band, so the first RefreshUISignalStrengthStatus
        /// call made while connected always relabels and moves the marker.
        /// </summary>
        private uint m_uiLastSignalStrength;
        /// <summary>
        /// Registry helper created in the constructor. It supplies the other-connection warning
        /// setting, the radio-prompt setting, network options, the limited-user switch and the
        /// default advanced options.
        /// </summary>
        private RegHlpr _cRegHlpr;
        /// <summary>
        /// Recomputed inside FindWlan each time the software radio-on path runs. It is true only
        /// with exclusive radio control on, a registry value of 0, and no other-connection warning
        /// already accepted in the same scan.
        /// </summary>
        private bool _bRadioMsgBoxRequired;

        /// <summary>
        /// Placeholders that the constructor replaces with the "animation" and "WlanApFadeOut" page
        /// resources.
        /// </summary>
        private Storyboard m_WlanAmimation    = new Storyboard();
        private Storyboard m_WlanApFadeOut    = new Storyboard();
        /// <summary>
        /// One-shot timer armed for 30 seconds whenever the map fade starts. Its tick clears the
        /// map and restores the Find button.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_timerFadeOutComepleted = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// One-shot 200 ms delay that Page_Loaded arms before the first scan. Its tick queues
        /// FindWlan on the dispatcher.
        /// </summary>
        public System.Windows.Threading.DispatcherTimer m_timerWiFiLoaded = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Calls UpdateAirplaneMode every 3 seconds while the page is loaded and the main window
        /// reports a master radio.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_timerAirplaneMode = new System.Windows.Threading.DispatcherTimer();
        /// <summary>
        /// Only switched off here, in UpDateConnectionStatus when no profile is connected.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer m_TimerConnectionStatus = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Set by IsWlanProfileConnected, which clears it before searching. Most display methods
        /// branch on it to choose between the connected and disconnected views.
        /// </summary>
        public bool m_bIsAnyProfileConnected;
        /// <summary>
        /// Name of the connected wireless profile found by IsWlanProfileConnected, or empty when
        /// none is connected. Disconnect, diagnostics, VPN labels and tooltips use it.
        /// </summary>
        public string m_strConnectedProfileName = "";
        /// <summary>
        /// Status snapshot of the connected profile. UpdateConnectionDetails resets and refills it,
        /// and SetSummaryListView, StartWlanAnimation and the tooltip refreshes read it afterwards.
        /// </summary>
        public ACCOMWrapperLib.ACMADPTSETTINGS m_sCurrentAdptSettings = new ACCOMWrapperLib.ACMADPTSETTINGS();
        public ACCOMWrapperLib.ACM_ADPT_TYPE m_sAdptType;
        public bool m_bFirewallEnabled;
        public bool m_bSystemSecurityEnabled;
        public bool m_bWiredOrWLANSecurityEnabled;
        public string m_szPhBkEntryName = "";
        public bool m_bIsManualDialer;
        public bool m_bIsShowWANConnStatus;
        public ACCOMWrapperLib.ACMWANSTATUS m_sWanStatus = new ACCOMWrapperLib.ACMWANSTATUS();
        public ACCOMWrapperLib.ACMCWLANSETTINGS sAcmcWlanSettings = new ACCOMWrapperLib.ACMCWLANSETTINGS();
        public bool m_bIsKnownWLCardUsed;
        public bool m_bIsWLAdhoc;
        /// <summary>
        /// Full profile record of the connected profile, read by UpdateConnectionDetails and kept
        /// until the next refresh.
        /// </summary>
        public ACCOMWrapperLib.ACMLOCATION m_statusAcmLocation = new ACCOMWrapperLib.ACMLOCATION();

        public ToolTip m_ttConnDetails = new ToolTip();
        /// <summary>
        /// Security label computed by SetSummaryListView. StartWlanAnimation copies it into the
        /// security status field.
        /// </summary>
        private string m_strSecurityType = "";
        /// <summary>
        /// Connection type label built by SetSummaryListView, including radio mode and speed, and
        /// shown in the type status field.
        /// </summary>
        private string m_strType = "";
        /// <summary>
        /// Remembered by StartWlanAnimation so that UpdateVpnStyle can reselect the secured or open
        /// marker style when the VPN state changes, without reading the profile again.
        /// </summary>
        private bool m_bSecured = false;

        private struct APDetails
        {
            private string strSsid;
        }

        /// <summary>
        /// Builds the page, loads the two storyboards, hooks the three timer handlers, and puts the
        /// status area into its hidden, disconnected state. The main window's Tag is cleared so the
        /// radio-off dialog guard in FindWlan starts open.
        /// </summary>
        public ViewWirelessLAN(Window1 objMainWindow)
        {
            InitializeComponent();

            m_objMainWindow = objMainWindow;
            /*To Avoid "Invalid Text" calls while changing language at run time*/
            BtnDetails.Content =  Access_Connections.Resource.AccessConnectionsResource.DETAILS;
            BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND;
            m_objMainWindow.Tag = null;
            m_strPnpID = "";

            // Handlers later begin and stop these two storyboards by reference, so they are taken
            // from the page resources here, before any timer or click can use them.
            m_WlanAmimation    = (Storyboard)this.Resources["animation"];
            m_WlanApFadeOut    = (Storyboard)this.Resources["WlanApFadeOut"];
            m_timerFadeOutComepleted.Tick += new EventHandler(m_timerFadeOutComepleted_Tick);
            m_timerWiFiLoaded.Tick += new EventHandler(m_timerWiFiLoaded_Tick);
            m_timerAirplaneMode.Tick += new EventHandler(m_timerAirplaneMode_Tick);
            // m_bIsAnyProfileConnected is still false at this point, so this call writes the
            // disconnected texts and hides every status field.
            ShowHideConnectionStatus(true);
            // The registry helper is created after ShowHideConnectionStatus. That call does not
            // use it, but every scan and permission check later does.
            _cRegHlpr = new RegHlpr(m_objMainWindow);

            // When the main window sets this machine flag, three alternate laptop images replace
            // the defaults. Each BitmapImage gets its UriSource between BeginInit and EndInit, so
            // it loads once with that URI.
            if (true == m_objMainWindow.m_bIsNECmachine)
            {
                BitmapImage bitmapImage = new BitmapImage();
                bitmapImage.BeginInit();
                bitmapImage.UriSource = new Uri("/Images/ThinkPad1_Nec.png", UriKind.RelativeOrAbsolute);
                bitmapImage.EndInit();

                BitmapImage bitmapImageOn = new BitmapImage();
                bitmapImageOn.BeginInit();
                bitmapImageOn.UriSource = new Uri("/Images/ThinkPad_ON_Nec.png", UriKind.RelativeOrAbsolute);
                bitmapImageOn.EndInit();

                BitmapImage bitmapImageOff = new BitmapImage();
                bitmapImageOff.BeginInit();
                bitmapImageOff.UriSource = new Uri("/Images/ThinkPad_OFF_Nec.png", UriKind.RelativeOrAbsolute);
                bitmapImageOff.EndInit();

                ImageThinkpad.Source = bitmapImage;
                ImageThinkpadON.Source = bitmapImageOn;
                ImageThinkpadOFF.Source = bitmapImageOff;
            }
        }

        /// <summary>
        /// Runs every 3 seconds while the page is loaded and a master radio is present, keeping the
        /// airplane-mode switch in step with the BIOS state.
        /// </summary>
        private void m_timerAirplaneMode_Tick(object sender, EventArgs e)
        {
            UpdateAirplaneMode();
        }

        public delegate void FindWlanDelegate();
        private void m_timerWiFiLoaded_Tick(object sender, EventArgs e)
        {
            // This is a one-shot delay. The timer stops itself, then queues FindWlan on the
            // dispatcher instead of calling it inside the tick.
            m_timerWiFiLoaded.Stop();
            this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Normal, new FindWlanDelegate(FindWlan));
        }

        private void m_timerFadeOutComepleted_Tick(object sender, EventArgs e)
        {
            // The timer is one-shot: it is stopped first so that the clear-up runs once per fade.
            m_timerFadeOutComepleted.Stop();

            m_WlanApFadeOut.Stop(this);
            GridWlanGraphical.Children.Clear();
            GridShowMergedAps.Children.Clear();
            BtnFind.IsEnabled = true;
            BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND;
            m_lastselectedAPindex = -1;
            // Setting the opacity to 0 and then to 1 leaves the grid fully visible for the next
            // scan after the fade animation has been stopped.
            GridWlanGraphical.Opacity = 0;
            GridWlanGraphical.Opacity = 1;		
        }
        private void m_timerFadeOutComepleted_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            GridWlanGraphical.Children.Clear();
        }
        private void m_WlanApFadeOut_CurrentTimeInvalidated(object sender, EventArgs e)
        {
            Clock clock = ((Clock)sender);
            TimeSpan ts = (TimeSpan)clock.CurrentTime;
            TimeSpan ts1 = new TimeSpan(0, 0, 30);
            if (ts.Seconds == ts1.Seconds)
            {
                System.Windows.MessageBox.Show("greater");
            }
            if (clock.CurrentTime.Equals(ts1))
            {
                System.Windows.MessageBox.Show("cross");
            }
        }
        private void m_WlanApFadeOut_Completed(object sender, EventArgs e)
        {
        }

        public void OnConnect()
        {

        }

        private void OnClickBtnFindWLan(object sender, RoutedEventArgs e)
        {
            // The same button either connects or scans, depending on its current caption. Any code
            // that changes the caption to Connect also changes what a click does.
            if (BtnFind.Content.Equals(Access_Connections.Resource.AccessConnectionsResource.Connect))
            {
                ConnectToAp(m_LastSelectedAPdata);
            }
            else
            {
                // The wait cursor covers only the synchronous scan. Every early return in FindWlan
                // comes back here, so the cursor is reset afterwards.
                this.Cursor = System.Windows.Input.Cursors.Wait;
                FindWlan();
                this.Cursor = null;
            }
        }

        /// <summary>
        /// Runs a full scan. It checks other connections and policy, picks an adapter, switches its
        /// radio on if needed, reads the scanned AP list, fills the detail list and draws one icon
        /// per SSID on the map. The Find button calls it directly, and the load delay queues it
        /// through the dispatcher.
        /// </summary>
        public void FindWlan()
        {          
            // With no profile connected, the connected-state visuals are reset before scanning.
            // Otherwise only the running fade is cancelled, so the connected marker stays visible.
            if (false == m_bIsAnyProfileConnected)
            {
                SetDefaultStyles();
                // The Advanced button's caption tells which view is active. ShowDetailStatus(true)
                // shows the status fields only with the wireless radio button checked and the
                // caption reading BASIC, and ShowHideConnectionStatus still hides them if no last
                // active location uses the wireless adapter.
                AccessText Text = (AccessText)m_objMainWindow.BtnAdvanced.Content;
                string headerText = Text.Text;
                ShowDetailStatus((m_objMainWindow.RBtnWLAN.IsChecked == true) && (headerText.Equals(Access_Connections.Resource.AccessConnectionsResource.BASIC)));
            }
            else
            {
                // The revert storyboard starts and the fade and its timer are stopped, so the
                // timer tick cannot clear a map that this scan is about to redraw.
                Storyboard WlanApFadeOutRevert = new Storyboard();
                WlanApFadeOutRevert = (Storyboard)this.Resources["WlanApFadeOutRevert"];
                WlanApFadeOutRevert.Begin(this);
                m_WlanApFadeOut.Stop(this);
                m_timerFadeOutComepleted.Stop();
            }

            // bShowMsgBox records that the user has already accepted scanning alongside another
            // connection. Later in this method it suppresses the separate radio prompt.
            bool bConnectedToOtherNetworks = false;
            int nKeepConnectedConnections = 0;
            bool bShowMsgBox = false;

            // When exclusive radio control is on, a connected WWAN or WiMAX profile counts as
            // another network; otherwise only WiMAX counts.
            if (true == m_objMainWindow.m_bExclRadCtrlEnabled)
            {
                if (m_objMainWindow.m_cViewWwan.IsWwanProfileConnected()
                    || m_objMainWindow.m_cViewWiMax.IsWiMaxProfileConnected())
                {
                    bConnectedToOtherNetworks = true;
                }
            }
            else
            {
                if (m_objMainWindow.m_cViewWiMax.IsWiMaxProfileConnected())
                {
                    bConnectedToOtherNetworks = true;
                }
            }

            if (bConnectedToOtherNetworks)
            {   
                // The stored setting decides what happens: 0 asks the user and returns if they
                // decline; 1 continues and suppresses the radio prompt later; any other value
                // continues silently.
                nKeepConnectedConnections = _cRegHlpr.GetWarnProfileConnected();
                if (0 == nKeepConnectedConnections)
                {
                    if (m_objMainWindow.ShowWarnProfileConnected())
                    {
                        bShowMsgBox = true;
                    }
                    else
                    {
                        return;
                    }
                }
                else if (1 == nKeepConnectedConnections)
                {
                    bShowMsgBox = true;
                }
            }

            // Each band counter starts at 1, so the first AP drawn in a band takes case 1 of that
            // band's slot switch.
            int j = 1;
            int k = 1;
            int l = 1;
            int m = 1;
            ArrayList arrProfileList = new ArrayList();
            // ItemsSource is cleared before Items.Clear because WPF does not allow Items to be
            // changed directly while an ItemsSource is set.
            LVwlanDetails.ItemsSource = null;
            LVwlanDetails.Items.Clear();
            // Clearing the sort matters. The grouping loop below walks Items by index and needs
            // insertion order to keep equal SSIDs adjacent; the descending sort is applied again
            // only at the end.
            LVwlanDetails.Items.SortDescriptions.Clear();
            GridWlanGraphical.Children.Clear();
            GridShowMergedAps.Children.Clear();
            GridWlanGraphical.Opacity = 0;
            GridWlanGraphical.Opacity = 1;
            // The selection index, the current index and the skipped flag are reset, so no state
            // from the previous scan carries over into this one.
            m_lastselectedAPindex = -1;
            m_CurrentAPindex = -1;
            m_bWlanAPSkipped = false;

		    uint uiPolOptions = 0;
		    uint uiPCPProhibitFlags = 0;
		    uint uiCCPProhibitFlags = 0;
            // The policy flags are read again on every scan, so a policy change applies without
            // restarting the page.
            m_objMainWindow.AcPrfMgr.ReadCCPSettings(out uiCCPProhibitFlags, out uiPCPProhibitFlags, out uiPolOptions);
            // Bitwise test of the CCP flags. For example, flags of 0x24 contain 0x20, so the scan
            // stops with a warning before any adapter is touched, and the list and map cleared
            // above stay empty.
            bool bCCPFindWlanNW = (0 < (uiCCPProhibitFlags & CCP_DISABLE_FIND_WL_NW)) ? true : false;
            if (bCCPFindWlanNW)
            {
                System.Windows.MessageBox.Show(this.m_objMainWindow, Access_Connections.Resource.AccessConnectionsResource.FINDWLAN_BLOCKED,
                    Access_Connections.Resource.AccessConnectionsResource.AccessConnections, MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }
            bool bFindWlan = false;
            ACMADAPTERINFO adptInfo = new ACMADAPTERINFO();

            // With no active adapter chosen, the first enabled built-in (non-PCMCIA) adapter is
            // used. If every enabled adapter is PCMCIA, bFindWlan stays false and the "no
            // adapters" message below is shown.
            if (m_objMainWindow._sActiveWLadptPnpid == "")
            {
                // GetAllWlanAdaptersInfo also replaces _allWLANadpasInfo, which is what the count
                // check and the loop below read.
                GetAllWlanAdaptersInfo();
                if (0 == _allWLANadpasInfo.nNumOfWLAdapters)
                {
                    MessageBox.Show(m_objMainWindow, Access_Connections.Resource.AccessConnectionsResource.NoWLAdaptersFound,
                        Access_Connections.Resource.AccessConnectionsResource.AccessConnections, MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                // Only the first nNumOfWLAdapters entries are filled. There are at most four, and
                // all of them are enabled adapters.
                for (int nIndex = 0; nIndex < _allWLANadpasInfo.nNumOfWLAdapters; nIndex++)
                {   
                    if (_allWLANadpasInfo.arrayIsMiniPCICard[nIndex])
			        {
				        bFindWlan = true;
				        adptInfo = _allWLANadpasInfo.arrayAllWLAdptInfo[nIndex];
                        break;
			        }
                }
            }
            else
            {
                bFindWlan = true;
                // An active adapter chosen in the main window is used as it is, without the
                // enabled or PCMCIA checks above. A dwStatus of 1 is handled below by enabling the
                // device before the radio is switched on.
                adptInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(m_objMainWindow._sActiveWLadptPnpid);
            }

            if (true == bFindWlan)
            {                
                // The radio is touched only when it is not already on. With the radio on, the scan
                // goes straight to reading the AP list.
                ACM_WL_RADIO_STATE eCurRadioState = m_objMainWindow.AcPrfMgr.GetRadioStatus(adptInfo.szPnpID);
                if(eCurRadioState != ACM_WL_RADIO_STATE.ACM_WRS_ON)
                {
                    // A result of 1 aborts the scan. Any other non-zero result means the radio may
                    // be switched on here, after enabling the device if dwStatus is 1.
                    int iCheckOn = m_objMainWindow.CheckSoftwareBIOSRadioStateAndPerformNecessaryOps(0);
                    if (0 != iCheckOn)
		            {
                        if (1 == iCheckOn)
                        {
                            return;
                        }
			            // When dwStatus is 1, the device is enabled first, and then the radio is
			            // set on for the same PnP ID.
			            if(adptInfo.dwStatus == 1)
			            {
				            m_objMainWindow.AcPrfMgr.EnableDevice(adptInfo.szPnpID,true);
			            }
			            m_objMainWindow.AcPrfMgr.SetRadioStatus(adptInfo.szPnpID,ACM_WL_RADIO_STATE.ACM_WRS_ON,true,false);
		            }
		            else {
			            int nRadioDisabledCause = RADIOOFF_CAUSE_NONE;
			            nRadioDisabledCause = m_objMainWindow.AcPrfMgr.IsRadioDisabledByBIOSOrHWSwitch(adptInfo.szPnpID);
			            // If the BIOS or a hardware switch turned the radio off, software cannot
			            // turn it on. The dialog tells the user, and the scan stops.
			            if(nRadioDisabledCause != RADIOOFF_CAUSE_NONE){
				            // Tag holds the open dialog, which stops a second call from stacking a
				            // duplicate dialog while the first one is open.
				            if(m_objMainWindow.Tag == null){
					            RadioOffbyHW rdHW = new RadioOffbyHW(m_objMainWindow);
					            rdHW.Owner = m_objMainWindow;
                                rdHW.Cursor = System.Windows.Input.Cursors.Arrow;
					            m_objMainWindow.Tag = rdHW;
                                // The below statements are added to avoid main form of AC front of the currently active onscreen keyboard.
                                m_objMainWindow.Topmost = true;
					            rdHW.ShowDialog();
                                // Topmost is raised only for the duration of the modal dialog and
                                // must be cleared afterwards, otherwise the main window stays
                                // above every other window.
                                m_objMainWindow.Topmost = false;
					            m_objMainWindow.Tag =null;
				            }
				            // The scan ends here whether or not the dialog was shown, because the
				            // tag guard can skip it. A radio blocked by BIOS or switch therefore
				            // never leads to an empty scan.
				            return;
			            }
                        

                        /*Embedded radio control changes*/
                        if (true == m_objMainWindow.m_bExclRadCtrlEnabled)
                        {
                            // A stored value of 0 means the radio prompt is still wanted; any
                            // other value skips it.
                            int iRadioMsgBoxRequired = _cRegHlpr.GetRadioMsgBoxRequired();
                            _bRadioMsgBoxRequired = (0 == iRadioMsgBoxRequired) ? true : false;
                            // When the user has already been warned about other connections, the
                            // radio prompt is skipped so that they are not asked twice.
                            if(bShowMsgBox)     
                                _bRadioMsgBoxRequired =false;
                        }
                        else
                        {
                            _bRadioMsgBoxRequired = false;
                        }

                        if (true == _bRadioMsgBoxRequired)
                        {
                            // Accepting the dialog switches the radio on exactly as the silent
                            // path below does. Any other result, including closing the dialog,
                            // ends the scan.
                            MsgBoxWithChkBox _cMsgBoxWithChkBox = new MsgBoxWithChkBox(m_objMainWindow);
                            _cMsgBoxWithChkBox.Owner = m_objMainWindow;
                            bool? dialogResult = _cMsgBoxWithChkBox.ShowDialog();
                            if (true == dialogResult)
                            {
                                if(adptInfo.dwStatus == 1)
			                    {					            
				                    m_objMainWindow.AcPrfMgr.EnableDevice(adptInfo.szPnpID,true);
			                    }
			                    m_objMainWindow.AcPrfMgr.SetRadioStatus(adptInfo.szPnpID,ACM_WL_RADIO_STATE.ACM_WRS_ON,true,false);
                            }
                            else
                            {
                                return;
                            }
                        }
			            else
			            {
				            // Silent path: without exclusive radio control, or with the prompt
				            // turned off, the device is enabled when needed and the radio set on
				            // with no question asked.
				            if(adptInfo.dwStatus == 1)
			                {					            
				                m_objMainWindow.AcPrfMgr.EnableDevice(adptInfo.szPnpID,true);
			                }
			                m_objMainWindow.AcPrfMgr.SetRadioStatus(adptInfo.szPnpID,ACM_WL_RADIO_STATE.ACM_WRS_ON,true,false);
			            }
		            }
                }                          
                // m_strPnpID is set here, after the adapter has been chosen. Profile lookup,
                // profile creation and airplane-mode refresh all use the adapter from the latest
                // scan.
                Array SSIDARRAY = m_objMainWindow.AcPrfMgr.GetScannedApList(adptInfo.szPnpID);
                m_strPnpID = adptInfo.szPnpID;
                // A null list skips listing and drawing, but execution still reaches the final
                // sort and the Find-again caption below.
                if (SSIDARRAY != null)
                {
                    ArrayList arrayAPDetails = new ArrayList();
                    // The scanned array is copied into an ArrayList so it can be sorted with
                    // NetworkNameSortPredClass.
                    foreach (ACCOMWrapperLib.ACM_WL_AP_DATA AP_DETAIL in SSIDARRAY)
                    {
                        arrayAPDetails.Add(AP_DETAIL);
                    }
                    
                    // The list is sorted by network name first so that every AP sharing an SSID
                    // ends up adjacent. The grouping loop below depends on that adjacency.
                    arrayAPDetails.Sort(new NetworkNameSortPredClass());
                    ArrayList arrAppDetails = new ArrayList();
                    foreach (ACCOMWrapperLib.ACM_WL_AP_DATA AP_DETAIL in arrayAPDetails)
                    {
                        // m_strPnpID was assigned just above, so the profile lookup here already
                        // uses this scan's adapter. Each call reads every non-hidden profile.
                        ArrayList arrProfiles = GetWLProfilesWithSsidMatch(AP_DETAIL.szSsid);
                        // SSIDs that already have a matching profile are moved to the front.
                        // Because Insert(0) is used, they end up in reverse name order. All APs
                        // with the same SSID get the same match result, so each group stays
                        // contiguous.
                        if (arrProfiles.Count > 0)
			            {
				            arrAppDetails.Insert(0,AP_DETAIL);
			            }
			            else
			            {
				            arrAppDetails.Add(AP_DETAIL);
			            }
                    }

                    foreach(ACCOMWrapperLib.ACM_WL_AP_DATA AP_DETAIL in arrAppDetails)
                    {
                        // Only readings from 1 to 100 percent are listed. A reading of 0 or above
                        // 100 is dropped before grouping, so it never reaches the map either.
                        if (0 < AP_DETAIL.dwSignalStrength && AP_DETAIL.dwSignalStrength <= 100)
                        {						
                            // The mode label defaults to the localized unknown text, so any mode
                            // value not listed below keeps it.
                            string strNWMode = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN_MODE;
                            if (AP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_11a)
                            {
                                strNWMode = "802.11a";//Not Localized
                            }
                            else if (AP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_11b)
                            {
                                strNWMode = "802.11b";//Not Localized
                            }
                            else if (AP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_11g)
                            {
                                strNWMode = "802.11g";//Not Localized
                            }
                            else if (AP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_A_COMPATIBLE)
                            {
                                strNWMode = "Auto";//Not Localized
                            }
                            else if (AP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_11n)
                            {
                                strNWMode = "802.11n";//Not Localized
                            }
                            else if (AP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_UNKNOWN)
                            {
                                strNWMode = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN_MODE;
                            }

                            // Privacy AUTO is labelled as an open network, the same as FALSE. Only
                            // TRUE gets the encrypted label, and any other value keeps the
                            // unknown-privacy text.
                            string strPrivacyMode = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN_PRIVACY;
                            if (AP_DETAIL.eApPriv == ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_TRUE)
                            {
                                strPrivacyMode = Access_Connections.Resource.AccessConnectionsResource.ENCRYPTED;
                            }
                            else if (AP_DETAIL.eApPriv == ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_FALSE)
                            {
                                strPrivacyMode = Access_Connections.Resource.AccessConnectionsResource.OPEN_NETWORK;
                            }
                            else if (AP_DETAIL.eApPriv == ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_AUTO)
                            {
                                strPrivacyMode = Access_Connections.Resource.AccessConnectionsResource.OPEN_NETWORK;
                            }

                            // Each row keeps the whole AP record as apData, so the grouping loop
                            // and the Connect path can read the raw fields back. The signal text
                            // is built as the number plus a percent sign, for example "72%".
                            LVwlanDetailsBindingData binddata = new LVwlanDetailsBindingData(AP_DETAIL.szSsid, AP_DETAIL.dwSignalStrength + "%", strPrivacyMode, strNWMode, AP_DETAIL.dwChannelID.ToString(), AP_DETAIL.szMacAddress, AP_DETAIL);

                            // Rows are appended in the profile-first order built above. That order
                            // keeps each SSID group contiguous for the index walk below.
                            LVwlanDetails.Items.Add(binddata);
                        }
                    }

                    // Walks the list one SSID group at a time. i jumps by nApCount, so every group
                    // produces exactly one map icon. For example, three APs named "Cafe" give
                    // nApCount = 3 and i advances by 3.
                    int i = 0;
                    while (i < LVwlanDetails.Items.Count)
                    {
                        // perticularAP_DETAIL starts as the group's first row. For a group of two
                        // or more it is replaced by the strongest row before the icon is built.
                        LVwlanDetailsBindingData lvBinddata = (LVwlanDetailsBindingData)LVwlanDetails.Items[i];
                        ACM_WL_AP_DATA perticularAP_DETAIL = lvBinddata.apData;
                        // SSIDListView gathers the group's rows. For a single AP it is still
                        // created and stored in the expander's Tag, but that expander is never
                        // added to the grid.
                        ListView SSIDListView = new ListView();
                        SSIDListView.Items.Add(lvBinddata);
                        int nApCount = 1;
                        // The inner loop stops at the first row whose SSID differs. The !=
                        // comparison is exact and case-sensitive, so "Cafe" and "cafe" form
                        // separate groups.
                        while (i + nApCount < LVwlanDetails.Items.Count)
                        {
                            LVwlanDetailsBindingData lvBinddata1 = (LVwlanDetailsBindingData)LVwlanDetails.Items[i + nApCount];
                            if (perticularAP_DETAIL.szSsid != lvBinddata1.apData.szSsid)
                            {
                                break;
                            }
                            SSIDListView.Items.Add(lvBinddata1);
                            nApCount = nApCount + 1;
                        }

                        // For a group, the strongest entry becomes the map icon and is removed
                        // from the popup list. The popup then shows only the other APs with that
                        // SSID.
                        if (nApCount > 1)
                        {
                            SSIDListView.Items.SortDescriptions.Add(new SortDescription("SignalStrength", ListSortDirection.Descending));
                            if (SSIDListView.Items.Count > 0)
                            {
                                LVwlanDetailsBindingData lvBinddataMaxSignalStrength = (LVwlanDetailsBindingData)SSIDListView.Items[0];
                                perticularAP_DETAIL = lvBinddataMaxSignalStrength.apData;
                                SSIDListView.Items.RemoveAt(0);
                                // The popup shows three columns bound by property name: signal
                                // strength, encryption and MAC address. It has no SSID column,
                                // since the icon label beside the expander carries the name.
                                GridView innerGridView = new GridView();

                                GridViewColumn column1 = new GridViewColumn();
                                column1.DisplayMemberBinding = new System.Windows.Data.Binding("SignalStrength");
                                column1.Header = Access_Connections.Resource.AccessConnectionsResource.SIGNAL_STRENGTH;
                                innerGridView.Columns.Add(column1);

                                GridViewColumn column2 = new GridViewColumn();
                                column2.DisplayMemberBinding = new System.Windows.Data.Binding("Encryption");
                                column2.Header = Access_Connections.Resource.AccessConnectionsResource.ENCRYPTION;
                                innerGridView.Columns.Add(column2);

                                GridViewColumn column3 = new GridViewColumn();
                                column3.DisplayMemberBinding = new System.Windows.Data.Binding("MACaddress");
                                column3.Header = Access_Connections.Resource.AccessConnectionsResource.MAC_ADDRESS;
                                innerGridView.Columns.Add(column3);
                                SSIDListView.Height = 65;
                                SSIDListView.Width = 290;
                                SSIDListView.View = innerGridView;
                            }
                        }
                        // Advancing by the group size makes the next pass start at the first row
                        // of the next SSID, so no row is visited twice.
                        i = i + nApCount;

                        // Each icon is a one-row grid that holds the icon button and its label,
                        // plus the expander for a grouped SSID.
                        Grid apGrid = new Grid();
                        apGrid.HorizontalAlignment = HorizontalAlignment.Left;
                        apGrid.VerticalAlignment = VerticalAlignment.Top;
                        ColumnDefinition apGridColumn1 = new ColumnDefinition();
                        ColumnDefinition apGridColumn2 = new ColumnDefinition();
                        apGrid.ColumnDefinitions.Add(apGridColumn1);
                        apGrid.ColumnDefinitions.Add(apGridColumn2);
                        RowDefinition apGridRow = new RowDefinition();
                        apGrid.RowDefinitions.Add(apGridRow);
                        // A grouped SSID needs a third column: the expander goes in column 0, the
                        // icon in 1 and the label in 2. SetDefaultWlanView relies on this
                        // three-child layout to find the expander at index 0.
                        if (nApCount > 1)
                        {
                            ColumnDefinition apGridColumn3 = new ColumnDefinition();
                            apGrid.ColumnDefinitions.Add(apGridColumn3);
                        }

                        // The expander is created for every group but added to the grid only when
                        // the group has more than one AP. Its Tag links it to the popup list that
                        // the Expanded and Collapsed handlers add and remove.
                        Expander apListExpander = new Expander();
                        apListExpander.Style = (Style)this.TryFindResource("ExpanderStyleAC");
                        apListExpander.Expanded += new RoutedEventHandler(tbtnPlusMark_Expanded);
                        apListExpander.Collapsed += new RoutedEventHandler(tbtnPlusMark_Collapsed);
                        apListExpander.Tag = SSIDListView;

                        Button ApButton = new Button();
                        bool bConnectedWireless = false;
                        // The icon is drawn as connected only while associated, and only when this
                        // AP's MAC matches the MAC of the current association. Any other AP with
                        // the same SSID is drawn as not connected.
                        ACM_WL_CONNECTION_STATUS ACWLSTATUS = m_objMainWindow.AcPrfMgr.GetWlConnectionStatus(adptInfo.szPnpID, false);				
			            if ((ACWLSTATUS.eAssocStatus == ACM_WL_ASSOC_STATUS.ACM_WLCS_ASSOCIATED) 
				            && (0 == perticularAP_DETAIL.szMacAddress.CompareTo(ACWLSTATUS.szMacAddress)))
			            {	
				            bConnectedWireless = true;
			            }
                        // The icon style is chosen from two facts, encrypted or not and connected
                        // or not, which gives four possible styles.
                        if (perticularAP_DETAIL.eApPriv == ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_TRUE)
                        {
                            if (bConnectedWireless)
                            {
                                ApButton.Style = (Style)this.TryFindResource("AccessPoint_Connected_Sec");
                            }
                            else
                            {
                                ApButton.Style = (Style)this.TryFindResource("AccessPoint_Sec");
                            }
                        }
                        else
                        {
                            if (bConnectedWireless)
                            {
                                ApButton.Style = (Style)this.TryFindResource("AccessPoint_Connected");
                            }
                            else
                            {
                                ApButton.Style = (Style)this.TryFindResource("AccessPoint");
                            }
                        }
                        // The AP record travels in Tag, so the click handlers recover it without
                        // looking anything up in the list.
                        ApButton.Tag = perticularAP_DETAIL;
                        // A double-click connects straight away. A single click only selects the
                        // AP and switches the Find caption to Connect.
                        ApButton.MouseDoubleClick += new System.Windows.Input.MouseButtonEventHandler(BtnApIcon_MouseDoubleClick);
                        ApButton.Click += new RoutedEventHandler(BtnApIcon_Click);

                        ToolTip ApIconTooltip = new ToolTip();

                        string strSSID;
                        // An empty SSID is shown as the localized unknown text, both here in the
                        // tooltip and in the label below.
                        if (perticularAP_DETAIL.szSsid == "")
                        {
                            strSSID = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN;
                        }
                        else
                        {
                            strSSID = perticularAP_DETAIL.szSsid;
                        }

                        // Same mode and privacy labelling as the list rows, but computed for the
                        // icon's AP, which for a group is the strongest one.
                        string strNWMode = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN_MODE;
                        if (perticularAP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_11a)
                        {
                            strNWMode = "802.11a";			//Not Localized
                        }
                        else if (perticularAP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_11b)
                        {
                            strNWMode = "802.11b";			//Not Localized
                        }
                        else if (perticularAP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_11g)
                        {
                            strNWMode = "802.11g";			//Not Localized
                        }
                        else if (perticularAP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_A_COMPATIBLE)
                        {
                            strNWMode = "Auto";				//Not Localized
                        }
                        else if (perticularAP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_11n)
                        {
                            strNWMode = "802.11n";			//Not Localized
                        }
                        else if (perticularAP_DETAIL.eNwMode == ACM_WL_NW_MODE.ACM_WNM_UNKNOWN)
                        {
                            strNWMode = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN_MODE;
                        }

                        string strPrivacyMode = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN_PRIVACY;
                        if (perticularAP_DETAIL.eApPriv == ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_TRUE)
                        {
                            strPrivacyMode = Access_Connections.Resource.AccessConnectionsResource.ENCRYPTED;
                        }
                        else if (perticularAP_DETAIL.eApPriv == ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_FALSE)
                        {
                            strPrivacyMode = Access_Connections.Resource.AccessConnectionsResource.OPEN_NETWORK;
                        }
                        else if (perticularAP_DETAIL.eApPriv == ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_AUTO)
                        {
                            strPrivacyMode = Access_Connections.Resource.AccessConnectionsResource.OPEN_NETWORK;
                        }

                        // For example, an encrypted 802.11g AP on channel 6 at 72% gives six
                        // lines: the name, 802.11g, the encrypted label, a channel line ending in
                        // 6, a signal line ending in 72%, and the MAC address.
                        string strTooltipText = strSSID + "\n" + strNWMode + "\n" + strPrivacyMode + "\n" + Access_Connections.Resource.AccessConnectionsResource.CHANNEL + ": " + perticularAP_DETAIL.dwChannelID + "\n" + Access_Connections.Resource.AccessConnectionsResource.SIGNAL_STRENGTH + ": " + perticularAP_DETAIL.dwSignalStrength + "%\n" + perticularAP_DETAIL.szMacAddress;
                        ApIconTooltip.Content = strTooltipText;
                        ToolTipService.SetPlacement(ApIconTooltip, System.Windows.Controls.Primitives.PlacementMode.Right);
                        ApButton.ToolTip = ApIconTooltip;
                        ApButton.Content = strTooltipText;
                        // The label is a half-transparent silver strip 15 pixels high, 3 pixels
                        // from the icon, and ends in an ellipsis when the name is too long.
                        TextBlock textBlockAP = new TextBlock();
                        textBlockAP.TextAlignment = TextAlignment.Left;
                        textBlockAP.Background = Brushes.Silver;
                        textBlockAP.Height = 15;
                        textBlockAP.Opacity = 0.5;
                        textBlockAP.Margin = new Thickness(3, 0, 0, 0);
                        textBlockAP.TextTrimming = TextTrimming.CharacterEllipsis;
                        if (perticularAP_DETAIL.szSsid == "")
                        {
                            textBlockAP.Text = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN;
                        }
                        else
                        {
                            textBlockAP.Text = perticularAP_DETAIL.szSsid;
                        }

                        if (nApCount > 1)
                        {
                            apListExpander.Margin = new Thickness(0, 5, 0, 0);
                            Grid.SetRow(apListExpander, 0);
                            Grid.SetColumn(apListExpander, 0);
                            Grid.SetRow(ApButton, 0);
                            Grid.SetColumn(ApButton, 1);
                            Grid.SetRow(textBlockAP, 0);
                            Grid.SetColumn(textBlockAP, 2);
                            apGrid.Children.Add(apListExpander);
                            apGrid.Children.Add(ApButton);
                            apGrid.Children.Add(textBlockAP);
                        }
                        else
                        {
                            // A single AP uses two columns, icon in 0 and label in 1, so its grid
                            // has two children. SetDefaultWlanView uses that count to tell it
                            // apart from a group.
                            Grid.SetRow(ApButton, 0);
                            Grid.SetColumn(ApButton, 0);
                            Grid.SetRow(textBlockAP, 0);
                            Grid.SetColumn(textBlockAP, 1);
                            apGrid.Children.Add(ApButton);
                            apGrid.Children.Add(textBlockAP);
                        }

                        // The icon grid may span up to 10 rows and columns from the cell set
                        // below, and the slot margin then shifts it within that area.
                        Grid.SetColumnSpan(apGrid, 10);
                        Grid.SetRowSpan(apGrid, 10);

                        // The connected AP is not placed in a ring slot. It is shown through the
                        // animated marker, and only when a monitor-mode profile is connected.
                        if (bConnectedWireless == true)
                        {
                            // With no monitor-mode profile connected, the connected AP is drawn
                            // nowhere on the map, although it still appears in the detail list.
                            if (IsMonitorModeProfileConnected())
                            {
                                if (perticularAP_DETAIL.eApPriv == ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_TRUE)
                                {
                                    BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected_Sec");
                                }
                                else
                                {
                                    BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected");
                                }

                                GridWlanAnimation.Visibility = System.Windows.Visibility.Visible;
                                // PlaceGridWlanAnimation moves the marker onto the ring for this
                                // AP's band, using the same band limits as the icon slots.
                                PlaceGridWlanAnimation(perticularAP_DETAIL.dwSignalStrength);
                                ToolTip ttWlanAnimation = new ToolTip();
                                // The marker tooltip has three lines: SSID, reading with a percent
                                // sign, and the localized label for the Windows wireless service.
                                ttWlanAnimation.Content = perticularAP_DETAIL.szSsid + "\n" + perticularAP_DETAIL.dwSignalStrength
                                    + "%\n" + Access_Connections.Resource.AccessConnectionsResource.WINDOWS_WL_SERVICE;
                                GridWlanAnimation.ToolTip = ttWlanAnimation;
                                // The marker animation starts only when the main window has
                                // animations enabled; otherwise the marker is shown still.
                                if (m_objMainWindow.m_bAnimationsEnabled)
                                {
                                    m_WlanAmimation.Begin(this, true);
                                }
                            }
                        }
                        else
                        {
                            // APs below 20% are never drawn on the map; they appear only in the
                            // detail list. Each band has its own slot counter (j, k, l, m for the
                            // 20-39, 40-59, 60-79 and 80-100 bands). Each counter starts at 1 and
                            // is reset on every scan.
                            if (perticularAP_DETAIL.dwSignalStrength >= 20)
                            {
                                if (perticularAP_DETAIL.dwSignalStrength < 40)
                                {
                                    // Only 6 AP's are drawn in a ring, each in a different location. the remaining AP's
                                    // are not drawn and stored in the list view instead.
                                    switch (j)
                                    {
                                        case 1:
                                            // Row, column and margin for each slot are fixed
                                            // positions in the map grid. Changing one slot can
                                            // make its icon overlap another slot in the same or a
                                            // neighbouring band.
                                            apGrid.Margin = new Thickness(-25, -15, 0, 0);
                                            Grid.SetRow(apGrid, 1);
                                            Grid.SetColumn(apGrid, 2);
                                            break;
                                        case 2:
                                            apGrid.Margin = new Thickness(50, 0, 0, 0);
                                            Grid.SetRow(apGrid, 1);
                                            Grid.SetColumn(apGrid, 0);
                                            break;
                                        case 3:
                                            Grid.SetRow(apGrid, 3);
                                            Grid.SetColumn(apGrid, 4);
                                            break;
                                        case 4:
                                            apGrid.Margin = new Thickness(40, 10, 0, 0);
                                            Grid.SetRow(apGrid, 4);
                                            Grid.SetColumn(apGrid, 4);
                                            break;
                                        case 5:
                                            Grid.SetRow(apGrid, 8);
                                            Grid.SetColumn(apGrid, 5);
                                            break;
                                        case 6:
                                            apGrid.Margin = new Thickness(-10, 0, 0, 0);
                                            Grid.SetRow(apGrid, 6);
                                            Grid.SetColumn(apGrid, 5);
                                            break;
                                        default:
                                            m_bWlanAPSkipped = true;
                                            break;
                                    }
                                    // Only slots 1 to 6 are added to the grid. A seventh AP in the
                                    // same band hits the default case, which sets
                                    // m_bWlanAPSkipped, and is left out of the map.
                                    if (j <= 6)
                                    {
                                        GridWlanGraphical.Children.Add(apGrid);
                                    }
                                    // The counter keeps growing past 6, so every later AP in this
                                    // band falls to the default case and stays off the map.
                                    j++;
                                }
                                else if (perticularAP_DETAIL.dwSignalStrength < 60)
                                {
                                    // Only 6 AP's are drawn in a ring, each in a different location. the remaining AP's
                                    // are not drawn and stored in the list view instead.
                                    switch (k)
                                    {
                                        case 1:
                                            apGrid.Margin = new Thickness(15, -15, 0, 0);
                                            Grid.SetRow(apGrid, 6);
                                            Grid.SetColumn(apGrid, 4);
                                            break;
                                        case 2:
                                            apGrid.Margin = new Thickness(-20, -15, 0, 0);
                                            Grid.SetRow(apGrid, 3);
                                            Grid.SetColumn(apGrid, 3);
                                            break;
                                        case 3:
                                            apGrid.Margin = new Thickness(0, -10, 0, 0);
                                            Grid.SetRow(apGrid, 2);
                                            Grid.SetColumn(apGrid, 2);
                                            break;
                                        case 4:
                                            apGrid.Margin = new Thickness(4, 4, 0, 0);
                                            Grid.SetRow(apGrid, 8);
                                            Grid.SetColumn(apGrid, 4);
                                            break;
                                        case 5:
                                            apGrid.Margin = new Thickness(50, -2, 0, 0);
                                            Grid.SetRow(apGrid, 2);
                                            Grid.SetColumn(apGrid, 0);
                                            break;
                                        case 6:
                                            apGrid.Margin = new Thickness(35, 0, 0, 0);
                                            Grid.SetRow(apGrid, 4);
                                            Grid.SetColumn(apGrid, 3);
                                            break;
                                        default:
                                            m_bWlanAPSkipped = true;
                                            break;
                                    }
                                    // Same rule as the weakest band: only slots 1 to 6 reach the
                                    // map, and the counter advances on every AP in the band.
                                    if (k <= 6)
                                    {
                                        GridWlanGraphical.Children.Add(apGrid);
                                    }
                                    k++;
                                }
                                else if (perticularAP_DETAIL.dwSignalStrength < 80)
                                {
                                    // Only 6 AP's are drawn in a ring, each in a different location. the remaining AP's
                                    // are not drawn and stored in the list view instead.
                                    switch (l)
                                    {
                                        case 1:
                                            apGrid.Margin = new Thickness(-10, 0, 0, 0);
                                            Grid.SetRow(apGrid, 5);
                                            Grid.SetColumn(apGrid, 3);
                                            break;
                                        case 2:
                                            apGrid.Margin = new Thickness(25, -5, 0, 0);
                                            Grid.SetRow(apGrid, 3);
                                            Grid.SetColumn(apGrid, 1);
                                            break;
                                        case 3:
                                            apGrid.Margin = new Thickness(55, -10, 0, 0);
                                            Grid.SetRow(apGrid, 4);
                                            Grid.SetColumn(apGrid, 2);
                                            break;
                                        case 4:
                                            apGrid.Margin = new Thickness(30, 10, 0, 0);
                                            Grid.SetRow(apGrid, 6);
                                            Grid.SetColumn(apGrid, 3);
                                            break;
                                        case 5:
                                            apGrid.Margin = new Thickness(3, 5, 0, 0);
                                            Grid.SetRow(apGrid, 3);
                                            Grid.SetColumn(apGrid, 0);
                                            break;
                                        case 6:
                                            apGrid.Margin = new Thickness(-15, 0, 0, 0);
                                            Grid.SetRow(apGrid, 8);
                                            Grid.SetColumn(apGrid, 3);
                                            break;
                                        default:
                                            m_bWlanAPSkipped = true;
                                            break;
                                    }
                                    if (l <= 6)
                                    {
                                        GridWlanGraphical.Children.Add(apGrid);
                                    }
                                    l++;
                                }
                                else if (perticularAP_DETAIL.dwSignalStrength <= 100)
                                {
                                    // Only 6 AP's are drawn in a ring, each in a different location. the remaining AP's
                                    // are not drawn and stored in the list view instead.
                                    switch (m)
                                    {
                                        case 1:
                                            Grid.SetRow(apGrid, 8);
                                            Grid.SetColumn(apGrid, 2);
                                            break;
                                        case 2:
                                            apGrid.Margin = new Thickness(60, 0, 0, 0);
                                            Grid.SetRow(apGrid, 6);
                                            Grid.SetColumn(apGrid, 2);
                                            break;
                                        case 3:
                                            apGrid.Margin = new Thickness(-40, -4, 0, 0);
                                            Grid.SetRow(apGrid, 4);
                                            Grid.SetColumn(apGrid, 1);
                                            break;
                                        case 4:
                                            apGrid.Margin = new Thickness(15, 15, 0, 0);
                                            Grid.SetRow(apGrid, 7);
                                            Grid.SetColumn(apGrid, 0);
                                            break;
                                        case 5:
                                            apGrid.Margin = new Thickness(15, 8, 0, 0);
                                            Grid.SetRow(apGrid, 5);
                                            Grid.SetColumn(apGrid, 0);
                                            break;
                                        case 6:
                                            apGrid.Margin = new Thickness(15, 15, 0, 0);
                                            Grid.SetRow(apGrid, 6);
                                            Grid.SetColumn(apGrid, 0);
                                            break;
                                        default:
                                            m_bWlanAPSkipped = true;
                                            break;
                                    }
                                    if (m <= 6)
                                    {
                                        GridWlanGraphical.Children.Add(apGrid);
                                    }
                                    m++;
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // Reached when no enabled built-in adapter was found. The list and map were
                // already cleared above, so the page is left empty behind the message.
                MessageBox.Show(this.m_objMainWindow, Access_Connections.Resource.AccessConnectionsResource.NoWLAdaptersFound,
                    Access_Connections.Resource.AccessConnectionsResource.AccessConnections, MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            // The detail list is re-sorted by its SignalStrength column each time, because items
            // were added in the profile-first order.
            LVwlanDetails.Items.SortDescriptions.Clear();
            LVwlanDetails.Items.SortDescriptions.Add(new SortDescription("SignalStrength", ListSortDirection.Descending));

            // Changing the caption also means the next click on the button scans again instead of
            // connecting.
            BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND_AGAIN;

            // The fade-out only runs when at least one AP is on the map and the connected marker
            // is visible. The 30-second timer matches the storyboard (25 s delay plus a 5 s fade),
            // so the timer tick clears the map once it has faded.
            if (GridWlanGraphical.Children.Count > 0 && GridWlanAnimation.Visibility == System.Windows.Visibility.Visible)
            {
                // Keep this interval equal to the WlanApFadeOut BeginTime plus Duration. If it is
                // shorter, the map is cleared before it has finished fading.
                m_timerFadeOutComepleted.Interval = new System.TimeSpan(0, 0, 30);//this to keep Fadeout
                m_timerFadeOutComepleted.Start();
                m_WlanApFadeOut.Begin(Page);
            }
        }

        /// <summary>
        /// Removes the group's popup list, found through the expander's Tag, from the overlay grid.
        /// </summary>
        private void tbtnPlusMark_Collapsed(object sender, RoutedEventArgs e)
        {
            Expander tbtnPlusMark = e.Source as Expander;
            if (tbtnPlusMark == null)
            {
                return;  // Not an Expander.
            }
            ListView SSIDListView = (ListView)tbtnPlusMark.Tag;
            GridShowMergedAps.Children.Remove(SSIDListView);
        }

        private void tbtnPlusMark_Expanded(object sender, RoutedEventArgs e)
        {
            Expander tbtnPlusMark = e.Source as Expander;
            if (tbtnPlusMark == null)
            {
                return;  // Not an Expander.
            }
            ListView SSIDListView = (ListView)tbtnPlusMark.Tag;
            // The mouse position is taken relative to the overlay grid, because that is the grid
            // whose margins position the list.
            Point pt = MouseUtilities.GetMousePosition(this.GridShowMergedAps);
            // The popup opens 5 px right of and below the cursor. If it would run past the right
            // edge (300), it is shifted 300 px left. For example, a click at X=350 gives left 55
            // and right 235.
            double left  = pt.X + 5;
            double top   = pt.Y+ 5;
            // The bottom and right margins are the space left in a 300 by 255 area. For example, a
            // click at (100, 50) gives left 105, top 55, right 195 and bottom 200.
            double bottom = 255 - top;// no grid design , hard code is not fine
            double right = 300 - left;
            if (right <= 0)
            {
                right = 590 - left;
                left = left - 300;
            }

            // The spans and cell 0,0 make the margins count from the overlay grid's top-left
            // corner.
            Grid.SetColumnSpan(SSIDListView, 10);
            Grid.SetRowSpan(SSIDListView, 10);
            SSIDListView.Margin = new Thickness(left, top, right, bottom);
            Grid.SetRow(SSIDListView, 0);
            Grid.SetColumn(SSIDListView, 0);
            // A UIElement can have only one parent, so the Collapsed handler must remove this list
            // before the same expander can add it again.
            GridShowMergedAps.Children.Add(SSIDListView);
        }

        /// <summary>
        /// Selects an AP from the map. It stores the AP's record, switches the Find button to
        /// Connect (enabled only if the user may apply profiles), and restarts the 30-second fade
        /// so the map stays visible while the user decides.
        /// </summary>
        private void BtnApIcon_Click(object sender, RoutedEventArgs e)
        {
            Button ApButton = e.Source as Button;
            if (ApButton == null)
            {
                return;  // Not a Button.
            }
            m_LastSelectedAPdata = (ACCOMWrapperLib.ACM_WL_AP_DATA)ApButton.Tag;
            // The icon button's parent is the per-AP grid built in FindWlan. Its index among the
            // map children is the selection position.
            Grid ApGrid = (Grid)ApButton.Parent;
            // The index is -1 when the clicked icon is not a direct child of the map grid.
            m_lastselectedAPindex = GridWlanGraphical.Children.IndexOf(ApGrid);
            BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.Connect;
            BtnFind.IsEnabled = m_bUserCanApplyProfile;
            // SkipToFill and then Stop end the fade, and the revert storyboard plus an explicit
            // opacity of 1 bring the map back if it had already begun to fade.
            Storyboard WlanApFadeOutRevert = new Storyboard();
            WlanApFadeOutRevert = (Storyboard)this.Resources["WlanApFadeOutRevert"];
            WlanApFadeOutRevert.Begin(this);
            m_WlanApFadeOut.SkipToFill(this);
            m_WlanApFadeOut.Stop(this);
            m_timerFadeOutComepleted.Stop();
            GridWlanGraphical.Opacity = 1;
            // The fade is re-armed only under the same condition FindWlan uses: icons on the map
            // and the connected marker visible.
            if (GridWlanGraphical.Children.Count > 0 && GridWlanAnimation.Visibility == System.Windows.Visibility.Visible)
            {
                m_timerFadeOutComepleted.Interval = new System.TimeSpan(0, 0, 30);
                m_timerFadeOutComepleted.Start();
                m_WlanApFadeOut.Begin(Page);
            }
        }
        /// <summary>
        /// Non-limited users can always apply profiles. A limited user needs any one of three
        /// grants: the network option bit, the registry switch set to 1, or the policy bit.
        /// </summary>
        public bool CanLimitedUserApplyProfile()
        {
            // m_bLimitedUser comes from the main window. Every other user returns true at once,
            // without reading the registry or policy.
            if (m_objMainWindow.m_bLimitedUser)
            {
                int iNetworkOptions = _cRegHlpr.GetNetworkOptions();
                // For example, network options of 0x3 contain bit 0x1, so this first grant alone
                // allows the user.
                bool bAcAllowsLimitedUserToApplyProfiles = (0 < (iNetworkOptions & AC_ALLOW_ALL_USERS_TO_APPLY_BIT)) ? (true) : (false);
                int iSwitchState = _cRegHlpr.GetIsAllowedLimitedUserToCreateFromFindWL();
                bool bIsUserAllowed = false;
                if (iSwitchState == 1)
                {
                    bIsUserAllowed = true;
                }
                uint uiPolOptions = 0;
                uint uiPCPProhibitFlags = 0;
                uint uiCCPProhibitFlags = 0;
                m_objMainWindow.AcPrfMgr.ReadCCPSettings(out uiCCPProhibitFlags, out uiPCPProhibitFlags, out uiPolOptions);
                bool bLimitedUserWlanThruFw = (0 < (uiCCPProhibitFlags & CCP_ALLOW_LIMUSER_WLAN_PRF_THRU_FWLNW)) ? true : false;
                bool bAllowed = false;
                if ((true == bAcAllowsLimitedUserToApplyProfiles) || (true == bIsUserAllowed) || (true == bLimitedUserWlanThruFw))
                {
                    bAllowed = true;
                }
                return bAllowed;
            }
            else
            {
                return true;
            }
        }

        /// <summary>
        /// Sets the status texts for the connected or disconnected state and then shows or hides
        /// all eleven status labels together. With no connection, the caller's bHide can be forced
        /// to true, but never forced to false.
        /// </summary>
        public void ShowHideConnectionStatus(bool bHide)
        {
            if (m_bIsAnyProfileConnected)
            {
                // While connected, only the status and diagnostics texts are set here. The signal,
                // security, type and IP fields are filled by StartWlanAnimation.
                dynStatus.Content = Access_Connections.Resource.AccessConnectionsResource.OPERATIONAL;
                emptyStatus.Content = Access_Connections.Resource.AccessConnectionsResource.ConnectedDiagnostics;
            }
            else
            {
                dynStatus.Content = Access_Connections.Resource.AccessConnectionsResource.DisconnectedStatus;
                emptyStatus.Content = Access_Connections.Resource.AccessConnectionsResource.DisconnectedDiagnostics;
                dynSecurity.Content = "";
                // "---%" is the placeholder signal reading while disconnected. It is written even
                // when the fields end up hidden.
                dynSignalStrength.Content = "---%";
                string acprof = "";
                acprof = m_objMainWindow.AcPrfMgr.GetLastActiveLocation();
                // Details stay hidden when there is no last active location or it does not use the
                // active wireless adapter.
                if ((acprof == null) || ("" == acprof) || !m_objMainWindow.IsProfileUsingActiveAdater(acprof, ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS))
                {
                    bHide = true;
                }
            }
            if (bHide)
            {
                stSignalStrength.Visibility = Visibility.Hidden;
                stStatus.Visibility = Visibility.Hidden;
                stType.Visibility = Visibility.Hidden;
                stIPAddress.Visibility = Visibility.Hidden;
                dynIPAddress.Visibility = Visibility.Hidden;
                dynSignalStrength.Visibility = Visibility.Hidden;
                dynStatus.Visibility = Visibility.Hidden;
                dynType.Visibility = Visibility.Hidden;
                emptyStatus.Visibility = Visibility.Hidden;
                stSecurity.Visibility = Visibility.Hidden;
                dynSecurity.Visibility = Visibility.Hidden;
            }
            else
            {
                stSignalStrength.Visibility = Visibility.Visible;
                stStatus.Visibility = Visibility.Visible;
                stType.Visibility = Visibility.Visible;
                stIPAddress.Visibility = Visibility.Visible;
                dynIPAddress.Visibility = Visibility.Visible;
                dynSignalStrength.Visibility = Visibility.Visible;
                dynStatus.Visibility = Visibility.Visible;
                dynType.Visibility = Visibility.Visible;
                emptyStatus.Visibility = Visibility.Visible;
                stSecurity.Visibility = Visibility.Visible;
                dynSecurity.Visibility = Visibility.Visible;

            }
        }

        /// <summary>
        /// Toggle-button version of the group popup. When checked, it places the list at the cursor
        /// inside the map grid; when unchecked, it removes the list again.
        /// </summary>
        private void tbtnPlusMark_Click(object sender, RoutedEventArgs e)
        {
            ToggleButton tbtnPlusMark = e.Source as System.Windows.Controls.Primitives.ToggleButton;

            if (tbtnPlusMark == null)
            {
                return;  // Not a ToggleButton.
            }

            ListView SSIDListView = (ListView)tbtnPlusMark.Tag;
            if (tbtnPlusMark.IsChecked == true)
            {
                Point pt = MouseUtilities.GetMousePosition(this.GridWlanGraphical);
                double left = pt.X;
                double top = pt.Y;
                Grid.SetColumnSpan(SSIDListView, 10);
                Grid.SetRowSpan(SSIDListView, 10);
                SSIDListView.Margin = new Thickness(left, top, 0, 0);
                Grid.SetRow(SSIDListView, 0);
                Grid.SetColumn(SSIDListView, 0);
                GridWlanGraphical.Children.Add(SSIDListView);
            }
            else
            {
                GridWlanGraphical.Children.Remove(SSIDListView);
            }
        }

        /// <summary>
        /// Connects to the double-clicked AP if the user may apply profiles. Otherwise nothing
        /// happens at all, not even the fade reset.
        /// </summary>
        private void BtnApIcon_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (m_bUserCanApplyProfile == false)
            {
                return;
            }
            // The fade is cancelled before connecting, so the map cannot be cleared while
            // ConnectToAp shows its dialogs.
            Storyboard WlanApFadeOutRevert = new Storyboard();
            WlanApFadeOutRevert = (Storyboard)this.Resources["WlanApFadeOutRevert"];
            WlanApFadeOutRevert.Begin(this);
            m_WlanApFadeOut.Stop(this);
            m_timerFadeOutComepleted.Stop();
            GridWlanGraphical.Opacity = 1;
            Button ApButton = e.Source as Button;
            if (ApButton == null)
            {
                return;  // Not a Button.
            }
            ACCOMWrapperLib.ACM_WL_AP_DATA sApData = (ACCOMWrapperLib.ACM_WL_AP_DATA)ApButton.Tag;
            // ConnectToAp may open dialogs and the native editor. The fade is re-armed only after
            // it returns.
            ConnectToAp(sApData);

            if (GridWlanGraphical.Children.Count > 0 && GridWlanAnimation.Visibility == System.Windows.Visibility.Visible)
            {
                m_timerFadeOutComepleted.Interval = new System.TimeSpan(0, 0, 30);
                m_timerFadeOutComepleted.Start();
                m_WlanApFadeOut.Begin(Page);
            }
        }

        /// <summary>
        /// Chooses what to do from the number of profiles whose SSID matches: none creates a new
        /// profile, one connects it, and two or more let the user pick.
        /// </summary>
        private void ConnectToAp(ACCOMWrapperLib.ACM_WL_AP_DATA sApData)
        {
            // An AP with an empty SSID is given the localized "unknown" name as its profile name.
            string strProfileName = sApData.szSsid.ToString();
            if ("" == strProfileName)
                strProfileName = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN;

            // The match uses the raw SSID, not the unknown-name substitute. An empty SSID
            // therefore matches profiles whose SSID is empty, while a new profile gets the unknown
            // name.
            ArrayList arrProfiles = GetWLProfilesWithSsidMatch(sApData.szSsid.ToString());
            int nCount = arrProfiles.Count;
            string strProfileToConnect;
            switch (nCount)
            {
                case 0:
                    if (m_objMainWindow.IsProfileNameExists(strProfileName))
                    {
                        // Suffixes start at 2 and keep increasing until a free name is found. For
                        // example, with "Home" and "Home2" already taken, the new profile is
                        // "Home3".
                        int i = 2;
                        // The loop ends as soon as the main window reports a free name, so it runs
                        // once per existing suffixed name.
                        while (true)
                        {
                            String strNewProfileName = strProfileName + i;
                            if (!m_objMainWindow.IsProfileNameExists(strNewProfileName))
                            {
                                strProfileName = strNewProfileName;
                                break;
                            }
                            i++;
                        }
                    }
                    // An open network or one marked automatic privacy is created with no key and
                    // connected straight away.
                    if (sApData.eApPriv == ACCOMWrapperLib.ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_FALSE
                        || sApData.eApPriv == ACCOMWrapperLib.ACM_WL_AP_PRIVACY.ACM_WAP_PRIVACY_AUTO)
                    {
                        CreateDefaultAcLocation(strProfileName, m_strPnpID, sApData, "");
                        m_objMainWindow.AcPrfMgr.ConnectProfile(strProfileName);
                        return;
                    }
                    // WEP and PSK networks need only a passphrase. Cancelling the dialog creates
                    // nothing.
                    if (sApData.eApPrivType == ACCOMWrapperLib.ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WEP
                        || sApData.eApPrivType == ACCOMWrapperLib.ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WPA_PSK
                        || sApData.eApPrivType == ACCOMWrapperLib.ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WPA2_PSK)
                    {
                        WLPassphrase dlgPassPhrase = new WLPassphrase();
                        dlgPassPhrase.Owner = m_objMainWindow;
                        bool? result = dlgPassPhrase.ShowDialog();
                        // A modal WPF window's ShowDialog returns true or false once it closes, so
                        // the cast is given a value here. Only true creates and connects the
                        // profile.
                        if ((bool)result)
                        {
                            // The passphrase is read from the dialog's password box after it
                            // closes. CreateDefaultAcLocation may replace it if its length does
                            // not fit the network type's rules.
                            CreateDefaultAcLocation(strProfileName, m_strPnpID, sApData, dlgPassPhrase.TxtPassword.Password);
                            m_objMainWindow.AcPrfMgr.ConnectProfile(strProfileName);
                        }
                    }
                    else
                    {
                        // Any other secured type needs the full editor. In advanced view the
                        // window is switched to its settings screen before the editor opens.
                        bool bLaunchWizard = false;
                        AccessText Text = (AccessText)m_objMainWindow.BtnAdvanced.Content;
                        string headerText = Text.Text;
                        if (headerText.Equals(Access_Connections.Resource.AccessConnectionsResource.BASIC))
                        {
                            MessageBoxButton btnConfirm = MessageBoxButton.YesNo;
                            MessageBoxResult result = System.Windows.MessageBox.Show(this.m_objMainWindow, Access_Connections.Resource.AccessConnectionsResource.IDS_NEED_USER_CREDENTIALS_CONFIRMATION + "\n" + Access_Connections.Resource.AccessConnectionsResource.CONFIGURE_NOW, Access_Connections.Resource.AccessConnectionsResource.AccessConnections, btnConfirm, MessageBoxImage.Information);
                            if (result == MessageBoxResult.Yes)
                            {
                                bLaunchWizard = true;
                            }
                        }
                        else
                        {
                            MessageBoxButton btnConfirm = MessageBoxButton.YesNo;
                            MessageBoxResult result = System.Windows.MessageBox.Show(this.m_objMainWindow, Access_Connections.Resource.AccessConnectionsResource.IDS_NEED_USER_CREDENTIALS_CONFIRMATION + "\n" + Access_Connections.Resource.AccessConnectionsResource.CONFIGURE_NOW_ADVANCED, Access_Connections.Resource.AccessConnectionsResource.AccessConnections, btnConfirm, MessageBoxImage.Information);
                            if (result == MessageBoxResult.Yes)
                            {
                                m_objMainWindow.Advanced_Click_Settings();
                                bLaunchWizard = true;
                            }
                        }
                        if (bLaunchWizard)
                        {
                            // The main window's native handle is passed to the editor as its
                            // parent window.
                            Int64 iParentHWND = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();
                            // The editor opens a profile by name, so the profile is created here
                            // first with no key, and the editor fills in the credentials.
                            CreateDefaultAcLocation(strProfileName, m_strPnpID, sApData, "");
                            ACCOMWrapperLib.ACMLOCATION acLocation = m_objMainWindow.AcPrfMgr.GetLocation(strProfileName);
                            // The profile is stored as non-temporary while the editor is open,
                            // presumably so the editor treats it as a real profile.
                            acLocation.m_bIsTempProfile = 0;
                            m_objMainWindow.AcPrfMgr.AddLocation(ref acLocation, false);
                            // The editor opens on the wireless page. A false result deletes the
                            // new profile and refreshes the combo list.
                            if (AcPInvoke.LaunchEditPropSheetForWpf(strProfileName, (int)(AcPInvoke.AC_WIZARD_ACTIVE_PAGE.AC_SET_ACTIVE_WIRELESS_PAGE), iParentHWND))
                            {
                                acLocation = m_objMainWindow.AcPrfMgr.GetLocation(strProfileName);
                                string strContents = m_objMainWindow.AcPrfMgr.GetNativeProfileContent(m_strPnpID, strProfileName);
                                // After the editor closes, the profile is kept, marked temporary
                                // again and connected only if the native profile has content.
                                // Otherwise it is deleted, so no empty profile is left behind.
                                if (!strContents.Length.Equals(0))
                                {
                                    acLocation.m_bIsTempProfile = 1;
                                    m_objMainWindow.AcPrfMgr.AddLocation(ref acLocation, false);
                                    m_objMainWindow.AcPrfMgr.ConnectProfile(strProfileName);
                                    m_objMainWindow.RefreshComboProfileList();
                                }
                                else
                                {
                                    AcPInvoke.ACDeleteLocationForWpf(strProfileName);
                                }
                            }
                            else
                            {
                                AcPInvoke.ACDeleteLocationForWpf(strProfileName);
                                m_objMainWindow.RefreshComboProfileList();
                            }
                        }
                    }
                    break;
                // Exactly one matching profile is connected without asking the user.
                case 1:
                    strProfileToConnect = arrProfiles[0] as string;
                    m_objMainWindow.AcPrfMgr.ConnectProfile(strProfileToConnect);
                    break;
                // Two or more matches open the selection dialog. ConnectToAp does not use its
                // result.
                default:
                    ShowSelectLocationDialog(arrProfiles);
                    break;
            }
        }
        /// <summary>
        /// Only shared-key WEP and WEP-104 profiles open the editor. It returns true only when the
        /// user agreed, the editor succeeded and the native profile has content.
        /// </summary>
        public bool LaunchToWizard(string strUniqueProfileName)
        {
            bool bLaunchWizard = false;
            ACMLOCATION currLocation = m_objMainWindow.AcPrfMgr.GetLocation(strUniqueProfileName);
            // Shared authentication with WEP qualifies, as does any profile using WEP104 whatever
            // its auth mode. Every other profile returns false without showing a dialog.
            if (((currLocation.m_acWlanSettings.m_eAuthMode == ACM_WL_AUTH_MODE.ACM_AM_SHARED) && (currLocation.m_acWlanSettings.m_eEncryAlg == ACM_WL_ENCRY_ALG.ACM_WEA_WEP)) || (currLocation.m_acWlanSettings.m_eEncryAlg == ACM_WL_ENCRY_ALG.ACM_WEA_WEP104))
            {
                AccessText Text = (AccessText)m_objMainWindow.BtnAdvanced.Content;
                string headerText = Text.Text;
                if (headerText.Equals(Access_Connections.Resource.AccessConnectionsResource.BASIC))
                {
                    MessageBoxButton btnConfirm = MessageBoxButton.YesNo;
                    MessageBoxResult result = System.Windows.MessageBox.Show(this.m_objMainWindow, Access_Connections.Resource.AccessConnectionsResource.IDS_NEED_USER_CREDENTIALS_CONFIRMATION + "\n" + Access_Connections.Resource.AccessConnectionsResource.CONFIGURE_NOW, Access_Connections.Resource.AccessConnectionsResource.AccessConnections, btnConfirm, MessageBoxImage.Information);
                    if (result == MessageBoxResult.Yes)
                    {
                        bLaunchWizard = true;
                    }
                }
                else
                {
                    MessageBoxButton btnConfirm = MessageBoxButton.YesNo;
                    MessageBoxResult result = System.Windows.MessageBox.Show(this.m_objMainWindow, Access_Connections.Resource.AccessConnectionsResource.IDS_NEED_USER_CREDENTIALS_CONFIRMATION + "\n" + Access_Connections.Resource.AccessConnectionsResource.CONFIGURE_NOW_ADVANCED, Access_Connections.Resource.AccessConnectionsResource.AccessConnections, btnConfirm, MessageBoxImage.Information);
                    if (result == MessageBoxResult.Yes)
                    {
                        m_objMainWindow.Advanced_Click_Settings();
                        bLaunchWizard = true;
                    }
                }
                if (bLaunchWizard)
                {
                    Int64 iParentHWND = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();
                    currLocation.m_bIsTempProfile = 0;
                    m_objMainWindow.AcPrfMgr.AddLocation(ref currLocation, false);
                    if (AcPInvoke.LaunchEditPropSheetForWpf(strUniqueProfileName, (int)(AcPInvoke.AC_WIZARD_ACTIVE_PAGE.AC_SET_ACTIVE_WIRELESS_PAGE), iParentHWND))
                    {
                        currLocation = m_objMainWindow.AcPrfMgr.GetLocation(strUniqueProfileName);
                        // The content check uses m_strPnpID, so it looks at the adapter from the
                        // latest scan rather than one stored in the profile.
                        string strContents = m_objMainWindow.AcPrfMgr.GetNativeProfileContent(m_strPnpID, strUniqueProfileName);
                        if (!strContents.Length.Equals(0))
                        {
                            m_objMainWindow.AcPrfMgr.ConnectProfile(strUniqueProfileName);
                            m_objMainWindow.RefreshComboProfileList();
                        }
                        else
                        {
                            bLaunchWizard = false;
                        }
                    }
                    else
                    {
                        bLaunchWizard = false;
                    }
                }
            }
            return bLaunchWizard;
        }

        /// <summary>
        /// Opens the profile selection dialog for the matching names, owned by the main window, and
        /// returns its result.
        /// </summary>
        private bool? ShowSelectLocationDialog(ArrayList arrProfiles)
        {
            SelectLocation slDialog = new SelectLocation(m_objMainWindow, arrProfiles);
            slDialog.Owner = m_objMainWindow;
            bool? dialogResult = slDialog.ShowDialog();
            return dialogResult;
        }

        /// <summary>
        /// Returns the visible profile names whose SSID matches exactly (ordinal comparison). If
        /// the adapter has no wireless profile list, the result is empty.
        /// </summary>
        private ArrayList GetWLProfilesWithSsidMatch(string strSsid)
        {
            ArrayList arrProfiles = new ArrayList();
            // The adapter's profile list acts only as a gate: when it is null, nothing matches.
            // The matching itself runs over all non-hidden profiles, not over this list.
            Array ACSTRPROFLIST = m_objMainWindow.AcPrfMgr.GetWirelesslanProfileList(m_strPnpID);
            if (ACSTRPROFLIST != null)
            {
                Array ACLoc = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
                if (ACLoc != null)
                {
                    foreach (string ProfileName in ACLoc)
                    {
                        ACCOMWrapperLib.ACMLOCATION currLocation = m_objMainWindow.AcPrfMgr.GetLocation(ProfileName);
                        // CompareTo returns 0 for equal strings, so a profile with an empty SSID
                        // matches an empty scanned SSID.
                        if (currLocation.m_acWlanSettings.m_szSsid.CompareTo(strSsid) == 0)
                        {
                            arrProfiles.Add(ProfileName);
                        }
                    }
                }
            }
            return arrProfiles;
        }

        /// <summary>
        /// Builds a temporary, roam-enabled profile for the AP and locks it to the AP's BSSID. DHCP
        /// is on and the connection disconnects when the profile switches.
        /// </summary>
        public void CreateDefaultAcLocation(string strLocName, string strPnpID, ACCOMWrapperLib.ACM_WL_AP_DATA sApData, string sPassword)
        {
            // The adapter details come from the adapter info for strPnpID, the adapter type is
            // fixed to wireless, and TCP/IP configuration with DHCP is switched on.
            ACCOMWrapperLib.ACMLOCATION acLocation = new ACCOMWrapperLib.ACMLOCATION();
            ACMCWLANSETTINGS wSettings = new ACMCWLANSETTINGS();
            acLocation.m_szLocationName = strLocName;
            ACCOMWrapperLib.ACMADAPTERINFO adInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(strPnpID);
            wSettings.m_acmAdptSettings.m_szPnpId = adInfo.szPnpID;
            wSettings.m_acmAdptSettings.m_szAdptDescr = adInfo.szDescription;
            wSettings.m_acmAdptSettings.m_dwAdptSpeed = adInfo.dwSpeed;
            wSettings.m_acmAdptSettings.m_eAdptType = ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS;
            wSettings.m_acmAdptSettings.m_bCfgTcpipSettings = 1;
            wSettings.m_acmLANSettings.m_bDhcpEnabled = 1;
            wSettings.m_acmLANSettings.m_bDiscnntOnPrfSwitch = 1;
            BitArray barrAdvSettingsOpts = _cRegHlpr.GetDefaultAddSetOptions();
            // The default-option bits are applied only if at least 10 are present. A shorter set
            // leaves every optional setting at its default.
            if (barrAdvSettingsOpts.Length >= 10)
            {
                // Each bit index comes from the main window's ACADVSETTINGS values. A set bit
                // turns the matching option on and a clear bit leaves it at zero; the TCP/IP bit
                // can only confirm the 1 already set above.
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_SETSECURE))
                {
                    wSettings.m_acmAdptSettings.m_bSetSecuritySettings = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_FSHARING))
                {
                    wSettings.m_acmAdptSettings.m_bDisableFileSharing = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_FWALL))
                {
                    wSettings.m_acmAdptSettings.m_bEnableFirewall = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_ICS))
                {
                    wSettings.m_acmAdptSettings.m_bDisableInetCxnSharing = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_OPENAPP))
                {
                    wSettings.m_acmAdptSettings.m_bStartAppsAutomatically = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_SETDEFPRN))
                {
                    wSettings.m_acmAdptSettings.m_bSetDefPrinter = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_TCPIP))
                {
                    wSettings.m_acmAdptSettings.m_bCfgTcpipSettings = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_VPN))
                {
                    wSettings.m_acmAdptSettings.m_bEnableVpn = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_SET_HOMEPAGE))
                {
                    wSettings.m_acmAdptSettings.m_bSetHomePage = 1;
                }
                if (barrAdvSettingsOpts.Get((int)Window1.ACADVSETTINGS.IDS_AS_BROWSERPROXY))
                {
                    wSettings.m_acmAdptSettings.m_bSetBrowserPxySettings = 1;
                }
            }
            uint uiPolOptions = 0;
            uint uiPCPProhibitFlags = 0;
            uint uiCCPProhibitFlags = 0;
            m_objMainWindow.AcPrfMgr.ReadCCPSettings(out uiCCPProhibitFlags, out uiPCPProhibitFlags, out uiPolOptions);
            // The policy bit overrides the defaults read above, so the order matters. Moving this
            // block above the defaults would let the defaults switch security settings back on.
            bool bChangesProhibited = (0 < (uiPCPProhibitFlags & PCP_DISALLOW_SECURITY_SETTINGS)) ? true : false;
            if (bChangesProhibited)
            {
                wSettings.m_acmAdptSettings.m_bSetSecuritySettings = 0;
                wSettings.m_acmAdptSettings.m_bDisableFileSharing = 0;
                wSettings.m_acmAdptSettings.m_bEnableFirewall = 0;
                wSettings.m_acmAdptSettings.m_bDisableInetCxnSharing = 0;
            }
            // Internet settings are switched off for every profile built here, whatever the
            // default options say.
            wSettings.m_acmAdptSettings.m_bUseInetSettings = 0;
            // The mandatory BSSID list has a single element, so other APs that share the SSID are
            // not in it.
            ACM_MAC_ADDR[] mac = new ACM_MAC_ADDR[1];
            mac[0] = sApData.szBssid;
            wSettings.m_acmWLANSettings.m_vMandatoryBssid = mac;
            wSettings.m_acmWLANSettings.m_szSsid = sApData.szSsid;
            wSettings.m_acmWLANSettings.m_eNwType = sApData.eNwType;
            // Shared auth with encryption disabled is the starting point. The WEP and PSK branches
            // below overwrite these values for secured networks.
            wSettings.m_acmWLANSettings.m_eAuthMode = ACCOMWrapperLib.ACM_WL_AUTH_MODE.ACM_AM_SHARED;
            wSettings.m_acmWLANSettings.m_eEncryAlg = ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_DISABLED;
            // WEP path: open-system authentication, then the key length is normalized, an
            // automatic cipher is resolved from that length, and the key is copied into the
            // settings.
            if (sApData.eApPrivType == ACCOMWrapperLib.ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WEP)
            {
                wSettings.m_acmWLANSettings.m_eAuthAlg = ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_OPEN_SYSTEM_AUTHENTICATION;
                // WEP passphrase lengths of 5, 10, 13 and 26 are kept as entered. Any other length
                // is replaced by a fixed value of the next allowed length. For example, a
                // 7-character entry becomes a 10-character value, and a 20-character entry becomes
                // a 26-character value.
                if (sPassword.Length < 5)
                {
                    sPassword = "abc2e";
                }
                else if ((sPassword.Length > 5) && (sPassword.Length < 10))
                {
                    sPassword = "abc2ed12ab";
                }
                else if ((sPassword.Length > 10) && (sPassword.Length < 13))
                {
                    sPassword = "abc2ed12ababc";
                }
                else if ((sPassword.Length > 13) && (sPassword.Length != 26))
                {
                    sPassword = "abc2ed12abc2eabc2ed12abc2e";
                }
                // For an automatic cipher, the key length decides the cipher: 13 or 26 bytes gives
                // WEP128, 5 or 10 bytes gives WEP64.
                if (sApData.eApCipherType == ACCOMWrapperLib.ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_AUTO)
                {
                    string tempPassword = sPassword;
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    // ASCIIEncoding counts one byte for every character, so these byte counts
                    // equal the passphrase length.
                    if (26 == ascii.GetByteCount(tempPassword) || 13 == ascii.GetByteCount(tempPassword))
                    {
                        sApData.eApCipherType = ACCOMWrapperLib.ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_WEP128;
                    }
                    else if (5 == ascii.GetByteCount(tempPassword) || 10 == ascii.GetByteCount(tempPassword))
                    {
                        sApData.eApCipherType = ACCOMWrapperLib.ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_WEP64;
                    }
                }
                // A WEP128 cipher is stored as the WEP104 algorithm with the key's byte length,
                // and the key sits at the start of the buffer.
                if ((sApData.eApCipherType == ACCOMWrapperLib.ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_WEP128)
                    || sApData.eApCipherType == ACCOMWrapperLib.ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_AUTO)
                {
                    wSettings.m_acmWLANSettings.m_eEncryAlg = ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_WEP104;
                    string acmSPassword = sPassword;
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    wSettings.m_acmWLANSettings.m_dwEncryWepKeyLen = System.Convert.ToUInt32(ascii.GetByteCount(acmSPassword));
                    // The key goes into a fixed 256-byte buffer, and its real length is stored
                    // separately in m_dwEncryWepKeyLen.
                    wSettings.m_acmWLANSettings.m_szEncryWepKey = new Byte[256];
                    Byte[] temparray = new Byte[ascii.GetByteCount(acmSPassword)];
                    temparray = ascii.GetBytes(acmSPassword);
                    int ik = 0;
                    foreach (Byte b in temparray)
                    {
                        wSettings.m_acmWLANSettings.m_szEncryWepKey[ik] = temparray[ik];
                        ik++;
                    }

                    // Key index 1 is used for every WEP key created here, in both the 104-bit and
                    // 64-bit branches.
                    wSettings.m_acmWLANSettings.m_dwWepKeyIndex = 1;
                    // A 13-byte key is treated as ASCII text and a 26-byte key as hex. Any other
                    // length is stored with key type NONE.
                    if (ascii.GetByteCount(acmSPassword) == 13)
                    {
                        wSettings.m_acmWLANSettings.m_eWepKeyType = ACM_WL_KEY_TYPE.ACM_WKT_ASCII104;
                    }
                    else if (ascii.GetByteCount(acmSPassword) == 26)
                    {
                        wSettings.m_acmWLANSettings.m_eWepKeyType = ACM_WL_KEY_TYPE.ACM_WKT_HEX104;
                    }
                    else
                    {
                        wSettings.m_acmWLANSettings.m_eWepKeyType = ACM_WL_KEY_TYPE.ACM_WKT_NONE;
                    }
                }
                else if (sApData.eApCipherType == ACCOMWrapperLib.ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_WEP64)
                {
                    wSettings.m_acmWLANSettings.m_eEncryAlg = ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_WEP;
                    string acmSPassword = sPassword;
                    System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                    wSettings.m_acmWLANSettings.m_dwEncryWepKeyLen = System.Convert.ToUInt32(ascii.GetByteCount(acmSPassword));
                    wSettings.m_acmWLANSettings.m_szEncryWepKey = new Byte[256];
                    Byte[] temparray = new Byte[ascii.GetByteCount(acmSPassword)];
                    temparray = ascii.GetBytes(acmSPassword);
                    int ik = 0;
                    foreach (Byte b in temparray)
                    {
                        wSettings.m_acmWLANSettings.m_szEncryWepKey[ik] = temparray[ik];
                        ik++;
                    }

                    wSettings.m_acmWLANSettings.m_dwWepKeyIndex = 1;
                    // For WEP64, a 5-byte key is stored with the ASCII key type and a 10-byte key
                    // with the hex key type.
                    if (ascii.GetByteCount(acmSPassword) == 5)
                    {
                        wSettings.m_acmWLANSettings.m_eWepKeyType = ACM_WL_KEY_TYPE.ACM_WKT_ASCII104;
                    }
                    else if (ascii.GetByteCount(acmSPassword) == 10)
                    {
                        wSettings.m_acmWLANSettings.m_eWepKeyType = ACM_WL_KEY_TYPE.ACM_WKT_HEX104;
                    }
                    else
                    {
                        wSettings.m_acmWLANSettings.m_eWepKeyType = ACM_WL_KEY_TYPE.ACM_WKT_NONE;
                    }
                }
                else
                {
                    // Any other cipher leaves encryption disabled, even though the AP's privacy
                    // type is WEP.
                    wSettings.m_acmWLANSettings.m_eEncryAlg = ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_DISABLED;
                }
            }
            // PSK path: the auth mode follows the privacy type, authentication is open system, and
            // the cipher becomes TKIP or AES128, with any other value stored as NONE.
            if (sApData.eApPrivType == ACCOMWrapperLib.ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WPA_PSK
                || sApData.eApPrivType == ACCOMWrapperLib.ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WPA2_PSK)
            {
                if (sApData.eApPrivType == ACCOMWrapperLib.ACM_WL_AP_PRIVACY_TYPE.ACM_WAPLIAP_PRIVACY_WPA_PSK)
                {
                    wSettings.m_acmWLANSettings.m_eAuthMode = ACCOMWrapperLib.ACM_WL_AUTH_MODE.ACM_AM_WPA_PSK;
                }
                else
                {
                    wSettings.m_acmWLANSettings.m_eAuthMode = ACCOMWrapperLib.ACM_WL_AUTH_MODE.ACM_AM_WPA2_PSK;
                }
                wSettings.m_acmWLANSettings.m_eAuthAlg = ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_OPEN_SYSTEM_AUTHENTICATION;
                if (sApData.eApCipherType == ACCOMWrapperLib.ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_TKIP)
                {
                    wSettings.m_acmWLANSettings.m_eEncryAlg = ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_TKIP;
                }
                else if (sApData.eApCipherType == ACCOMWrapperLib.ACM_WL_AP_CIPHER_TYPE.ACM_WAPLIAP_CIPHER_TYPE_AES128)
                {
                    wSettings.m_acmWLANSettings.m_eEncryAlg = ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_AES128;
                }
                else
                {
                    wSettings.m_acmWLANSettings.m_eEncryAlg = ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_NONE;
                }
                // A PSK passphrase outside 8-64 characters is replaced by a fixed 8-character
                // value.
                if (sPassword.Length < 8 || sPassword.Length > 64)
                {
                    sPassword = "abc2ed12";
                }
                string acmSPassword = sPassword;
                System.Text.ASCIIEncoding ascii = new System.Text.ASCIIEncoding();
                // For example, a 12-character passphrase gives a key length of 12 and, below, the
                // ASCII64 key type.
                wSettings.m_acmWLANSettings.m_dwEncryPskKeyLen = System.Convert.ToUInt32(ascii.GetByteCount(acmSPassword));
                wSettings.m_acmWLANSettings.m_szEncryPskKey = new Byte[256];
                Byte[] temparray = new Byte[ascii.GetByteCount(acmSPassword)];
                temparray = ascii.GetBytes(acmSPassword);
                int ik = 0;
                foreach (Byte b in temparray)
                {
                    wSettings.m_acmWLANSettings.m_szEncryPskKey[ik] = temparray[ik];
                    ik++;
                }

                // A 64-byte key is taken as raw hex. A key of 8-63 bytes is an ASCII passphrase.
                if (ascii.GetByteCount(acmSPassword) == 64)
                {
                    wSettings.m_acmWLANSettings.m_ePskKeyType = ACM_WL_KEY_TYPE.ACM_WKT_HEX64;
                }
                else if (ascii.GetByteCount(acmSPassword) >= 8 && ascii.GetByteCount(acmSPassword) <= 63)
                {
                    wSettings.m_acmWLANSettings.m_ePskKeyType = ACM_WL_KEY_TYPE.ACM_WKT_ASCII64;
                }
                else
                {
                    wSettings.m_acmWLANSettings.m_ePskKeyType = ACM_WL_KEY_TYPE.ACM_WKT_NONE;
                }
            }
            // The profile carries exactly one adapter setting, which is the chosen adapter.
            ACCOMWrapperLib.ACMADPTSETTINGS[] tmpAdptSettings = new ACCOMWrapperLib.ACMADPTSETTINGS[1];
            tmpAdptSettings[0] = wSettings.m_acmAdptSettings;
            acLocation.m_vAdptSettings = tmpAdptSettings;
            acLocation.m_acLANSettings = wSettings.m_acmLANSettings;
            acLocation.m_acWlanSettings = wSettings.m_acmWLANSettings;
            // Every profile built here is selected for roaming and marked temporary. ConnectToAp's
            // editor path later changes the temporary flag.
            acLocation.m_bSelectedForRoaming = 1;
            acLocation.m_bIsTempProfile = 1;
            // AddLocation stores the profile, and the combo list is refreshed so the new profile
            // appears in the main window at once.
            m_objMainWindow.AcPrfMgr.AddLocation(ref acLocation, false);
            m_objMainWindow.RefreshComboProfileList();
        }

        /// <summary>
        /// Records at most ACGUI_MAX_WL_CARD (4) adapters, and only enabled ones (dwStatus 0).
        /// Disabled adapters do not take a slot. If the adapter list is null, the count stays 0.
        /// </summary>
        public AcAllWlanAdptsInfo GetAllWlanAdaptersInfo()
        {
            AcAllWlanAdptsInfo AllWLanAdptsInfo = new AcAllWlanAdptsInfo();
            Array ACLoc = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS);
            int nArrIndex = 0;

            if (ACLoc != null)
            {
                foreach (string strPnpId in ACLoc)
                {
                    // Once four adapters have been recorded, the remaining PnP IDs are not
                    // queried.
                    if (nArrIndex < ACGUI_MAX_WL_CARD)
                    {
                        ACCOMWrapperLib.ACMADAPTERINFO adptInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(strPnpId);
                        if (adptInfo.dwStatus == 0)
                        {
                            AllWLanAdptsInfo.arrayAllWLAdptInfo[nArrIndex] = adptInfo;
                            // arrayIsMiniPCICard holds the negation of IsAdptPCMCIA, so true means
                            // a built-in card. FindWlan picks the first true entry.
                            AllWLanAdptsInfo.arrayIsMiniPCICard[nArrIndex] = !(m_objMainWindow.AcPrfMgr.IsAdptPCMCIA(strPnpId));
                            nArrIndex = nArrIndex + 1;
                        }
                    }
                    else { break; }
                }
                AllWLanAdptsInfo.nNumOfWLAdapters = nArrIndex;
                // No current adapter is chosen here; the index is left at -1.
                AllWLanAdptsInfo.nCurWLAdptNdx = -1;
            }

            // The cached field is replaced even when the adapter list was null, so FindWlan then
            // sees no adapters.
            _allWLANadpasInfo = AllWLanAdptsInfo;
            return AllWLanAdptsInfo;
        }

        /// <summary>
        /// Switches between the map and the detail list by the button caption, which names the view
        /// the next click will show. SetDefaultWlanView runs first, so group popups collapse and
        /// the Find caption matches the map.
        /// </summary>
        private void BtnDetails_Click(object sender, RoutedEventArgs e)
        {
            SetDefaultWlanView();
            if (BtnDetails.Content.Equals(Access_Connections.Resource.AccessConnectionsResource.DETAILS))
            {
                RectDetails.Visibility = System.Windows.Visibility.Visible;
                // When a row was selected, clearing it raises LVwlanDetails_SelectionChanged,
                // which stores -1 as the last index.
                LVwlanDetails.SelectedIndex = -1;
                LVwlanDetails.Visibility = System.Windows.Visibility.Visible;
                BtnDetails.Content = Access_Connections.Resource.AccessConnectionsResource.GRAPHICAL;
            }
            else if (BtnDetails.Content.Equals(Access_Connections.Resource.AccessConnectionsResource.GRAPHICAL))
            {
                RectDetails.Visibility = System.Windows.Visibility.Hidden;
                LVwlanDetails.Visibility = System.Windows.Visibility.Hidden;
                BtnDetails.Content = Access_Connections.Resource.AccessConnectionsResource.DETAILS;
            }
        }

        /// <summary>
        /// Clears the map, refreshes the connection status, hides the Cancel button and puts the
        /// Find button back to its first caption.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            GridWlanGraphical.Children.Clear();
            UpDateConnectionStatus();
            BtnCancel.Visibility = System.Windows.Visibility.Hidden;
            BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND;
        }

        /// <summary>
        /// Re-reads which wireless profile is connected and redraws either the connected marker or
        /// the default look. It ends with the same status-field visibility rule that FindWlan uses.
        /// </summary>
        public void UpDateConnectionStatus()
        {
            Storyboard WlanApFadeOutRevert = new Storyboard();
            WlanApFadeOutRevert = (Storyboard)this.Resources["WlanApFadeOutRevert"];
            WlanApFadeOutRevert.Begin(this);
            // UpdateConnectionDetails sets m_bIsAnyProfileConnected through
            // IsWlanProfileConnected, so the branch below sees the fresh value. The order of these
            // two steps matters.
            UpdateConnectionDetails();

            if (m_bIsAnyProfileConnected)
            {
                StartWlanAnimation(true);
            }
            else
            {
                SetDefaultStyles();
                if (m_TimerConnectionStatus.IsEnabled)
                {
                    m_TimerConnectionStatus.IsEnabled = false;
                }
            }
            AccessText Text = (AccessText)m_objMainWindow.BtnAdvanced.Content;
            string headerText = Text.Text;
            ShowDetailStatus((m_objMainWindow.RBtnWLAN.IsChecked == true) && (headerText.Equals(Access_Connections.Resource.AccessConnectionsResource.BASIC)));
        }

        /// <summary>
        /// Same search as IsWlanProfileConnected, but for monitor-mode profiles and without storing
        /// a name. It returns true on the first connected one whose active adapter is wireless.
        /// </summary>
        public bool  IsMonitorModeProfileConnected()
        {
            Array ACLoc = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            if (ACLoc != null)
            {
                foreach (string strLocationName in ACLoc)
                {
                    ACCOMWrapperLib.ACMLOCATION ACMLOC = m_objMainWindow.AcPrfMgr.GetLocation(strLocationName);
                    if (1 == ACMLOC.m_bIsMonitorModeProfile)
                    {
                        bool bConnected = m_objMainWindow.AcPrfMgr.GetProfileStatus(strLocationName, false);
                        if (bConnected)
                        {
                            ACCOMWrapperLib.ACMADPTSETTINGS[] arrAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])ACMLOC.m_vAdptSettings;
                            // A profile with an empty adapter list is skipped. With several
                            // adapters and no PnP ID match, the search moves on to the next
                            // profile.
                            if (0 < arrAdptSettings.Length)
                            {
                                if (1 < arrAdptSettings.Length)
                                {
                                    for (int i = 0; i < arrAdptSettings.Length; ++i)
                                    {
                                        if (arrAdptSettings[i].m_szPnpId.Equals(ACMLOC.m_szActiveAdptPnpId))
                                        {
                                            switch (arrAdptSettings[i].m_eAdptType)
                                            {
                                                case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS:
                                                    return true;
                                                default:
                                                    break;
                                            }

                                        }
                                    }
                                }
                                else
                                {
                                    switch (arrAdptSettings[0].m_eAdptType)
                                    {
                                        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS:
                                            return true;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// Finds the first visible, connected, non-monitor-mode profile whose active adapter is
        /// wireless. The name is cleared first, so that after a false result it is empty.
        /// </summary>
        public bool IsWlanProfileConnected()
        {
            m_bIsAnyProfileConnected = false;
            m_strConnectedProfileName = "";
            Array ACLoc = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            if (ACLoc != null)
            {
                foreach (string strLocationName in ACLoc)
                {
                    ACCOMWrapperLib.ACMLOCATION ACMLOC = m_objMainWindow.AcPrfMgr.GetLocation(strLocationName);
                    // Monitor-mode profiles are skipped here and handled by
                    // IsMonitorModeProfileConnected.
                    if (false == (1 == ACMLOC.m_bIsMonitorModeProfile))
                    {
                        bool bConnected = m_objMainWindow.AcPrfMgr.GetProfileStatus(strLocationName, false);
                        if (bConnected)
                        {
                            ACCOMWrapperLib.ACMADPTSETTINGS[] arrAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])ACMLOC.m_vAdptSettings;
                            if (0 < arrAdptSettings.Length)
                            {
                                // With several adapters, only the one matching the active PnP ID
                                // is checked. With a single adapter, that adapter is used
                                // directly.
                                if (1 < arrAdptSettings.Length)
                                {
                                    for (int i = 0; i < arrAdptSettings.Length; ++i)
                                    {
                                        if (arrAdptSettings[i].m_szPnpId.Equals(ACMLOC.m_szActiveAdptPnpId))
                                        {
                                            switch (arrAdptSettings[i].m_eAdptType)
                                            {
                                                case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS:
                                                    m_bIsAnyProfileConnected = true;
                                                    m_strConnectedProfileName = strLocationName;
                                                    return true;
                                                default:
                                                    break;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    switch (arrAdptSettings[0].m_eAdptType)
                                    {
                                        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS:
                                            m_bIsAnyProfileConnected = true;
                                            m_strConnectedProfileName = strLocationName;
                                            return true;
                                        default:
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Every status field is reset first, so values from an earlier connection never show
        /// through when nothing is connected.
        /// </summary>
        public void UpdateConnectionDetails()
        {
            m_sAdptType = 0;
            m_sCurrentAdptSettings = new ACCOMWrapperLib.ACMADPTSETTINGS();
            m_bFirewallEnabled = false;
            m_bSystemSecurityEnabled = false;
            m_bWiredOrWLANSecurityEnabled = false;
            m_szPhBkEntryName = "";
            m_bIsManualDialer = false;
            m_bIsShowWANConnStatus = false;
            m_sWanStatus = new ACCOMWrapperLib.ACMWANSTATUS();
            sAcmcWlanSettings = new ACCOMWrapperLib.ACMCWLANSETTINGS();
            m_bIsKnownWLCardUsed = false;
            m_bIsWLAdhoc = false;
            if (IsWlanProfileConnected())
            {
                m_statusAcmLocation = m_objMainWindow.AcPrfMgr.GetLocation(m_strConnectedProfileName);
                ACMADPTSETTINGS[] allAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[]) m_statusAcmLocation.m_vAdptSettings;       
                // A null adapter list skips the selection, and the adapter type and flags below
                // are then read from the empty settings left by the reset.
                if (null != allAdptSettings)
                {
                    // The active adapter is matched by PnP ID. Without an active ID, the first
                    // adapter is used. A profile with an empty adapter list returns early with the
                    // defaults set above.
                    if ("" != m_statusAcmLocation.m_szActiveAdptPnpId)
                    {
                        // With several adapters and no PnP ID match, the empty settings from the
                        // reset stay in place.
                        if (1 < allAdptSettings.Length)
                        {
                            for (int i = 0; i < allAdptSettings.Length; ++i)
                            {
                                if (0 == (allAdptSettings[i].m_szPnpId.CompareTo(m_statusAcmLocation.m_szActiveAdptPnpId)))
                                {
                                    m_sCurrentAdptSettings = allAdptSettings[i];
                                    break;
                                }
                            }
                        }
                        else
                        {
                            m_sCurrentAdptSettings = allAdptSettings[0];
                        }
                    }
                    else if (0 < allAdptSettings.Length)
                    {
                        m_sCurrentAdptSettings = allAdptSettings[0];
                    }
                    else
                    {
                        return;
                    }
                }
                m_sAdptType = m_sCurrentAdptSettings.m_eAdptType;
                // The firewall and security flags count only when the profile applies security
                // settings. System security needs both file sharing and connection sharing to be
                // disabled.
                if (1 == m_sCurrentAdptSettings.m_bSetSecuritySettings)
                {
                    m_bFirewallEnabled = System.Convert.ToBoolean(m_sCurrentAdptSettings.m_bEnableFirewall);
                    // For example, firewall 1, file sharing disabled 1 and connection sharing
                    // disabled 0 give firewall on and system security off.
                    m_bSystemSecurityEnabled = System.Convert.ToBoolean(System.Convert.ToBoolean(m_sCurrentAdptSettings.m_bDisableFileSharing) &&
                        System.Convert.ToBoolean(m_sCurrentAdptSettings.m_bDisableInetCxnSharing));
                }


                switch (m_sAdptType)
                {

                    case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS:
                        m_bIsKnownWLCardUsed = true;
                        // Only a wireless active adapter copies the profile's WLAN settings.
                        // SetSummaryListView and GetSecurityString read them later.
                        sAcmcWlanSettings.m_acmWLANSettings = m_statusAcmLocation.m_acWlanSettings;
                        m_bIsWLAdhoc = (sAcmcWlanSettings.m_acmWLANSettings.m_eNwType == ACCOMWrapperLib.ACM_WL_NW_TYPE.ACM_WNT_ADHOC);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Builds the multi-line summary for the connected marker's tooltip: the type with its
        /// speed, the IP address, then the security line. It also leaves m_strType and
        /// m_strSecurityType set for the status fields, and relies on UpdateConnectionDetails
        /// having run first.
        /// </summary>
        public string SetSummaryListView()
        {
            string strStatus = "";
            m_strType = "";

	        switch (m_sAdptType)
	        {
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_ETHERNET:
		        m_strType = Access_Connections.Resource.AccessConnectionsResource.WIRED_LAN;
		        break;
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_DIALUP:
		        m_strType = Access_Connections.Resource.AccessConnectionsResource.DIAL_UP;
		        break;
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_ATM:		
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_CABLE:
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_DSL:
		        m_strType = Access_Connections.Resource.AccessConnectionsResource.WIRED_BROADBAND;
		        break;					
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WWAN:
		        m_strType = Access_Connections.Resource.AccessConnectionsResource.WIRELESS_WAN;
		        break;
	        // WIMAXSDK adapters are labelled as wireless LAN. Only ACM_AT_WIMAX gets the WiMAX
	        // label.
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS:		
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIMAXSDK:
		        m_strType = Access_Connections.Resource.AccessConnectionsResource.WIRELESS_LAN;
		        break;					
	        case ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIMAX:
		        m_strType = Access_Connections.Resource.AccessConnectionsResource.WIMAX;
		        break;					
	        default:
		        m_strType = Access_Connections.Resource.AccessConnectionsResource.UNKNOWN;
		        break;				
	        }
            string strRadioInfo;
            double dblRadioSpeed;
            ACCOMWrapperLib.ACM_WL_CONNECTION_STATUS wlConnectionStatus;
            if (m_bIsKnownWLCardUsed)
	        {
    			wlConnectionStatus = m_objMainWindow.AcPrfMgr.GetWlConnectionStatus(m_sCurrentAdptSettings.m_szPnpId,false);

		        strRadioInfo = "";
		        if (wlConnectionStatus.eNwMode == ACCOMWrapperLib.ACM_WL_NW_MODE.ACM_WNM_11a)
		        {
			        strRadioInfo = "802.11a";//Not Localized
		        }
		        else if (wlConnectionStatus.eNwMode == ACCOMWrapperLib.ACM_WL_NW_MODE.ACM_WNM_11b)
		        {
			        strRadioInfo = "802.11b";//Not Localized
		        }
		        else if (wlConnectionStatus.eNwMode == ACCOMWrapperLib.ACM_WL_NW_MODE.ACM_WNM_11g)
		        {
			        strRadioInfo = "802.11g";//Not Localized
		        }
		        else if (wlConnectionStatus.eNwMode == ACCOMWrapperLib.ACM_WL_NW_MODE.ACM_WNM_A_COMPATIBLE)
		        {
			        strRadioInfo = "Auto";//Not Localized
		        }
		        else if (wlConnectionStatus.eNwMode == ACCOMWrapperLib.ACM_WL_NW_MODE.ACM_WNM_11n)
		        {
			        strRadioInfo = "802.11n";//Not Localized
		        }
		        else if (wlConnectionStatus.eNwMode == ACCOMWrapperLib.ACM_WL_NW_MODE.ACM_WNM_UNKNOWN)
		        {
			        strRadioInfo = "";
		        }
		        // The separator is added only when a mode name was found, so an unknown mode puts
		        // the speed straight after the type.
		        if(!strRadioInfo.Equals(""))
		        {
			        strRadioInfo += " - ";
		        }
		        dblRadioSpeed = 0;
		        // The data rate is in units of 100 bps. Below 10000 it is divided by 10 and shown
		        // as Kbps; otherwise it is divided by 10000 and shown as Mbps. For example, 540000
		        // gives 54 Mbps.
		        if(wlConnectionStatus.dwDataRate < 10000)
		        {
			        dblRadioSpeed = wlConnectionStatus.dwDataRate/10.0;
			        m_strType = m_strType + " - " + strRadioInfo + dblRadioSpeed + Access_Connections.Resource.AccessConnectionsResource.KBPS;
		        }
		        else {					
			        dblRadioSpeed = wlConnectionStatus.dwDataRate/10000.0;
			        m_strType = m_strType + " - "+strRadioInfo + dblRadioSpeed + Access_Connections.Resource.AccessConnectionsResource.MBPS;
		        }
	        }
	        else if(0 < m_sCurrentAdptSettings.m_dwAdptSpeed)
	        {
		        dblRadioSpeed = 0;
		        // The adapter's stored speed uses the same units and Kbps/Mbps split, for example
		        // 1000000 gives 100 Mbps. A speed of 0 adds no speed to the type.
		        if(m_sCurrentAdptSettings.m_dwAdptSpeed < 10000)
		        {
			        dblRadioSpeed = m_sCurrentAdptSettings.m_dwAdptSpeed/10.0;
                    m_strType = m_strType + " - " + dblRadioSpeed + Access_Connections.Resource.AccessConnectionsResource.KBPS;
		        }
		        else {					
			        dblRadioSpeed = m_sCurrentAdptSettings.m_dwAdptSpeed/10000.0;                    
                    m_strType = m_strType + " - " + dblRadioSpeed + Access_Connections.Resource.AccessConnectionsResource.MBPS;
		        }
	        }
            strStatus = m_strType;		

	        string strIP = "";            

	        ACCOMWrapperLib.ACMCLANSETTINGS acmSettings = m_objMainWindow.AcPrfMgr.GetAdaptersIpAddress(
                m_sCurrentAdptSettings.m_szPnpId,false);
            // Only the first IP address is shown. An empty list shows "not assigned".
            Array vIpAddr = (Array)acmSettings.m_acmLANSettings.m_vStaticIp;
            // A null address list leaves the IP text empty and skips the VPN check that follows.
            if (null != vIpAddr)
	        {
                if (0 < vIpAddr.Length)
		        {
                    foreach (String ip in vIpAddr)
                    {
                        strIP = ip;
                        break;
                    }
		        }
		        else {
			        strIP = Access_Connections.Resource.AccessConnectionsResource.IP_NOT_ASSIGNED; 
		        }
				
		        bool bConnected = m_objMainWindow.AcPrfMgr.GetProfileStatus(m_strConnectedProfileName,true);
		        // When a connected VPN uses no custom dialer, the VPN connection's address
		        // replaces the adapter's address.
		        if(System.Convert.ToBoolean(m_sCurrentAdptSettings.m_bEnableVpn) && System.Convert.ToBoolean(bConnected))
		        {
			        ACMVPNSETTINGS	vpnSettings = m_sCurrentAdptSettings.m_VpnSettings;
			        // A custom dialer, meaning a non-empty dialer name, keeps the adapter's own
			        // address.
			        if(0 == vpnSettings.m_szCustomDialer.Length)
			        {
				        // The VPN address is looked up by the phone-book entry name, with the
				        // second argument set to true instead of the false used for adapters.
				        acmSettings =
                            m_objMainWindow.AcPrfMgr.GetAdaptersIpAddress(vpnSettings.m_szPhBkEntryName,true);
                        vIpAddr = (Array)acmSettings.m_acmLANSettings.m_vStaticIp;

						if(null != vIpAddr && 0 < vIpAddr.Length)
						{
                            foreach (String ip in vIpAddr)
                            {
                                strIP = ip;
                                break;
                            }
						}
						else {
							strIP = Access_Connections.Resource.AccessConnectionsResource.IP_NOT_ASSIGNED; 
						}
			        }
		        }
	        }

	        // The IP line is always added, even when empty, so the security line is always the
	        // third line.
	        strStatus = strStatus +"\n"+ strIP; 
	        m_strSecurityType = "";
	        if (m_bIsKnownWLCardUsed)
		    {
                // Open system auth with open mode and encryption NONE is treated as configured by
                // Windows. Encryption DISABLED is shown as an open network.
                if (sAcmcWlanSettings.m_acmWLANSettings.m_eAuthAlg == ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_OPEN_SYSTEM_AUTHENTICATION
                    && sAcmcWlanSettings.m_acmWLANSettings.m_eAuthMode == ACCOMWrapperLib.ACM_WL_AUTH_MODE.ACM_AM_OPEN
                    && sAcmcWlanSettings.m_acmWLANSettings.m_eEncryAlg == ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_NONE)
                {
                    m_strSecurityType = Access_Connections.Resource.AccessConnectionsResource.CONFIGURED_BY_WINDOWS;
                }
                else if (sAcmcWlanSettings.m_acmWLANSettings.m_eEncryAlg == ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_DISABLED)
                {
                    m_strSecurityType = Access_Connections.Resource.AccessConnectionsResource.OPEN_NETWORK;
                }
                else
                {
                    m_strSecurityType = GetSecurityString();
                }
	            strStatus =strStatus +"\n"+ m_strSecurityType; 
		    }
		    else if(m_bIsShowWANConnStatus)
		    {
			    strStatus = strStatus +"\n"+ m_strSecurityType;
		    }
            else if (ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_ETHERNET == m_sAdptType && m_bWiredOrWLANSecurityEnabled)
            {
                m_strSecurityType = Access_Connections.Resource.AccessConnectionsResource.AUTH_8021X;
                strStatus = strStatus +"\n"+ m_strSecurityType; 
            }


            return strStatus;
        }

        /// <summary>
        /// Builds a label such as "WPA2-PSK / AES" or "802.1x / WPA / PEAP / TKIP". PSK modes and
        /// LEAP or EAP-FAST return early. Any unlisted cipher is labelled WEP.
        /// </summary>
        public string GetSecurityString() 
        {
            string strSecType = "";
	        string encType="";
	        string authType="";
            ACCOMWrapperLib.ACM_WL_ENCRY_ALG eEncryAlg = sAcmcWlanSettings.m_acmWLANSettings.m_eEncryAlg;
	        switch(eEncryAlg)
	        {			
	        case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_TKIP:
		        encType = encType + "TKIP"; //Not Localized
		        break;					
	        case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_AES128:
                encType = encType + "AES"; //Not Localized
		        break;					
	        case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_CKIP:
	        case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_CKIP128:
		        encType = encType + "CKIP"; //Not Localized
		        break;					
	        case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_WEP:
                default:
		        encType = encType + "WEP";//Not Localized
		        break;				
	        }
	        bool bEAPBit = false;	
            // PSK modes return "WPA-PSK / cipher" or "WPA2-PSK / cipher" straight away. WPA and
            // WPA2 set the auth name and bEAPBit, and other modes fall through with an empty auth
            // name.
            switch (sAcmcWlanSettings.m_acmWLANSettings.m_eAuthMode)
	        {			
	        case ACCOMWrapperLib.ACM_WL_AUTH_MODE.ACM_AM_WPA_PSK:
		        strSecType = "WPA-PSK / " + encType; //Not Localized
		        return strSecType;
	        case ACCOMWrapperLib.ACM_WL_AUTH_MODE.ACM_AM_WPA2_PSK:
                strSecType = "WPA2-PSK / " + encType; //Not Localized
		        return strSecType;
	        case ACCOMWrapperLib.ACM_WL_AUTH_MODE.ACM_AM_WPA:
		        authType = "WPA"; //Not Localized
		        bEAPBit = true;
		        break;					
	        case ACCOMWrapperLib.ACM_WL_AUTH_MODE.ACM_AM_WPA2:
                authType = "WPA2"; //Not Localized
		        bEAPBit = true;
		        break;	
            }
            // LEAP and EAP-FAST return here with the cipher name, before the open-system check.
            ACCOMWrapperLib.ACM_WL_AUTH_ALG eAuthAlg = sAcmcWlanSettings.m_acmWLANSettings.m_eAuthAlg;
	        switch(eAuthAlg)
	        {
	        case ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_LEAP:
		        strSecType = "802.1x / LEAP / " + encType; //Not Localized
		        return strSecType;
	        case ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_EAP_FAST:
                strSecType = "802.1x / EAP-FAST / " + encType; //Not Localized
		        return strSecType;
	        }
	        // Open-system authentication returns a localized cipher name on its own. A cipher
	        // outside the five listed, such as TKIP, leaves the result empty.
	        if (sAcmcWlanSettings.m_acmWLANSettings.m_eAuthAlg == ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_OPEN_SYSTEM_AUTHENTICATION)
            {
                switch (sAcmcWlanSettings.m_acmWLANSettings.m_eEncryAlg)
                { 
                    case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_DISABLED:
		                strSecType = Access_Connections.Resource.AccessConnectionsResource.NONE;
		                break;					
	                case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_WEP:
                        strSecType = Access_Connections.Resource.AccessConnectionsResource.WEP_40;
		                break;					
	                case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_WEP104:
                        strSecType = Access_Connections.Resource.AccessConnectionsResource.WEP_104;
		                break;					
	                case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_CKIP:
                        strSecType = Access_Connections.Resource.AccessConnectionsResource.CKIP_40;
		                break;					
	                case ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_CKIP128:
                        strSecType = Access_Connections.Resource.AccessConnectionsResource.CKIP_104;
		                break;				            
                }
	        }
	        else 
	        {
		        // Plain EAP is named only when no WPA or WPA2 mode has already set the auth name.
		        if(!bEAPBit)
		        {
			        authType = "EAP"; //Not Localized
		        }		        
                // For example, WPA2 with PEAP and AES gives "802.1x / WPA2 / PEAP / AES". Plain
                // EAP with TLS and WEP gives "802.1x / EAP / WEP / EAP".
                switch(sAcmcWlanSettings.m_acmWLANSettings.m_eAuthAlg)
                {   
	                case ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_PEAP:
		                strSecType = "802.1x / "+ authType + " / PEAP / " + encType; //Not Localized
		                break;
	                case ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_EAP_TLS:
	                case ACCOMWrapperLib.ACM_WL_AUTH_ALG.ACM_WAA_EAP_TTLS:
	                default:
		                strSecType = "802.1x / " + authType + " / " + encType +" / EAP"; //Not Localized
		                break;					
                }
	        }
            return strSecType;
        }

        /// <summary>
        /// Reselects the connected marker style when the VPN state changes, keeping the secured or
        /// open choice that StartWlanAnimation stored in m_bSecured. It does nothing while
        /// disconnected.
        /// </summary>
        public void UpdateVpnStyle()
        {
            if (m_bIsAnyProfileConnected)
            {
                if (m_bSecured)
                {
                    if (AcPInvoke.CanShowVpnLabel(m_strConnectedProfileName))
                    {
                        BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected_Sec_VPN");
                    }
                    else
                    {
                        BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected_Sec");
                    }
                }
                else
                {
                    if (AcPInvoke.CanShowVpnLabel(m_strConnectedProfileName))
                    {
                        BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected_VPN");
                    }
                    else
                    {
                        BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected");
                    }
                }
            }
        }
        /// <summary>
        /// Shows the connected state. It clears scan results, places the marker by the live signal
        /// reading, builds the tooltip and context menu, fills the status fields, and starts or
        /// stops the marker animation; called with false, it only stops the animation.
        /// </summary>
        public void StartWlanAnimation(bool bStart)
        {
            if (bStart)
            {
                GridWlanGraphical.Children.Clear();
                GridShowMergedAps.Children.Clear();
                BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND;
                GridWlanAnimation.Visibility = System.Windows.Visibility.Visible;
                if (m_bFirewallEnabled)
                {
                    ImageTPfirewall.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    ImageTPfirewall.Visibility = System.Windows.Visibility.Hidden;
                }
                ACM_WL_CONNECTION_STATUS wlConnectionStatus = m_objMainWindow.AcPrfMgr.GetWlConnectionStatus(m_sCurrentAdptSettings.m_szPnpId, false);
	            
                // The marker is shown as secured whenever encryption is anything other than
                // DISABLED, including NONE.
                bool bConnectedWireless = (sAcmcWlanSettings.m_acmWLANSettings.m_eEncryAlg == ACCOMWrapperLib.ACM_WL_ENCRY_ALG.ACM_WEA_DISABLED)?(false):(true);
	            UInt32 signalStrength = wlConnectionStatus.dwSignalStrength;
	            PlaceGridWlanAnimation(signalStrength);

                ToolTip ttCAProfileName = new ToolTip();
                string strProfileName = "";
		        // When the profile name equals the SSID, only one name line is shown. For example,
		        // profile "Office" on SSID "corp" gives the lines Office, corp and 67%.
		        if (m_strConnectedProfileName.Equals(wlConnectionStatus.szSsid))
		        {
			        strProfileName = wlConnectionStatus.szSsid + "\n" + wlConnectionStatus.dwSignalStrength.ToString() + "%\n";
		        }
		        else {
			        strProfileName = m_strConnectedProfileName + "\n" + wlConnectionStatus.szSsid + "\n" + wlConnectionStatus.dwSignalStrength.ToString() + "%\n";
		        }
		        // SetSummaryListView must run before the status fields below are filled, because
		        // it sets m_strType and m_strSecurityType.
		        ttCAProfileName.Content = strProfileName + SetSummaryListView();
                GridWlanAnimation.ToolTip = ttCAProfileName;
                ACCOMWrapperLib.ACMCLANSETTINGS acmSettings = m_objMainWindow.AcPrfMgr.GetAdaptersIpAddress(m_sCurrentAdptSettings.m_szPnpId, false);
                Array vIpAddr = (Array)acmSettings.m_acmLANSettings.m_vStaticIp;
                // The default text is the not-assigned label. A non-null list with no entries also
                // keeps it.
                string strIP = Access_Connections.Resource.AccessConnectionsResource.IP_NOT_ASSIGNED;
                if (null != vIpAddr)
                {
                    foreach (String ip in vIpAddr)
                    {
                        strIP = ip;
                        break;
                    }
                }
		        dynSignalStrength.Content = wlConnectionStatus.dwSignalStrength.ToString() + "%";
		        dynStatus.Content = Access_Connections.Resource.AccessConnectionsResource.OPERATIONAL;
		        dynType.Content = m_strType;
		        dynIPAddress.Content = strIP;
		        dynSecurity.Content = m_strSecurityType;
                
                if (bConnectedWireless)
		        {
                    m_bSecured = true;
                    if (AcPInvoke.CanShowVpnLabel(m_strConnectedProfileName))
                    {
                        BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected_Sec_VPN");
                    }
                    else
                    {
                        BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected_Sec");
                    }
		        }
		        else
		        {
                    m_bSecured = false;                    
                    if (AcPInvoke.CanShowVpnLabel(m_strConnectedProfileName))
                    {
                        BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected_VPN");
                    }
                    else
                    {
                        BtnWlanAnimation.Style = (Style)this.TryFindResource("AccessPoint_Connected");
                    }
		        }
                GridWlanAnimation.MouseLeftButtonDown +=new System.Windows.Input.MouseButtonEventHandler(GridWlanAnimation_MouseLeftButtonDown);
                BtnWlanAnimation.Click += new RoutedEventHandler(BtnWlanAnimation_Click);
                BtnWlanAnimation.MouseEnter += new System.Windows.Input.MouseEventHandler(BtnWlanAnimation_MouseEnter);
 
                // The menu is rebuilt each time and assigned to the button only when the edit item
                // is added below. The menu then has exactly two items, Disconnect and Edit, which
                // the click handlers check for.
                BtnWlanAnimation.ContextMenu = null;
                MenuItem menuItemDisconnect = new MenuItem();
                menuItemDisconnect.Header = Access_Connections.Resource.AccessConnectionsResource.Disconnect;
                menuItemDisconnect.Click += new RoutedEventHandler(mDisconnect_Click);
                {
                    ContextMenu munInstance = new ContextMenu();
                    munInstance.Items.Add(menuItemDisconnect);
                    // The edit item is added only when the user may apply profiles and a wireless
                    // profile is connected. Without it, the context menu stays null.
                    if (CanLimitedUserApplyProfile() && "" != m_objMainWindow.GetConnectedProfileByAdapter(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS))
                    {
                        AddEditPopMenuForConnectedAdapter(munInstance, this.menuItemEditAP_Click);
                        BtnWlanAnimation.ContextMenu = munInstance;
                    }

                    if (true == m_objMainWindow.m_bAnimationsEnabled)
                    {
                        m_WlanAmimation.Begin(this, true);
                    }
                    else
                    {
                        // Need to stop it functionally - StoryBoard Property IsPaused is not working
                        m_WlanAmimation.Stop(this);
                    }
                    // On the alternate machine type, the "on" laptop image is shown while
                    // connected.
                    if (true == m_objMainWindow.m_bIsNECmachine)
                    {
                        ImageThinkpad.Visibility = System.Windows.Visibility.Hidden;
                        ImageThinkpadOFF.Visibility = System.Windows.Visibility.Hidden;
                        ImageThinkpadON.Visibility = System.Windows.Visibility.Visible;
                    }
                }
            }
            else
            {
                m_WlanAmimation.Stop(this);
            }
        }

        /// <summary>
        /// Forwards a left click on the laptop image to the main window, tagged with the wireless
        /// adapter type.
        /// </summary>
        private void WirelessLan_LeftClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            m_objMainWindow.Think_FireWall_LeftDown(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS);
        }

        /// <summary>
        /// Opens the connected marker's context menu on a left click, if a profile is connected and
        /// the user may apply profiles. Index 1 is the Edit item.
        /// </summary>
        private void GridWlanAnimation_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
			if (m_bIsAnyProfileConnected && CanLimitedUserApplyProfile())
			{
                if (BtnWlanAnimation.ContextMenu != null)
                {
                    if (BtnWlanAnimation.ContextMenu.Items != null)
                    {
                        // Two menu items means the edit item exists at index 1. Whether it is
                        // enabled is re-checked on every click against the current profile.
                        if (2 == BtnWlanAnimation.ContextMenu.Items.Count)
                        {
                            ACMLOCATION statusAcmLocation = m_objMainWindow.AcPrfMgr.GetLocation(m_strConnectedProfileName);
                            EditLocationSettings objEditLocSettings = new EditLocationSettings(m_objMainWindow);
                            ((MenuItem)(BtnWlanAnimation.ContextMenu.Items[1])).IsEnabled = objEditLocSettings.IsProfileModifyable(statusAcmLocation);
                        }
                    }
                    BtnWlanAnimation.ContextMenu.IsOpen = true;
                }
            }
        }
        /// <summary>
        /// Refreshes the marker position, tooltip and signal label from the live connection status
        /// of the current adapter.
        /// </summary>
        private void TimerProfileStatus_Elapsed(object sender, EventArgs e)
        {
            ACCOMWrapperLib.ACM_WL_CONNECTION_STATUS wlConnectionStatus = m_objMainWindow.AcPrfMgr.GetWlConnectionStatus(m_sCurrentAdptSettings.m_szPnpId, false);

            // The marker and tooltip are refreshed only when the reading has actually changed.
            if (m_nCurrSignalStrength != wlConnectionStatus.dwSignalStrength)
            {
                m_nCurrSignalStrength = wlConnectionStatus.dwSignalStrength;
                PlaceGridWlanAnimation(m_nCurrSignalStrength);

                string strProfileName = "";
                ToolTip ttCAProfileName = new ToolTip();
		        if (  m_strConnectedProfileName.Equals(wlConnectionStatus.szSsid)) 
		        {
			        strProfileName = wlConnectionStatus.szSsid + "\n"+ m_nCurrSignalStrength.ToString() + "%\n";
		        }
		        else {
			        strProfileName = m_strConnectedProfileName + "\n" + wlConnectionStatus.szSsid + "\n"+m_nCurrSignalStrength.ToString() + "%\n";
		        }
		        ttCAProfileName.Content = strProfileName + SetSummaryListView();
                GridWlanAnimation.ToolTip = ttCAProfileName;
                dynSignalStrength.Content = m_nCurrSignalStrength.ToString() + "%";
            }
        }

        /// <summary>
        /// Moves the connected-AP marker onto the ring for its band, using the same bands as the
        /// scan map: 80-100 nearest the laptop, then 60-79, 40-59 and 20-39. Any other value,
        /// including 0, puts the marker at the default position, which matches the margin declared
        /// in the XAML.
        /// </summary>
        public void PlaceGridWlanAnimation(UInt32 nSignalStrength)
        {
            if ((nSignalStrength >= 80) && (nSignalStrength <= 100))
            {
                // Each weaker band moves the marker further right: left margins of 261, 341, 421
                // and 499 pixels.
                GridWlanAnimation.Margin = new Thickness(261, 0, 273, 107);
            }
            else if ((nSignalStrength >= 60) && (nSignalStrength <= 79))
            {
                GridWlanAnimation.Margin = new Thickness(341, 0, 189, 107);
            }
            else if ((nSignalStrength >= 40) && (nSignalStrength <= 59))
            {
                GridWlanAnimation.Margin = new Thickness(421, 0, 109, 107);
            }
            else if ((nSignalStrength >= 20) && (nSignalStrength <= 39))
            {
                GridWlanAnimation.Margin = new Thickness(499, 0, 31, 107);
            }
            else
            {
                GridWlanAnimation.Margin = new Thickness(255, 4, 275, 260);
            }
        }

        /// <summary>
        /// Same checks and menu opening as GridWlanAnimation_MouseLeftButtonDown, for a click on
        /// the marker button itself.
        /// </summary>
        private void BtnWlanAnimation_Click(object sender, RoutedEventArgs e)
        {
			if (m_bIsAnyProfileConnected && CanLimitedUserApplyProfile())
			{
                if ( BtnWlanAnimation.ContextMenu != null )
                {
                    if ( BtnWlanAnimation.ContextMenu.Items != null )
                    {
                        if (2 == BtnWlanAnimation.ContextMenu.Items.Count)
                        {
                            ACMLOCATION statusAcmLocation = m_objMainWindow.AcPrfMgr.GetLocation(m_strConnectedProfileName);
                            EditLocationSettings objEditLocSettings = new EditLocationSettings(m_objMainWindow);
                            ((MenuItem)(BtnWlanAnimation.ContextMenu.Items[1])).IsEnabled = objEditLocSettings.IsProfileModifyable(statusAcmLocation);
                        }                        
                    }
                    BtnWlanAnimation.ContextMenu.IsOpen = true;
                }
			}
        }

        /// <summary>
        /// Disconnects the profile recorded by the last IsWlanProfileConnected call. With none
        /// recorded, the name passed is empty.
        /// </summary>
        private void mDisconnect_Click(System.Object sender, System.Windows.RoutedEventArgs e)
        {
            m_objMainWindow.AcPrfMgr.DisconnectProfile(m_strConnectedProfileName);
        }

        /// <summary>
        /// Acts only in the basic view and only while disconnected. It resets the status texts and
        /// calls ShowHideConnectionStatus(false), which still hides the fields when no last active
        /// location uses the wireless adapter.
        /// </summary>
        public void ShowDisconnectionStatus()
        {
            AccessText Text = (AccessText)m_objMainWindow.BtnAdvanced.Content;
            string headerText = Text.Text;
            if (!m_bIsAnyProfileConnected
                && headerText.Equals(Access_Connections.Resource.AccessConnectionsResource.BASIC))
            {
                dynStatus.Content = Access_Connections.Resource.AccessConnectionsResource.DisconnectedStatus;
                dynSecurity.Content = "";
                dynSignalStrength.Content = "---%";
                emptyStatus.Content = Access_Connections.Resource.AccessConnectionsResource.DisconnectedDiagnostics;
                ShowHideConnectionStatus(false);
            }
        }

        /// <summary>
        /// Returns the page to its disconnected look. It stops the marker animation, hides the
        /// marker, its tooltip and the firewall image, cancels any map fade and its timer, and on
        /// the alternate machine type shows the plain laptop image.
        /// </summary>
        public void SetDefaultStyles()
        {
            m_WlanAmimation.Stop(this);            
            GridWlanAnimation.ToolTip = null;
            GridWlanAnimation.Visibility = System.Windows.Visibility.Hidden;
            ImageTPfirewall.Visibility = System.Windows.Visibility.Hidden;
            Storyboard WlanApFadeOutRevert = new Storyboard();
            WlanApFadeOutRevert = (Storyboard)this.Resources["WlanApFadeOutRevert"];
            WlanApFadeOutRevert.Begin(this);
            m_WlanApFadeOut.Stop(this);
            m_timerFadeOutComepleted.Stop();
            if (true == m_objMainWindow.m_bIsNECmachine)
            {
                ImageThinkpad.Visibility = System.Windows.Visibility.Visible;
                ImageThinkpadOFF.Visibility = System.Windows.Visibility.Hidden;
                ImageThinkpadON.Visibility = System.Windows.Visibility.Hidden;
            }
        }

        /// <summary>
        /// Compares two readings by band, not by exact value: 80-100, 60-79, 40-59, 20-39 and 1-19.
        /// For example, 85 and 92 are in the same band, but 79 and 80 are not. A reading of 0
        /// matches no band, so it always counts as a change.
        /// </summary>
        public bool IsInSameSignalScope(uint uiNewSignalStrength, uint uiLastSignalStrength)
        {
            if ((100 >= uiNewSignalStrength) && (80 <= uiNewSignalStrength) && (100 >= uiLastSignalStrength) && (80 <= uiLastSignalStrength))
            {
                return true;
            }
            if ((80 > uiNewSignalStrength) && (60 <= uiNewSignalStrength) && (80 > uiLastSignalStrength) && (60 <= uiLastSignalStrength))
            {
                return true;
            }
            if ((60 > uiNewSignalStrength) && (40 <= uiNewSignalStrength) && (60 > uiLastSignalStrength) && (40 <= uiLastSignalStrength))
            {
                return true;
            }
            if ((40 > uiNewSignalStrength) && (20 <= uiNewSignalStrength) && (40 > uiLastSignalStrength) && (20 <= uiLastSignalStrength))
            {
                return true;
            }
            if ((20 > uiNewSignalStrength) && (0 < uiNewSignalStrength) && (20 > uiLastSignalStrength) && (0 < uiLastSignalStrength))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Pushes a new reading to the marker while a profile is connected. Readings above 100 are
        /// clamped to 100 before the band test.
        /// </summary>
        public void RefreshUISignalStrengthStatus(uint uiSignalStrength)
        {
            if (m_bIsAnyProfileConnected)
            {
                if (0 > uiSignalStrength)
                {
                    uiSignalStrength = 0;
                }
                else if (100 < uiSignalStrength)
                {
                    uiSignalStrength = 100;
                }
                // The animated icon is moved and the percentage relabelled only when the reading
                // crosses into a new band. m_uiLastSignalStrength therefore holds the last reading
                // that caused a move, not the latest reading.
                if (false == IsInSameSignalScope(uiSignalStrength, m_uiLastSignalStrength))
                {
                    m_uiLastSignalStrength = uiSignalStrength;
                    dynSignalStrength.Content = m_uiLastSignalStrength.ToString() + "%";
                    PlaceGridWlanAnimation(m_uiLastSignalStrength);
                }
            }
        }

        /// <summary>
        /// Same as UpDateConnectionStatus, with a wait cursor around the call.
        /// </summary>
        public void RefreshUIStatus()
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;
            UpDateConnectionStatus();
            this.Cursor = null;
        }

        /// <summary>
        /// Runs on each load of the page. It refreshes the connection status, queues a delayed scan
        /// if nothing is connected, subscribes to VPN changes and starts the airplane-mode poll.
        /// </summary>
        private void Page_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;
            UpDateConnectionStatus();
            // The scan runs only when nothing is connected, so the connected view is not replaced
            // by scan results.
            if (false == m_bIsAnyProfileConnected)
            {
                //temp fix until we can locate the cause of why the function fails if called 
                //synchronously - when connecting from limited user after connection fails (auth error, wrong password)
                m_timerWiFiLoaded.Interval = new System.TimeSpan(0, 0, 0, 0, 200);
                m_timerWiFiLoaded.Start();
            }
            this.Cursor = null;
            m_objMainWindow.VpnStatusChanged += new Window1.VpnStatusChangedHandler(m_objMainWindow_VpnStatusChanged);

            // The airplane-mode state is polled every 3 seconds and only while the page is loaded.
            // The poll is stopped on unload.
            if (m_objMainWindow.m_bMasterRadioPresent)
            {
                // The switch is updated once straight away, so it is correct before the first
                // 3-second tick.
                UpdateAirplaneMode();
                m_timerAirplaneMode.Interval = new TimeSpan(0, 0, 3); 
                m_timerAirplaneMode.Start();
            }            

        }

        /// <summary>
        /// Stops only the airplane-mode poll, under the same master-radio flag that started it.
        /// </summary>
        private void Page_Unloaded(object sender, System.Windows.RoutedEventArgs e)
        {	
            if (m_objMainWindow.m_bMasterRadioPresent)
            {
                m_timerAirplaneMode.Stop();
            }
        }
        
        /// <summary>
        /// Restyles the marker only while the wireless tab is selected.
        /// </summary>
        private void m_objMainWindow_VpnStatusChanged()
        {
            if (m_objMainWindow.RBtnWLAN.IsChecked == true)
            {
                UpdateVpnStyle();
            }
        }

        /// <summary>
        /// Clicking the diagnostics text opens native diagnostics, parented to the main window, for
        /// the connected profile or, when disconnected, for the last active location.
        /// </summary>
        private void emptyStatus_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            Int64 iParentHWND = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();
            ACCOMWrapperLib.ACM_WL_CONNECTION_STATUS wlConnectionStatus = m_objMainWindow.AcPrfMgr.GetWlConnectionStatus(m_sCurrentAdptSettings.m_szPnpId, false);
            if (m_bIsAnyProfileConnected)
            {
                AcPInvoke.LaunchDiagnosticsForWpf(m_strConnectedProfileName, iParentHWND);
            }
            else
            {
                AcPInvoke.LaunchDiagnosticsForWpf(m_objMainWindow.AcPrfMgr.GetLastActiveLocation(), iParentHWND);
            }
        }

        private void Canvas_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            SetDefaultWlanView();
        }

        /// <summary>
        /// Resets the map interaction. The Find caption depends on whether icons are drawn, the
        /// button is re-enabled and focused, and every group's expander is collapsed, which raises
        /// Collapsed and removes its popup.
        /// </summary>
        public void SetDefaultWlanView()
        {
            if (GridWlanGraphical.Children.Count > 0)
            {
                BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND_AGAIN;
            }
            else
            {
                BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND;
            }
            BtnFind.IsEnabled = true;
            BtnFind.Focus();
            for (int i = 0; i < GridWlanGraphical.Children.Count; ++i)
            {
                Grid ApGrid = (Grid)GridWlanGraphical.Children[i];
                // Only grouped APs have three children. The expander is at index 0 and is
                // collapsed when the view resets.
                if (ApGrid.Children.Count == 3)
                {
                    Expander ExpanderPlusDots = (Expander)ApGrid.Children[0];
                    ExpanderPlusDots.IsExpanded = false;
                }
            }

        }

        private void LVwlanDetails_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Clicking the selected row a second time clears the selection and puts the button
            // back to its find caption.
            if (nLastCheckLVwlanDetails == LVwlanDetails.SelectedIndex)
            {
                LVwlanDetails.SelectedIndex = -1;
                if (LVwlanDetails.Items.Count > 0)
                {
                    BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND_AGAIN;
                }
                else
                {
                    BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND;
                }
            }
            else if ((LVwlanDetails.SelectedIndex != -1))
            {
                BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.Connect;
                BtnFind.IsEnabled = m_bUserCanApplyProfile;
                LVwlanDetailsBindingData lvBinddata = (LVwlanDetailsBindingData)LVwlanDetails.SelectedItem;
                m_LastSelectedAPdata = lvBinddata.apData;
            }
            // The index is recorded after every change, including -1, so the next change is
            // compared with it.
            nLastCheckLVwlanDetails = LVwlanDetails.SelectedIndex;
        }

        /// <summary>
        /// Clears the selection, sets the Find caption by whether the list has rows, and enables
        /// the button.
        /// </summary>
        private void LVwlanDetails_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            LVwlanDetails.SelectedIndex = -1;
            if (LVwlanDetails.Items.Count > 0)
            {
                BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND_AGAIN;
            }
            else
            {
                BtnFind.Content = Access_Connections.Resource.AccessConnectionsResource.FIND;
            }
            BtnFind.IsEnabled = true;
        }

        public delegate void EditClickHandler(object sender, System.Windows.RoutedEventArgs e);        

        /// <summary>
        /// Appends an Edit item wired to the given handler; a null menu is ignored.
        /// StartWlanAnimation calls it right after adding Disconnect, so Edit lands at index 1.
        /// </summary>
        public void AddEditPopMenuForConnectedAdapter(ContextMenu parentContextMenu, EditClickHandler editclickHandler)
        {
            if (parentContextMenu == null)
            {
                return;
            }
            MenuItem menuItemEdit = new MenuItem();
            menuItemEdit.Header = Access_Connections.Resource.AccessConnectionsResource.EDIT;
            menuItemEdit.Click += new RoutedEventHandler(editclickHandler.Invoke);
            parentContextMenu.Items.Add(menuItemEdit);
        }

        /// <summary>
        /// Opens the native editor on the wireless page for the connected wireless profile if it
        /// may be modified. It then refreshes both profile lists and starts a helper process with
        /// the createjumplist argument.
        /// </summary>
        private void menuItemEditAP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            String strProfile = m_objMainWindow.GetConnectedProfileByAdapter(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_AT_WIRELESS);
            if ("" == strProfile)
            {
                return;
            }
            bool bIsModifyable = AcPInvoke.IsProfileModifyableForWpf(strProfile);
            if (bIsModifyable)
            {
                Int64 iParentHWND = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();
                AcPInvoke.LaunchPageOfEditPropSheetForWpf(strProfile, AcPInvoke.AC_WIZARD_ACTIVE_PAGE.AC_SET_ACTIVE_WIRELESS_PAGE, iParentHWND);
				AdvLocSettings activeAdvLocSettings = new AdvLocSettings(null);
                activeAdvLocSettings.FillProfilesList();
                m_objMainWindow.RefreshComboProfileList();
				System.Diagnostics.Trace.WriteLine("Dana--menuItemEditAP_Click::RefreshComboProfileList end");
                System.Diagnostics.Process.Start("AcWin7Hlpr.exe", "createjumplist");    
		    }
		}
        /// <summary>
        /// Inverts the flag: true shows the status fields and false hides them.
        /// </summary>
        public void ShowDetailStatus(bool bToShow)
        {
            ShowHideConnectionStatus(!bToShow);
        }
        /// <summary>
        /// Writes the master radio state to the BIOS and then reads it back through
        /// UpdateAirplaneMode.
        /// </summary>
        private void tbtnSWraioON_Checked(object sender, RoutedEventArgs e)
        {
            m_objMainWindow.AcPrfMgr.SetSoftwareControlledMasterRadioStateInBIOS(true);
            UpdateAirplaneMode();
        }
        private void tbtnSWradioOff_Checked(object sender, RoutedEventArgs e)
        {
            m_objMainWindow.AcPrfMgr.SetSoftwareControlledMasterRadioStateInBIOS(false);
            UpdateAirplaneMode();
        }

        /// <summary>
        /// Mirrors the BIOS master radio switch in the two toggle buttons, the status text and the
        /// laptop image. It does nothing without a master radio or when the BIOS query fails.
        /// </summary>
        public void UpdateAirplaneMode()
        {
            if (m_objMainWindow.m_bMasterRadioPresent)
            {
                bool bMasterOn = false;           
                
                int iRet = m_objMainWindow.AcPrfMgr.GetSoftwareControlledMasterRadioStateFromBIOS(out bMasterOn);
                // A non-zero return from the BIOS query leaves the switch and images unchanged.
                if (iRet == 0)
                {
                    // With the master radio on, the laptop image follows the radio state of the
                    // last scanned adapter. The "on" button is disabled so the user can only
                    // switch off.
                    if (bMasterOn)
                    {
                        if (m_objMainWindow.AcPrfMgr.GetRadioStatus(m_strPnpID) == ACM_WL_RADIO_STATE.ACM_WRS_ON)
                        {
                            ImageThinkpad.Visibility = System.Windows.Visibility.Hidden;
                            ImageThinkpadON.Visibility = System.Windows.Visibility.Visible;
                            ImageThinkpadOFF.Visibility = System.Windows.Visibility.Hidden;
                        }
                        else
                        {
                            ImageThinkpad.Visibility = System.Windows.Visibility.Hidden;
                            ImageThinkpadON.Visibility = System.Windows.Visibility.Hidden;
                            ImageThinkpadOFF.Visibility = System.Windows.Visibility.Visible;
                        }

                        tbSWradioStatus.Text = Access_Connections.Resource.AccessConnectionsResource.AIRPLANE_MODE_OFF;
                        tbtnSWradioOff.IsChecked = false;
                        tbtnSWradioOff.IsEnabled = true;
                        tbtnSWraioON.IsEnabled = false;
                        // IsChecked is set only when it differs. Setting it raises the Checked
                        // handler, which calls back into this method, and this check stops that
                        // loop after one round.
                        if (true != tbtnSWraioON.IsChecked)
                        {
                            tbtnSWraioON.IsChecked = true;
                        }
                    }
                    else//SW check is off
                    {
                        ImageThinkpad.Visibility = System.Windows.Visibility.Hidden;
                        ImageThinkpadON.Visibility = System.Windows.Visibility.Hidden;
                        ImageThinkpadOFF.Visibility = System.Windows.Visibility.Visible;
                        tbSWradioStatus.Text = Access_Connections.Resource.AccessConnectionsResource.AIRPLANE_MODE_ON;
                        tbtnSWradioOff.IsEnabled = false;
                        if (true != tbtnSWradioOff.IsChecked)
                        {
                            tbtnSWradioOff.IsChecked = true;
                        }
                        tbtnSWraioON.IsChecked = false;
                        tbtnSWraioON.IsEnabled = true;
                    }
                }
                else
                {
                    return;
                }
            }
        }
        /// <summary>
        /// Reads the live status each time the pointer enters the marker, then refreshes its
        /// position, tooltip and signal label so the tooltip is current when it opens.
        /// </summary>
        private void BtnWlanAnimation_MouseEnter(object sender, System.Windows.Input.MouseEventArgs e)
        {
            ACCOMWrapperLib.ACM_WL_CONNECTION_STATUS wlConnectionStatus = m_objMainWindow.AcPrfMgr.GetWlConnectionStatus(m_sCurrentAdptSettings.m_szPnpId, false);

            m_nCurrSignalStrength = wlConnectionStatus.dwSignalStrength;
            PlaceGridWlanAnimation(m_nCurrSignalStrength);

            string strProfileName = "";
            ToolTip ttCAProfileName = new ToolTip();
            if (m_strConnectedProfileName.Equals(wlConnectionStatus.szSsid))
            {
                strProfileName = wlConnectionStatus.szSsid + "\n" + m_nCurrSignalStrength.ToString() + "%\n";
            }
            else
            {
                strProfileName = m_strConnectedProfileName + "\n" + wlConnectionStatus.szSsid + "\n" + m_nCurrSignalStrength.ToString() + "%\n";
            }
            ttCAProfileName.Content = strProfileName + SetSummaryListView();
            GridWlanAnimation.ToolTip = ttCAProfileName;
            dynSignalStrength.Content = m_nCurrSignalStrength.ToString() + "%";
        }
    }
}
