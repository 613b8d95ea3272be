/*
 * Drives a WPF page that shows the wired Ethernet and dial-up modem connections as two buttons
 * around a laptop image. From it the user can connect, disconnect or edit the matching profile,
 * and firewall, 802.1X and VPN state show up through styles, images and glow storyboards. Profile
 * and adapter data comes from the main window's AcPrfMgr object and from AcPInvoke helpers.
 * UpdateConnectionDetails finds the connected Ethernet and modem profiles and stores their names,
 * active adapter settings and flags in public fields, which the animation, style, tooltip,
 * permission and menu methods then read. UpDateConnectionStatus runs that refresh and then
 * restyles the page; Page_Loaded calls it, and the Ethernet button handlers refresh details before
 * acting.
 */
using System;
using System.Collections;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Imaging;
using Access_Connections.Resource;
using System.Windows.Interop;
using System.Timers;
namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for ViewOtherConnections.xaml
    /// </summary>
    public partial class ViewOtherConnections : Page
    {
        /// <summary>
        /// Bit 0 of the value from RegHlpr.GetNetworkOptions; CanLimitedUserApplyEthernetProfile
        /// masks with it, so options 0x3 count as set and 0x2 as clear.
        /// </summary>
        public const int AC_ALLOW_ALL_USERS_TO_APPLY_BIT = 0x00000001;       

        private System.Timers.Timer m_TimerProfileStatus = new System.Timers.Timer(1000);
        private Window1 m_objMainWindow;
        
        /// <summary>
        /// Replaced in the constructor by the storyboards stored in the page resources; Begin and
        /// Stop are always called with this page as the containing object.
        /// </summary>
        Storyboard m_EtherAnimation = new Storyboard();
        Storyboard m_ModemAnimation = new Storyboard();

        /// <summary>
        /// Reset to empty and refilled by IsModemProfileConnected and IsEthernetProfileConnected;
        /// the tooltip, VPN-label, permission and disconnect code read them, so they are only
        /// current right after UpdateConnectionDetails.
        /// </summary>
        public string m_strConnectedModemProfileName = "";
        public string m_strConnectedEthernetProfileName = "";

        /// <summary>
        /// The connected flags are written by the two Is...ProfileConnected methods; the firewall
        /// and 802.1X flags are cleared and recomputed by UpdateConnectionDetails on every refresh.
        /// </summary>
        public bool m_bIsEthernetConnected;
        public bool m_bIsModemConnected;
        public bool m_bFirewallEnabledEthernet = false;
        public bool m_bFirewallEnabledModem = false;
        public bool m_bWiredOrWLANSecurityEnabled = false;
        /// <summary>
        /// Settings of the connected profiles' active adapters, picked by UpdateConnectionDetails.
        /// They keep their previous value when a refresh cannot pick one, and the summary tooltip
        /// methods read their PnP IDs and VPN settings.
        /// </summary>
        public ACCOMWrapperLib.ACMADPTSETTINGS m_sCurrentEthernetAdptSettings = new ACCOMWrapperLib.ACMADPTSETTINGS();
        public ACCOMWrapperLib.ACMADPTSETTINGS m_sCurrentModemAdptSettings = new ACCOMWrapperLib.ACMADPTSETTINGS();
        /// <summary>
        /// Location last loaded by UpdateConnectionDetails; after a refresh with both kinds
        /// connected it holds the modem location, because that lookup runs second.
        /// </summary>
        public ACCOMWrapperLib.ACMLOCATION m_statusAcmLocation = new ACCOMWrapperLib.ACMLOCATION();

        public ViewOtherConnections(Window1 objMainWindow)
        {
            // Must run first: the named buttons, images and the Resources dictionary used below
            // come from the XAML loaded here.
            InitializeComponent();

            m_objMainWindow = objMainWindow;
            BtnEthernetConn.Content = AccessConnectionsResource.LAN;
            BtnModemConn.Content = AccessConnectionsResource.MODEM;
            BtnDiscOtherConnections.Content = AccessConnectionsResource.Disconnect;

            // The keys must match the XAML resource names exactly, spelling included; the resource
            // indexer returns null for a missing key.
            m_EtherAnimation = (Storyboard)this.Resources["Ethenet glow animation"];
            m_ModemAnimation = (Storyboard)this.Resources["Modem glow animation"];
            // Right-clicks refresh connection details before the Ethernet edit menu is considered;
            // left clicks reach the same menu through BtnEthernetConn_Click.
            BtnEthernetConn.MouseRightButtonDown += new MouseButtonEventHandler(EthernetIcon_MouseRightButtonDown);
            // NEC machines get a different idle laptop image; otherwise the XAML image stays until
            // SetDefaultStyles or an animation method replaces it.
            if (m_objMainWindow.m_bIsNECmachine)
            {
                BitmapImage bitmap = new BitmapImage();
                bitmap.BeginInit();
                bitmap.UriSource = new Uri("/Images/ThinkPad1_Nec.png", UriKind.RelativeOrAbsolute);
                bitmap.EndInit();
                ImageThinkpad.Source = bitmap;
            }
        }
       
        /// <summary>
        /// Refreshes details first so the connected flag is current. A connected Ethernet turns the
        /// click into the edit menu. Otherwise the connect path runs only if the wireless page
        /// allows applying profiles and an Ethernet adapter with media is found. With no Ethernet
        /// profile a temporary one is created, with exactly one it is connected directly, and with
        /// several the user picks one.
        /// </summary>
        private void BtnEthernetConn_Click(object sender, RoutedEventArgs e)
        {
            UpdateConnectionDetails();
            if (m_bIsEthernetConnected)
            {
                EthernetIcon_MouseLeftButtonDown();
                return;
            }

            // The apply permission is held by the wireless page, so that page's flag decides
            // Ethernet connects as well.
            if (m_objMainWindow.m_cViewWirelessLAN.m_bUserCanApplyProfile == false)
            {
                return;
            }

            // An empty string means no IEEE 802.3 adapter with dwStatus 0 was found, so there is
            // nothing to connect.
            String strEthernetPnpID = GetEthernetAdapterPnpID();
            if (strEthernetPnpID.Equals(""))
            {
                return;
            }

            // Cable check: with no media on the adapter the user is warned and no profile is
            // created or connected.
            if (m_objMainWindow.AcPrfMgr.GetAdapterMediaConnectionStatus(strEthernetPnpID) == false)
            {
                System.Windows.MessageBox.Show(m_objMainWindow, AccessConnectionsResource.WARN_PLUGIN_ETHERNET_CABLE, AccessConnectionsResource.AccessConnections, System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Warning);
                return;
            }

            ArrayList arrlistProfiles = new ArrayList();
            arrlistProfiles = GetProfilesOfType(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023);

            // Example: two non-hidden locations that both contain an IEEE 802.3 adapter setting
            // give Count 2, which opens the SelectLocation dialog.
            switch (arrlistProfiles.Count)
            {
                case 0:
                    ConnectToEthernet(strEthernetPnpID);
                    break;
                case 1:

                    // The list holds location names added by GetProfilesOfType, so ToString yields
                    // the profile name.
                    string strProfileName = arrlistProfiles[0].ToString();

                    m_objMainWindow.AcPrfMgr.ConnectProfile(strProfileName);

                    break;
                default:
                    ShowSelectLocationDialog(arrlistProfiles);
                    break;
            }
        }

        /// <summary>
        /// Uses the connected flag from the last refresh, without refreshing first. When Ethernet
        /// is connected it opens that profile's property sheet on the adapter page. Otherwise it
        /// runs the same connect sequence as the Ethernet button, except that a missing cable
        /// returns silently with no warning.
        /// </summary>
        private void ThinkPad_FireWall_LClick(object sender, RoutedEventArgs e)
        {
            if (m_bIsEthernetConnected)
            {
                /// Launch the firewall settings gui if an ethernet connection is present
                String szActiveEthernetProfile = m_objMainWindow.GetConnectedProfileByAdapter(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023);
                // An empty name means the manager reports no connected Ethernet profile right now,
                // even though the cached flag said one was connected.
                if ("" == szActiveEthernetProfile)
                {
                    return;
                }

                bool bLocationModifyable = false;
                // The property sheet is opened only when AcPInvoke reports the profile as
                // modifiable; otherwise the click does nothing.
                bLocationModifyable = AcPInvoke.IsProfileModifyableForWpf(szActiveEthernetProfile);
                if (true == bLocationModifyable)
                {
                    // The main window's Win32 handle is passed to the native call as a 64-bit
                    // integer.
                    Int64 ptr_WindowHandle = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();
                    AcPInvoke.LaunchPageOfEditPropSheetForWpf(szActiveEthernetProfile, AcPInvoke.AC_WIZARD_ACTIVE_PAGE.AC_SET_ACTIVE_ADAPTER_PAGE, ptr_WindowHandle);
                    // Reloaded after the sheet call so the main window's profile list reflects any
                    // change made in it.
                    m_objMainWindow.RefreshComboProfileList();
                }

                return;
            }

            if (m_objMainWindow.m_cViewWirelessLAN.m_bUserCanApplyProfile == false)
            {
                return;
            }

            String strEthernetPnpID = GetEthernetAdapterPnpID();
            if (strEthernetPnpID.Equals(""))
            {
                return;
            }

            // Unlike BtnEthernetConn_Click, no warning is shown here when the adapter has no
            // media.
            if (m_objMainWindow.AcPrfMgr.GetAdapterMediaConnectionStatus(strEthernetPnpID) == false)
            {
                return;
            }

            ArrayList arrlistProfiles = new ArrayList();
            arrlistProfiles = GetProfilesOfType(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023);

            switch (arrlistProfiles.Count)
            {
                case 0:
                    ConnectToEthernet(strEthernetPnpID);
                    break;
                case 1:

                    string strProfileName = arrlistProfiles[0].ToString();
                    m_objMainWindow.AcPrfMgr.ConnectProfile(strProfileName);

                    break;
                default:
                    ShowSelectLocationDialog(arrlistProfiles);
                    break;
            }
        }

        /// <summary>
        /// Returns the PnP ID of the first IEEE 802.3 adapter whose dwStatus is 0, in the order
        /// GetAdptPnpIdList returns them. It returns an empty string when the list is null or empty
        /// or no adapter qualifies, and callers treat that as no usable adapter.
        /// </summary>
        public string GetEthernetAdapterPnpID()
        {
            String strEthernetPnpID = "";
            
            //// Fetch the list of all ethernet adapter
            Array arrEthernetAdptPnpIdList = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023);
            if (null != arrEthernetAdptPnpIdList)
            {
                foreach(String strAdapterPnpID in arrEthernetAdptPnpIdList)
                {
                    ACCOMWrapperLib.ACMADAPTERINFO adptInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(strAdapterPnpID);
                    // dwStatus 0 is the only status accepted, and the loop stops at the first
                    // match, so later adapters are never examined.
                    if(adptInfo.dwStatus == 0)                        
                    {
                        strEthernetPnpID = strAdapterPnpID;
                        break;
                    }

                }
            }
            return strEthernetPnpID;
        }
        /// <summary>
        /// Returns the media status of the first IEEE 802.3 adapter with dwStatus 0, and false when
        /// there is no adapter list or no adapter qualifies.
        /// </summary>
        public Boolean IsEthernetCablePluggedIn()
        {
            Boolean bConnected = false;
            Array arrEthernetAdptPnpIdList = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023);
            if (null != arrEthernetAdptPnpIdList)
            {
                // Sized for every listed adapter, though only the first i slots get filled.
                String[] strEthernetAdptPnpId = new String[arrEthernetAdptPnpIdList.Length];
                int i = 0;
                foreach (String strAdapterPnpID in arrEthernetAdptPnpIdList)
                {
                    ACCOMWrapperLib.ACMADAPTERINFO adptInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(strAdapterPnpID);
                    if(adptInfo.dwStatus == 0)
                    {
                        strEthernetAdptPnpId[i] = strAdapterPnpID;
                        i++;
                    }
                }

                // Only adapters whose dwStatus is 0 are copied, so the array can have empty slots
                // at the end. The media status is queried only when at least one adapter passed
                // that test.
                if (i > 0)
                {
                    bConnected = m_objMainWindow.AcPrfMgr.GetAdapterMediaConnectionStatus(strEthernetAdptPnpId[0]);
                }
            }
            return bConnected;
        }

        /// <summary>
        /// Creates a new Ethernet profile bound to the given adapter under a name not yet in use,
        /// then connects it. The name starts as TempEthernetProfile. When that is taken, each loop
        /// pass appends the next counter value to the name built so far, so the first alternative
        /// tried is TempEthernetProfile2.
        /// </summary>
        public void ConnectToEthernet(String strEthernetPnpID)
        {
            string strTemp = "TempEthernetProfile";
            //// Check for the existence of the TempEthernetProfile
            if(m_objMainWindow.IsProfileNameExists(strTemp))
            {
                // The loop has no upper bound; it ends only when IsProfileNameExists reports a
                // free name.
                for (int i = 2; ; i++)
                {
                    strTemp += i;
                    if (!m_objMainWindow.IsProfileNameExists(strTemp))
                        break;
                }
            }

            // Creation has to come before ConnectProfile, which is given only the profile name.
            m_objMainWindow.AcPrfMgr.CreateEthernetProfile(strTemp, strEthernetPnpID, false);
            m_objMainWindow.AcPrfMgr.ConnectProfile(strTemp);
        }

        /// <summary>
        /// Uses the cached modem flag without refreshing first; when connected, the click shows the
        /// edit menu. Otherwise it collects every non-hidden location with a dial-up adapter and
        /// passes them to ConnectToProfile as a standard modem, so zero profiles opens the standard
        /// modem wizard.
        /// </summary>
        private void BtnModemConn_Click(object sender, RoutedEventArgs e)
        {
            if (m_bIsModemConnected == true)
            {
                ModemIcon_MouseLeftButtonDown();
                return;
            }
            
            ArrayList arrlistProfiles = new ArrayList();
            arrlistProfiles = GetProfilesOfType(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_DIALUP);
            ConnectToProfile(arrlistProfiles, true);
        }

        private void BtnCellPhoneConn_Click(object sender, RoutedEventArgs e)
        {            
        }

        /// <summary>
        /// Collects the names of non-hidden locations that hold at least one adapter setting of the
        /// given type, in the order the manager lists them. The break after a match adds each
        /// location once, even if it holds several adapters of that type. A null location list
        /// yields an empty ArrayList, never null.
        /// </summary>
        public ArrayList GetProfilesOfType(ACCOMWrapperLib.ACM_ADPT_TYPE AdptType)
        {
            ArrayList arrlistProfiles = new ArrayList();
            Array arrlocationList = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();

            if (arrlocationList != null)
            {
                foreach (string currentStrLocation in arrlocationList)
                {
                    ACCOMWrapperLib.ACMLOCATION currentLocation = m_objMainWindow.AcPrfMgr.GetLocation(currentStrLocation);
                    // m_vAdptSettings is cast to a typed array; a location with no settings has
                    // Length 0 and is skipped.
                    ACCOMWrapperLib.ACMADPTSETTINGS[] arrAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])currentLocation.m_vAdptSettings;
                    if (arrAdptSettings.Length > 0)
                    {
                        for(int i=0; i<arrAdptSettings.Length; i++)
                        {
                            if (arrAdptSettings[i].m_eAdptType == AdptType)
                            {                            
                                arrlistProfiles.Add(currentStrLocation);
                                break;
                            }
                        }
                    }
                }
            }
            return arrlistProfiles;
        }

        /// <summary>
        /// Narrower variant: a location qualifies only if it has exactly one adapter setting, of
        /// the given type, whose description contains the text "Standard Modem over Bluetooth
        /// link". A location that also holds any other adapter is therefore excluded.
        /// </summary>
        public ArrayList GetProfilesOfTypeBTModem(ACCOMWrapperLib.ACM_ADPT_TYPE AdptType)
        {
            ArrayList arrlistProfiles = new ArrayList();
            Array arrLocationList = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();

            if (arrLocationList != null)
            {
                foreach (string currentStrLocation in arrLocationList)
                {
                    ACCOMWrapperLib.ACMLOCATION currentLocation = m_objMainWindow.AcPrfMgr.GetLocation(currentStrLocation);
                    ACCOMWrapperLib.ACMADPTSETTINGS[] arrAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])currentLocation.m_vAdptSettings;

                    if (arrAdptSettings.Length > 0)
                    {
                        if (arrAdptSettings.Length == 1)
                        {
                            if (arrAdptSettings[0].m_eAdptType == AdptType)
                            {
                                // String.Contains is an ordinal, case-sensitive match, so the
                                // description must contain this text with the same capitalisation.
                                if(arrAdptSettings[0].m_szAdptDescr.Contains("Standard Modem over Bluetooth link"))
                                {
                                    arrlistProfiles.Add(currentStrLocation);                                    
                                }
                            }
                        }
                    }
                }
            }

            return arrlistProfiles;
        }

        /// <summary>
        /// Dispatches on the number of candidate profiles: none launches a native wizard, one is
        /// connected directly, and several go to the SelectLocation chooser. bModemStd only picks
        /// the wizard, so it has no effect when profiles exist.
        /// </summary>
        public void ConnectToProfile(ArrayList arrlistProfiles, Boolean bModemStd)
        {
            switch (arrlistProfiles.Count)
            {
                case 0:

                    // The window handle is fetched only in the zero-profile case, where it is
                    // handed to the native wizard.
                    Int64 ptr_WindowHandle = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();

                    if (bModemStd == true)
                    {
                        /// bModemStd is only true for Standard modem.
                        AcPInvoke.LaunchWizardForModemStdWpf(ptr_WindowHandle);
                    }
                    else
                    {
                        // Any false bModemStd leads to the Bluetooth modem wizard.
                        AcPInvoke.LaunchWizardForModemBTWpf(ptr_WindowHandle);
                    }

                    break;

                case 1:

                    string strProfileName = arrlistProfiles[0].ToString();

                    m_objMainWindow.AcPrfMgr.ConnectProfile(strProfileName);
                    
                    break;

                default:
                    ShowSelectLocationDialog(arrlistProfiles);
                    break;
            }
        }

        /// <summary>
        /// Opens SelectLocation modally over the main window with the candidate names and returns
        /// its dialog result. The callers in this page discard the result, so connecting the chosen
        /// profile is left to the dialog.
        /// </summary>
        private Boolean? ShowSelectLocationDialog(ArrayList arrProfiles)
        {
            SelectLocation selLocation = new SelectLocation(m_objMainWindow, arrProfiles);
            selLocation.Owner = m_objMainWindow;
            Boolean? result = selLocation.ShowDialog();
            return result;
        }

        /// <summary>
        /// Shows a wait cursor while the status refresh and adapter queries run on the UI thread,
        /// then clears the page cursor so the inherited one applies again. The button enable
        /// assignments come after the refresh, so they override the enable done inside
        /// StartEthernetAnimation. The modem test accepts any listed dial-up adapter, while the
        /// Ethernet test needs one with dwStatus 0.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            this.Cursor = System.Windows.Input.Cursors.Wait;
            UpDateConnectionStatus();
            BtnEthernetConn.IsEnabled = IsEthernetAdapterFound();
            BtnModemConn.IsEnabled = IsModemAdapterFound();
            this.Cursor = null;

            m_objMainWindow.VpnStatusChanged += new Window1.VpnStatusChangedHandler(m_objMainWindow_VpnStatusChanged);
        }

        /// <summary>
        /// VPN changes restyle the buttons only while RBtnOtherConn on the main window is checked;
        /// otherwise the notification is ignored.
        /// </summary>
        void m_objMainWindow_VpnStatusChanged()
        {
            if (m_objMainWindow.RBtnOtherConn.IsChecked == true)
            {
                UpdateVpnStyle();
            }
        }

        private void m_TimerProfileStatus_Elapsed(object sender, ElapsedEventArgs e)
        {
        }

        private void Page_Unloaded(object sender, RoutedEventArgs e)
        {
            m_TimerProfileStatus.Enabled = false;
        }

        /// <summary>
        /// Returns true for any user who is not limited. For a limited user it returns true when
        /// the network options have AC_ALLOW_ALL_USERS_TO_APPLY_BIT set, and otherwise only when
        /// AcPInvoke says the connected Ethernet profile belongs to the current user. Example:
        /// options 0x1 give true, and options 0x4 fall through to the per-profile check. The result
        /// depends on m_strConnectedEthernetProfileName from the last refresh.
        /// </summary>
        public Boolean CanLimitedUserApplyEthernetProfile()
        {
            Boolean bEnable = true;

            if (m_objMainWindow.m_bLimitedUser == true)
            {
                RegHlpr objRegHlpr = new RegHlpr(m_objMainWindow);
                int iNetworkOptions = objRegHlpr.GetNetworkOptions();
                Boolean bAdmPrivilegedUsrToApply = (iNetworkOptions & AC_ALLOW_ALL_USERS_TO_APPLY_BIT) > 0;
                if (false == bAdmPrivilegedUsrToApply)
                {
                    Boolean bIsCurrentProfile = AcPInvoke.IsCurrentUserProfileForWpf(m_strConnectedEthernetProfileName);
                    bEnable = bIsCurrentProfile;
                }
            }
            return bEnable;
        }

        /// <summary>
        /// Restyles only the buttons of connected adapters, using the cached flags and names. The
        /// Ethernet button picks one of four styles from two tests: the 802.1X flag selects the
        /// _Sec variants and CanShowVpnLabel adds _VPN, so security on plus a VPN label gives
        /// Ethernet_Connected_Sec_VPN. The modem button only has the VPN test. Disconnected buttons
        /// keep whatever style they already had.
        /// </summary>
        public void UpdateVpnStyle()
        {
            if(m_bIsEthernetConnected)
            {
                if(m_bWiredOrWLANSecurityEnabled)
                {
                    if (AcPInvoke.CanShowVpnLabel(m_strConnectedEthernetProfileName))
                    {
                        BtnEthernetConn.Style = (Style)TryFindResource("Ethernet_Connected_Sec_VPN");
                    }
                    else
                    {
                        BtnEthernetConn.Style = (Style)TryFindResource("Ethernet_Connected_Sec");
                    }
                }
                else
                {

                    if (AcPInvoke.CanShowVpnLabel(m_strConnectedEthernetProfileName))
                    {
                        BtnEthernetConn.Style = (Style)TryFindResource("Ethernet_Connected_VPN");
                    }
                    else
                    {
                        BtnEthernetConn.Style = (Style)TryFindResource("Ethernet_Connected");
                    }
                }
            }

            if (m_bIsModemConnected)
            {
                if (AcPInvoke.CanShowVpnLabel(m_strConnectedModemProfileName))
                {
                    BtnModemConn.Style = (Style)TryFindResource("Modem_Connected_VPN");
                }
                else
                {
                    BtnModemConn.Style = (Style)TryFindResource("Modem_Connected");
                }
            }
        }

        /// <summary>
        /// With true, it shows the connected laptop image, picks the Ethernet style with the same
        /// two tests as UpdateVpnStyle, fades an unconnected modem button, and shows the disconnect
        /// button. That button is enabled only when the user may apply the Ethernet profile. The
        /// glow runs only when the main window allows animations; otherwise the ellipse is painted
        /// white and the storyboard stopped. With false, it only stops the storyboard.
        /// </summary>
        public void StartEthernetAnimation(Boolean bStart)
        {
            if (bStart)
            {
                BtnEthernetConn.IsEnabled = true;
                BitmapImage bitmap = new BitmapImage();

                bitmap.BeginInit();
                if (m_objMainWindow.m_bIsNECmachine)
                {
                    bitmap.UriSource = new Uri("/Images/ThinkPad_ON_Nec.png", UriKind.RelativeOrAbsolute);
                }
                else
                {
                    bitmap.UriSource = new Uri("/Images/ThinkPad_ON.png", UriKind.RelativeOrAbsolute); 
                }

                bitmap.EndInit();
                ImageThinkpad.Source = bitmap;

                // The firewall mark is shared by both connections, so one connection with its
                // firewall flag set is enough to show it.
                if (m_bFirewallEnabledEthernet || m_bFirewallEnabledModem)
                {
                    ImageTPfirewall.Visibility = Visibility.Visible;
                }
                else
                {
                    ImageTPfirewall.Visibility = Visibility.Hidden;
                }


                if (m_bWiredOrWLANSecurityEnabled)
                {
                    if (AcPInvoke.CanShowVpnLabel(m_strConnectedEthernetProfileName))
                    {
                        BtnEthernetConn.Style = (Style)TryFindResource("Ethernet_Connected_Sec_VPN");
                    }
                    else
                    {
                        BtnEthernetConn.Style = (Style)TryFindResource("Ethernet_Connected_Sec");
                    }
                }
                else
                {
                    if (AcPInvoke.CanShowVpnLabel(m_strConnectedEthernetProfileName))
                    {
                        BtnEthernetConn.Style = (Style)TryFindResource("Ethernet_Connected_VPN");
                    }
                    else
                    {
                        BtnEthernetConn.Style = (Style)TryFindResource("Ethernet_Connected");
                    }
                }

                // Half opacity marks the modem button as idle while Ethernet is active; only
                // SetDefaultStyles puts opacity back to 1.
                if (false == m_bIsModemConnected)
                {
                    BtnModemConn.Style = (Style)TryFindResource("Modem");
                    BtnModemConn.Opacity = 0.5;
                }

               
                BtnDiscOtherConnections.IsEnabled = CanLimitedUserApplyEthernetProfile();
                BtnDiscOtherConnections.Visibility = Visibility.Visible;

                if (m_objMainWindow.m_bAnimationsEnabled)
                {
                    // The second argument makes the storyboard controllable, which is what lets
                    // the later Stop(this) calls halt it.
                    m_EtherAnimation.Begin(this, true);
                }
                else
                {
                    ellipse_Ethernet.Fill = Brushes.White;
                    m_EtherAnimation.Stop(this);
                }
            }
            else
            {
                m_EtherAnimation.Stop(this);
            }
        }
        
        /// <summary>
        /// Opens an edit menu on the Ethernet button when three checks pass: the cached flag says
        /// Ethernet is connected, the user may apply the profile, and the manager still reports a
        /// connected Ethernet profile. The menu items come from the wireless page's helper and are
        /// wired to menuItemEditEthernet_Click. If any check fails, an open menu is closed and
        /// removed, so a right-click then shows nothing.
        /// </summary>
        private void EthernetIcon_MouseLeftButtonDown()
        {
            if (m_bIsEthernetConnected == true && CanLimitedUserApplyEthernetProfile() == true && "" != m_objMainWindow.GetConnectedProfileByAdapter(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023))
            {
                /// Create and add the popup menu
                ContextMenu cm = new ContextMenu();
                m_objMainWindow.m_cViewWirelessLAN.AddEditPopMenuForConnectedAdapter(cm, new ViewWirelessLAN.EditClickHandler(menuItemEditEthernet_Click));
                BtnEthernetConn.ContextMenu = cm;
                // When the helper added exactly one item, that item is enabled only if the
                // connected profile can be modified; with any other count the items stay as built.
                if ((BtnEthernetConn.ContextMenu != null) && (BtnEthernetConn.ContextMenu.Items != null) && (BtnEthernetConn.ContextMenu.Items.Count == 1))
                {
                    /// Set its attribute
                    ACCOMWrapperLib.ACMLOCATION curLocation = m_objMainWindow.AcPrfMgr.GetLocation(m_strConnectedEthernetProfileName);
                    EditLocationSettings editLocSettings = new EditLocationSettings(m_objMainWindow);
                    ((MenuItem)BtnEthernetConn.ContextMenu.Items[0]).IsEnabled = editLocSettings.IsProfileModifyable(curLocation);
                }
                BtnEthernetConn.ContextMenu.IsOpen = true;
                return;
            }


            if (BtnEthernetConn.ContextMenu != null)
            {
                BtnEthernetConn.ContextMenu.IsOpen = false;
            }
            BtnEthernetConn.ContextMenu = null;
        }

        /// <summary>
        /// Re-reads the connected Ethernet profile instead of using the cached name. If AcPInvoke
        /// allows modification, it opens the profile's property sheet on the general page, reloads
        /// the profile list and starts AcWin7Hlpr.exe with the createjumplist argument.
        /// Process.Start throws if that executable cannot be found or started.
        /// </summary>
        private void menuItemEditEthernet_Click(object sender, RoutedEventArgs e)
        {
            String szActiveEthernetProfile = m_objMainWindow.GetConnectedProfileByAdapter(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023);
            if ("" == szActiveEthernetProfile)
            {
                return;
            }

            bool bLocationModifyable = false;
            bLocationModifyable = AcPInvoke.IsProfileModifyableForWpf(szActiveEthernetProfile);
            if (true == bLocationModifyable)
            {
                Int64 ptr_WindowHandle = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();
                AcPInvoke.LaunchPageOfEditPropSheetForWpf(szActiveEthernetProfile, AcPInvoke.AC_WIZARD_ACTIVE_PAGE.AC_SET_ACTIVE_GENERAL_PAGE, ptr_WindowHandle);
                m_objMainWindow.RefreshComboProfileList();
                System.Diagnostics.Process.Start("AcWin7Hlpr.exe", "createjumplist");
            }            
        }
       
        
        /// <summary>
        /// This menu is built and opened on BtnModemConn.
        /// </summary>
        private void ModemIcon_MouseLeftButtonDown()
        {
            // The permission test here is the wireless page's CanLimitedUserApplyProfile, not the
            // Ethernet-specific method. When a check fails, or no dial-up profile is reported
            // connected, no menu is built and any menu already on the modem button is left as it
            // is.
            if (m_bIsModemConnected == true && m_objMainWindow.m_cViewWirelessLAN.CanLimitedUserApplyProfile() == true)
            {
                String szActiveModemProfile = m_objMainWindow.GetConnectedProfileByAdapter(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_DIALUP);
                if ("" == szActiveModemProfile)
                {
                    return;
                }

                /// Create and add the popup menu
                ContextMenu cm = new ContextMenu();
                m_objMainWindow.m_cViewWirelessLAN.AddEditPopMenuForConnectedAdapter(cm, new ViewWirelessLAN.EditClickHandler(menuItemEditModem_Click));
                BtnModemConn.ContextMenu = cm;
                if ((BtnModemConn.ContextMenu != null) && (BtnModemConn.ContextMenu.Items != null) && (BtnModemConn.ContextMenu.Items.Count == 1))
                {
                    /// Set its attribute
                    ACCOMWrapperLib.ACMLOCATION curLocation = m_objMainWindow.AcPrfMgr.GetLocation(m_strConnectedModemProfileName);
                    EditLocationSettings editLocSettings = new EditLocationSettings(m_objMainWindow);
                    ((MenuItem)BtnModemConn.ContextMenu.Items[0]).IsEnabled = editLocSettings.IsProfileModifyable(curLocation);
                }
                BtnModemConn.ContextMenu.IsOpen = true;
            }
        }

        /// <summary>
        /// Follows the same sequence as the Ethernet edit handler, but for the connected dial-up
        /// profile and opening the modem page of the property sheet.
        /// </summary>
        private void menuItemEditModem_Click(object sender, RoutedEventArgs e)
        {
            String szActiveModemProfile = m_objMainWindow.GetConnectedProfileByAdapter(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_DIALUP);
            if ("" == szActiveModemProfile)
            {
                return;
            }

            bool bLocationModifyable = false;
            bLocationModifyable = AcPInvoke.IsProfileModifyableForWpf(szActiveModemProfile);
            if (true == bLocationModifyable)
            {
                Int64 ptr_WindowHandle = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();
                AcPInvoke.LaunchPageOfEditPropSheetForWpf(szActiveModemProfile, AcPInvoke.AC_WIZARD_ACTIVE_PAGE.AC_SET_ACTIVE_MODEM_PAGE, ptr_WindowHandle);
                m_objMainWindow.RefreshComboProfileList();                
                System.Diagnostics.Process.Start("AcWin7Hlpr.exe", "createjumplist");
            }            
        }

        /// <summary>
        /// Refreshes details before the menu decision, so a right-click reflects the current
        /// connection rather than the cached one.
        /// </summary>
        private void EthernetIcon_MouseRightButtonDown(object sender, MouseButtonEventArgs e)
        {
            UpdateConnectionDetails();
            EthernetIcon_MouseLeftButtonDown();
        }
        /// <summary>
        /// Modem counterpart of StartEthernetAnimation. It sets the connected laptop image, the
        /// shared firewall mark and a modem style chosen only by the VPN label test. An unconnected
        /// Ethernet button gets the Eathernet style at half opacity. The disconnect button is
        /// always enabled and shown on this path, with no permission check. Storyboard handling
        /// follows the main window's animation setting, as in the Ethernet method.
        /// </summary>
        public void StartModemAnimation(Boolean bStart)
        {
            if (bStart)
            {
                BitmapImage bitmap = new BitmapImage();

                bitmap.BeginInit();
                if (m_objMainWindow.m_bIsNECmachine)
                {
                    bitmap.UriSource = new Uri("/Images/ThinkPad_ON_Nec.png", UriKind.RelativeOrAbsolute);
                }
                else
                {
                    bitmap.UriSource = new Uri("/Images/ThinkPad_ON.png", UriKind.RelativeOrAbsolute); 
                }
                bitmap.EndInit();
                ImageThinkpad.Source = bitmap;

                if (m_bFirewallEnabledEthernet || m_bFirewallEnabledModem)
                {
                    ImageTPfirewall.Visibility = Visibility.Visible;
                }
                else
                {
                    ImageTPfirewall.Visibility = Visibility.Hidden;
                }


                if (AcPInvoke.CanShowVpnLabel(m_strConnectedModemProfileName))
                {
                    BtnModemConn.Style = (Style)TryFindResource("Modem_Connected_VPN");
                }
                else
                {
                    BtnModemConn.Style = (Style)TryFindResource("Modem_Connected");
                }

                if (false == m_bIsEthernetConnected)
                {
                    BtnEthernetConn.Style = (Style)TryFindResource("Eathernet");
                    BtnEthernetConn.Opacity = 0.5;
                }  

                BtnDiscOtherConnections.IsEnabled = true;
                BtnDiscOtherConnections.Visibility = Visibility.Visible;

                /// Start animation
                if (m_objMainWindow.m_bAnimationsEnabled == true)
                {
                    m_ModemAnimation.Begin(this, true);
                }
                else
                {
                    ellipse_Ethernet.Fill = Brushes.White;
                    m_ModemAnimation.Stop(this);
                }
            }
            else
            {
                m_ModemAnimation.Stop(this);
            }
        }

        public void StartPhoneAnimation(Boolean bStart)
        {
        }

        /// <summary>
        /// With both connections active, the SelectLocation dialog is reused in disconnect mode: it
        /// lists the two profile names, relabels its button, hides both info texts and is shortened
        /// to 150 units. With one connection active, that profile is disconnected directly, and
        /// Ethernet is checked first. Both paths use the cached flags and names without refreshing.
        /// </summary>
        private void BtnDiscOtherConnections_Click(object sender, RoutedEventArgs e)
        {
            if (m_bIsEthernetConnected == true && m_bIsModemConnected == true)
            {
                ArrayList arrlistProfiles = new ArrayList();
                arrlistProfiles.Add(m_strConnectedEthernetProfileName);
                arrlistProfiles.Add(m_strConnectedModemProfileName);

                SelectLocation selLocation = new SelectLocation(m_objMainWindow, arrlistProfiles);
                selLocation.BtnConnect.Content = AccessConnectionsResource.Disconnect;
                selLocation.tbInfo1.Visibility = Visibility.Hidden;
                selLocation.tbInfo2.Visibility = Visibility.Hidden;
                selLocation.Window.Height = 150;
                // Set before ShowDialog because the dialog is modal, so the mode must be in place
                // before it starts handling clicks.
                selLocation.m_bDisconnect = true;
                selLocation.Owner = m_objMainWindow;
                selLocation.ShowDialog();
            }
            else
            {
                if (m_bIsEthernetConnected == true)
                {
                    m_objMainWindow.AcPrfMgr.DisconnectProfile(m_strConnectedEthernetProfileName);
                }
                else if (m_bIsModemConnected == true)
                {
                    m_objMainWindow.AcPrfMgr.DisconnectProfile(m_strConnectedModemProfileName);
                }
            }
        }

        /// <summary>
        /// Order matters: UpdateConnectionDetails must fill the flags, names and adapter settings
        /// before the animation and tooltip methods read them. Each connected adapter gets its
        /// animation and a tooltip built from its summary, and each disconnected one gets its
        /// default style.
        /// </summary>
        public void UpDateConnectionStatus()
        {
            UpdateConnectionDetails();
            
            /// Change the ethernet button and modem button status according to the status of the connection profiles
            if (m_bIsEthernetConnected)
            {
                StartEthernetAnimation(true);
                BtnEthernetConn.ToolTip = SetEthernetSummaryListView();
            }
            else
            {
                SetDefaultStylesForEthernet();
            }

            if (m_bIsModemConnected)
            {
                StartModemAnimation(true);
                BtnModemConn.ToolTip = SetModemSummaryListView();
            }
            else
            {
                SetDefaultStylesForModem();
            }

            // The per-adapter defaults do not touch the laptop image, opacities or disconnect
            // button, so this full reset is needed once nothing is connected.
            if (false == m_bIsEthernetConnected && false == m_bIsModemConnected)
            {
                SetDefaultStyles();
            }
        }

        /// <summary>
        /// Returns the page to its idle look. It stops both storyboards, hides the connection path
        /// and firewall mark, and restores the idle laptop image (NEC variant when flagged). Both
        /// buttons get their base styles at full opacity with no tooltip, the disconnect button is
        /// disabled and hidden, and both glow ellipses become transparent.
        /// </summary>
        public void SetDefaultStyles()
        {
            m_EtherAnimation.Stop(this);
            m_ModemAnimation.Stop(this);

            Path_Connected.Visibility = Visibility.Hidden;
            ImageTPfirewall.Visibility = Visibility.Hidden;

            BitmapImage bitmap = new BitmapImage();
            bitmap.BeginInit();
            if (m_objMainWindow.m_bIsNECmachine)
            {
                bitmap.UriSource = new Uri("/Images/ThinkPad1_Nec.png", UriKind.RelativeOrAbsolute);
            }
            else
            {
                bitmap.UriSource = new Uri("/Images/ThinkPad1.png", UriKind.RelativeOrAbsolute);
            }
            bitmap.EndInit();

            ImageThinkpad.Source = bitmap;

            BtnEthernetConn.Style = (Style)TryFindResource("Eathernet");
            BtnEthernetConn.Opacity = 1;
            BtnEthernetConn.ToolTip = null;

            BtnModemConn.Style = (Style)TryFindResource("Modem");
            BtnModemConn.Opacity = 1;
            BtnModemConn.ToolTip = null;

            BtnDiscOtherConnections.IsEnabled = false;
            BtnDiscOtherConnections.Visibility = Visibility.Hidden;
            
            ellipse_Ethernet.Fill = Brushes.Transparent;
            ellipse_Modem.Fill = Brushes.Transparent;
        }

        /// <summary>
        /// Resets only the Ethernet button and its glow; opacity, the laptop image and the
        /// disconnect button are left for StartModemAnimation or SetDefaultStyles.
        /// </summary>
        public void SetDefaultStylesForEthernet()
        {
            m_EtherAnimation.Stop(this);
            BtnEthernetConn.Style = (Style)TryFindResource("Eathernet");
            BtnEthernetConn.ToolTip = null;
            ellipse_Ethernet.Fill = Brushes.Transparent;
        }

        public void SetDefaultStylesForModem()
        {            
            m_ModemAnimation.Stop(this);
            BtnModemConn.Style = (Style)TryFindResource("Modem");
            BtnModemConn.ToolTip = null;
            ellipse_Modem.Fill = Brushes.Transparent;
        }

        /// <summary>
        /// Clears the cached Ethernet flag and name, then scans the non-hidden locations in order.
        /// It returns true for the first location that is not monitor-mode, is reported connected,
        /// and whose deciding adapter is IEEE 802.3. With one adapter setting, that setting
        /// decides; with several, the one whose PnP ID equals the location's active adapter ID
        /// decides. Example: a connected location with wireless and Ethernet settings counts only
        /// if its active ID matches the Ethernet entry.
        /// </summary>
        public Boolean IsEthernetProfileConnected()
        {
            m_bIsEthernetConnected = false;
            this.m_strConnectedEthernetProfileName = "";

            /// Update connection status
            Array arrNonHiddenLocationList = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            if (arrNonHiddenLocationList != null)
            {
                foreach (String strProfileName in arrNonHiddenLocationList)
                {
                    ACCOMWrapperLib.ACMLOCATION lAcmLocation = m_objMainWindow.AcPrfMgr.GetLocation(strProfileName);

                    // Locations whose m_bIsMonitorModeProfile equals 1 are never taken as the
                    // connected profile.
                    if (lAcmLocation.m_bIsMonitorModeProfile != 1)
                    {
                        Boolean bConnected = false;
                        Boolean bEnduserReqd = false;
                        // Status is queried per location, so every non-monitor location costs one
                        // manager call until a match is found.
                        bConnected = m_objMainWindow.AcPrfMgr.GetProfileStatus(strProfileName, bEnduserReqd);

                        if (bConnected == true)
                        {
                            ACCOMWrapperLib.ACMADPTSETTINGS[] arrAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])lAcmLocation.m_vAdptSettings;
                            if (arrAdptSettings.Length > 0)
                            {
                                if (arrAdptSettings.Length > 1)
                                {
                                    for (int i = 0; i < arrAdptSettings.Length; i++)
                                    {
                                        if (arrAdptSettings[i].m_szPnpId.Equals(lAcmLocation.m_szActiveAdptPnpId))
                                        {
                                            ACCOMWrapperLib.ACM_ADPT_TYPE AdptType = arrAdptSettings[i].m_eAdptType;
                                            if (AdptType == ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023)
                                            {
                                                this.m_bIsEthernetConnected = true;
                                                m_strConnectedEthernetProfileName = strProfileName;
                                                return true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    ACCOMWrapperLib.ACM_ADPT_TYPE AdptType = arrAdptSettings[0].m_eAdptType;
                                    if (AdptType == ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023)
                                    {
                                        this.m_bIsEthernetConnected = true;
                                        m_strConnectedEthernetProfileName = strProfileName;
                                        return true;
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
        /// Runs the same scan as IsEthernetProfileConnected, but matches ACM_ADPT_DIALUP and writes
        /// the modem flag and name.
        /// </summary>
        public Boolean IsModemProfileConnected()
        {
            m_bIsModemConnected = false;
            this.m_strConnectedModemProfileName = "";

            /// Update connection status
            Array arrNonHiddenLocationList = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            if (arrNonHiddenLocationList != null)
            {
                foreach (String strProfileName in arrNonHiddenLocationList)
                {
                    ACCOMWrapperLib.ACMLOCATION lAcmLocation = m_objMainWindow.AcPrfMgr.GetLocation(strProfileName);

                    if (lAcmLocation.m_bIsMonitorModeProfile != 1)
                    {
                        Boolean bConnected = false;
                        Boolean bEnduserReqd = false;
                        bConnected = m_objMainWindow.AcPrfMgr.GetProfileStatus(strProfileName, bEnduserReqd);

                        if (bConnected == true)
                        {                            
                            ACCOMWrapperLib.ACMADPTSETTINGS[] arrAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])lAcmLocation.m_vAdptSettings;
                            if (arrAdptSettings.Length > 0)
                            {
                                if (arrAdptSettings.Length > 1)
                                {
                                    for (int i = 0; i < arrAdptSettings.Length; i++)
                                    {
                                        if (arrAdptSettings[i].m_szPnpId.Equals(lAcmLocation.m_szActiveAdptPnpId))
                                        {
                                            ACCOMWrapperLib.ACM_ADPT_TYPE AdptType = arrAdptSettings[i].m_eAdptType;
                                            if (AdptType == ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_DIALUP)
                                            {
                                                this.m_bIsModemConnected = true;
                                                m_strConnectedModemProfileName = strProfileName;
                                                return true;
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    ACCOMWrapperLib.ACM_ADPT_TYPE AdptType = arrAdptSettings[0].m_eAdptType;
                                    if (AdptType == ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_DIALUP)
                                    {
                                        this.m_bIsModemConnected = true;
                                        m_strConnectedModemProfileName = strProfileName;
                                        return true;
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
        /// Recomputes the state the styling code reads. The three security flags are cleared first,
        /// so a profile that has disconnected cannot leave a stale firewall or 802.1X mark. For
        /// each connected kind, it reloads the location and picks the active adapter settings: the
        /// entry matching the active PnP ID when there are several, otherwise entry 0. The firewall
        /// flag comes from that entry only when its m_bSetSecuritySettings is 1.
        /// </summary>
        public void UpdateConnectionDetails()
        {
            m_bFirewallEnabledEthernet = false;
            m_bFirewallEnabledModem = false;
            m_bWiredOrWLANSecurityEnabled = false;

            /// Set ethernet texts
            if (IsEthernetProfileConnected())
            {
                m_statusAcmLocation = m_objMainWindow.AcPrfMgr.GetLocation(m_strConnectedEthernetProfileName);

                ACCOMWrapperLib.ACMADPTSETTINGS[] arrAcmAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])m_statusAcmLocation.m_vAdptSettings;  
                if(arrAcmAdptSettings != null)
                { 
                    // An empty active PnP ID falls back to the first entry. With no entries, the
                    // whole method returns here, so the modem check below is skipped on that
                    // refresh.
                    if(m_statusAcmLocation.m_szActiveAdptPnpId != "")
                    {
                        // When several settings exist but none matches the active ID, the
                        // previously stored settings stay in place.
                        if (arrAcmAdptSettings.Length > 1)
                        {
                            for (int i = 0; i < arrAcmAdptSettings.Length; i++)
                            {
                                // CompareTo returning 0 means the strings are equal under the
                                // current culture's comparison.
                                if (arrAcmAdptSettings[i].m_szPnpId.CompareTo(m_statusAcmLocation.m_szActiveAdptPnpId) == 0)
                                {
                                    m_sCurrentEthernetAdptSettings = arrAcmAdptSettings[i];
                                    break;
                                }
                            }
                        }
                        else
                        {
                            m_sCurrentEthernetAdptSettings = arrAcmAdptSettings[0];
                        }
                    }
                    else
                    {
                        if(arrAcmAdptSettings.Length > 0)
                        {
                            m_sCurrentEthernetAdptSettings = arrAcmAdptSettings[0];
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                if (m_sCurrentEthernetAdptSettings.m_bSetSecuritySettings == 1)
                {
                    m_bFirewallEnabledEthernet = Convert.ToBoolean(m_sCurrentEthernetAdptSettings.m_bEnableFirewall);
                }

                // The 802.1X flag is read from the location's LAN settings, not the adapter entry,
                // and is set only on the Ethernet path.
                m_bWiredOrWLANSecurityEnabled = Convert.ToBoolean(m_statusAcmLocation.m_acLANSettings.m_bEnableDot1xAuth);
            }

            // Runs after the Ethernet block, so m_statusAcmLocation ends up holding the modem
            // location when both are connected.
            if (IsModemProfileConnected())
            {
                m_statusAcmLocation = m_objMainWindow.AcPrfMgr.GetLocation(m_strConnectedModemProfileName);

                ACCOMWrapperLib.ACMADPTSETTINGS[] arrAcmAdptSettings = (ACCOMWrapperLib.ACMADPTSETTINGS[])m_statusAcmLocation.m_vAdptSettings;
                if(arrAcmAdptSettings != null)
                {
                    if(m_statusAcmLocation.m_szActiveAdptPnpId != "")
                    {
                        if (arrAcmAdptSettings.Length > 1)
                        {
                            for (int i = 0; i < arrAcmAdptSettings.Length; i++)
                            {
                                if (arrAcmAdptSettings[i].m_szPnpId.CompareTo(m_statusAcmLocation.m_szActiveAdptPnpId) == 0)
                                {
                                    m_sCurrentModemAdptSettings = arrAcmAdptSettings[i];
                                    break;
                                }
                            }
                        }
                        else
                        {
                            m_sCurrentModemAdptSettings = arrAcmAdptSettings[0];
                        }
                    }
                    else
                    {
                        if (arrAcmAdptSettings.Length > 0)
                        {
                            m_sCurrentModemAdptSettings = arrAcmAdptSettings[0];
                        }
                        else
                        {
                            return;
                        }
                    }
                }

                if (m_sCurrentModemAdptSettings.m_bSetSecuritySettings == 1)
                {
                    m_bFirewallEnabledModem = Convert.ToBoolean(m_sCurrentModemAdptSettings.m_bEnableFirewall);
                }
            }
        }

        /// This function is called to set the tool tip of the ethernet button
        public String SetEthernetSummaryListView()
        {
            // The tooltip is built as newline-separated lines: the adapter label with its speed,
            // one IP address, and an 802.1X line when that flag is set.
            String strSummaryString = "";
            
            String szAdapterName = AccessConnectionsResource.WIRED_LAN;

            ACCOMWrapperLib.ACMADAPTERINFO adptInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(m_sCurrentEthernetAdptSettings.m_szPnpId);
            // Speed scaling: below 10000 the value is divided by 10 and shown with the KBPS text;
            // otherwise it is divided by 10000 and shown with the MBPS text. Example: 5600 gives
            // 560 KBPS and 1000000 gives 100 MBPS. A speed of zero adds no suffix.
            if (adptInfo.dwSpeed > 0)
            {
                double dblSpeed = 0.0;

                if (adptInfo.dwSpeed < 10000)
                {
                    dblSpeed = (adptInfo.dwSpeed / 10.0);
                    // double.ToString uses the current culture, so a fractional value such as 54.5
                    // may show a comma separator.
                    szAdapterName += (" - " + dblSpeed.ToString() + AccessConnectionsResource.KBPS);
                }
                else
                {
                    dblSpeed = (adptInfo.dwSpeed / 10000.0);
                    szAdapterName += (" - " + dblSpeed.ToString() + AccessConnectionsResource.MBPS);
                }
            }

            strSummaryString = szAdapterName;

            String strIpAddress = "";

            ACCOMWrapperLib.ACMCLANSETTINGS acLANSettings = m_objMainWindow.AcPrfMgr.GetAdaptersIpAddress(m_sCurrentEthernetAdptSettings.m_szPnpId, false);
            // Only the first entry of the static IP array is shown. An empty array shows the
            // not-assigned text, while a null array leaves the IP line blank and also skips the
            // VPN lookup below.
            Array arrStaticIp = acLANSettings.m_acmLANSettings.m_vStaticIp;
            
            if(arrStaticIp != null)
            {
                if (arrStaticIp.Length > 0)
                {
                    foreach (String strAddress in arrStaticIp)
                    {
                        strIpAddress = strAddress;
                        break;
                    }
                }
                else
                {
                    strIpAddress = AccessConnectionsResource.IP_NOT_ASSIGNED;
                }

                Boolean connected = false;
                // The VPN address replaces the adapter address only when the adapter has VPN
                // enabled, this status query with true returns true, and no custom dialer is set.
                // The lookup then goes by phonebook entry name, with true as the second argument.
                connected = m_objMainWindow.AcPrfMgr.GetProfileStatus(m_strConnectedEthernetProfileName, true);

                if (Convert.ToBoolean(m_sCurrentEthernetAdptSettings.m_bEnableVpn) == true && Convert.ToBoolean(connected) == true)
                {
                    ACCOMWrapperLib.ACMVPNSETTINGS VpnSettings = m_sCurrentEthernetAdptSettings.m_VpnSettings;
                    if (VpnSettings.m_szCustomDialer.Length == 0)
                    {
                        ACCOMWrapperLib.ACMCLANSETTINGS acDunLANSettings = m_objMainWindow.AcPrfMgr.GetAdaptersIpAddress(VpnSettings.m_szPhBkEntryName, true);
                        arrStaticIp = acDunLANSettings.m_acmLANSettings.m_vStaticIp;
                        if (arrStaticIp != null && arrStaticIp.Length > 0)
                        {
                            foreach (String strAddress in arrStaticIp)
                            {
                                strIpAddress = strAddress;
                                break;
                            }
                        }
                        else
                        {
                            strIpAddress = AccessConnectionsResource.IP_NOT_ASSIGNED;
                        }
                    }
                }
            }
            // The IP line is always appended, even when empty, so the tooltip always has at least
            // two lines.
            strSummaryString = strSummaryString + "\n" + strIpAddress;

            if (m_bWiredOrWLANSecurityEnabled)
            {
                strSummaryString = strSummaryString + "\n" + AccessConnectionsResource.AUTH_8021X;
            }

            return strSummaryString;
        }

        /// <summary>
        /// This function is called to set the tool tip of the modem button.
        /// </summary>
        /// <returns></returns>
        public String SetModemSummaryListView()
        {
            // Built like the Ethernet summary, starting from the dial-up label, but with no 802.1X
            // line.
            String strSummaryString = "";

            String szStatus = AccessConnectionsResource.OPERATIONAL;
            String szAdapterName = AccessConnectionsResource.DIAL_UP;
            
            ACCOMWrapperLib.ACMADAPTERINFO adptInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(m_sCurrentModemAdptSettings.m_szPnpId);
            // Same scaling as the Ethernet tooltip; for example, 288 gives 28.8 followed by the
            // KBPS text.
            if (adptInfo.dwSpeed > 0)
            {
                double dblSpeed = 0.0;

                if (adptInfo.dwSpeed < 10000)
                {
                    dblSpeed = (adptInfo.dwSpeed / 10.0);
                    szAdapterName += (" - " + dblSpeed.ToString() + AccessConnectionsResource.KBPS);
                }
                else
                {
                    dblSpeed = (adptInfo.dwSpeed / 10000.0);
                    szAdapterName += (" - " + dblSpeed.ToString() + AccessConnectionsResource.MBPS);
                }
            }

            strSummaryString = szAdapterName;

            String strIpAddress = "";

            ACCOMWrapperLib.ACMCLANSETTINGS acLANSettings = m_objMainWindow.AcPrfMgr.GetAdaptersIpAddress(m_sCurrentModemAdptSettings.m_szPnpId, false);
            Array arrStaticIp = acLANSettings.m_acmLANSettings.m_vStaticIp;

            if(arrStaticIp != null)
            { 
                if (arrStaticIp.Length > 0)
                {
                    foreach (String strAddress in arrStaticIp)
                    {
                        strIpAddress = strAddress;
                        break;
                    }
                }
                else
                {
                    strIpAddress = AccessConnectionsResource.IP_NOT_ASSIGNED;
                }

                Boolean connected = false;
                // The VPN address rules match the Ethernet tooltip, using the modem profile's
                // status and VPN settings.
                connected = m_objMainWindow.AcPrfMgr.GetProfileStatus(m_strConnectedModemProfileName, true);

                if (Convert.ToBoolean(m_sCurrentModemAdptSettings.m_bEnableVpn) == true && Convert.ToBoolean(connected) == true)
                {
                    ACCOMWrapperLib.ACMVPNSETTINGS VpnSettings = m_sCurrentModemAdptSettings.m_VpnSettings;
                    if (VpnSettings.m_szCustomDialer.Length == 0)
                    {
                        ACCOMWrapperLib.ACMCLANSETTINGS acDunLANSettings = m_objMainWindow.AcPrfMgr.GetAdaptersIpAddress(VpnSettings.m_szPhBkEntryName, true);
                        arrStaticIp = acDunLANSettings.m_acmLANSettings.m_vStaticIp;
                        if (arrStaticIp != null && arrStaticIp.Length > 0)
                        {
                            foreach (String strAddress in arrStaticIp)
                            {
                                strIpAddress = strAddress;
                                break;
                            }
                        }
                        else
                        {
                            strIpAddress = AccessConnectionsResource.IP_NOT_ASSIGNED;
                        }
                    }
                }
            }

            strSummaryString = strSummaryString + "\n" + strIpAddress;
            return strSummaryString;
        }

        /// <summary>
        /// Returns true when at least one listed IEEE 802.3 adapter has dwStatus 0. This is the
        /// same test GetEthernetAdapterPnpID uses, so the button's enabled state agrees with
        /// whether that method finds an adapter.
        /// </summary>
        public Boolean IsEthernetAdapterFound()
        {
            Boolean bEtherNetFound = false;
            Array arrEthernetAdptPnpIdList = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_IEEE8023);
            if (null != arrEthernetAdptPnpIdList)
            {
                foreach (String strAdapterPnpID in arrEthernetAdptPnpIdList)
                {
                    ACCOMWrapperLib.ACMADAPTERINFO adptInfo = m_objMainWindow.AcPrfMgr.GetAdaptersInfoFromPnpID(strAdapterPnpID);
                    if (adptInfo.dwStatus == 0)
                    {
                        bEtherNetFound = true;
                        break;
                    }
                }
            }
            return bEtherNetFound;
        }

        /// <summary>
        /// Checks only that the dial-up adapter list is non-null and non-empty; unlike the Ethernet
        /// test, it does not look at adapter status.
        /// </summary>
        public Boolean IsModemAdapterFound()
        {
            Boolean bModemFound = false;
            Array arrModemsPnpIdList = m_objMainWindow.AcPrfMgr.GetAdptPnpIdList(ACCOMWrapperLib.ACM_ADPT_TYPE.ACM_ADPT_DIALUP);
           
            if ((null != arrModemsPnpIdList) && (0 < arrModemsPnpIdList.Length))
            {
                bModemFound = true;            
            }
            return bModemFound;
        }
    }
}
