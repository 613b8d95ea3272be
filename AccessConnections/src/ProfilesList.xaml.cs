/*
 * A page listing the non-hidden profiles from the main window's profile manager, with one action
 * button that works on the selected row according to the mode passed in. Page_Loaded labels the
 * button for the mode and fills the list. Each row is a ListViewItem whose Content is
 * LVProfilesListBindingData holding the name, whether the first adapter matches the constructor's
 * adapter type, a type label and an adapter description. The button edits in mode 1, deletes after
 * confirmation in mode 0, disconnects in mode -2 and connects otherwise, and Cancel goes back in
 * the frame that matches the mode.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using ACCOMWrapperLib;
using Access_Connections.Resource;
namespace Access_Connections
{
    public partial class ProfilesList : System.Windows.Controls.Page
    {
        Window1 m_objMainWindow;
        /// <summary>
        /// Compared with each profile's first adapter type to mark rows as active.
        /// </summary>
        private ACM_ADPT_TYPE _eAdptType;
        int nMode;
        //Mode if for moving the UI from “My Locations” to “Connect to Advanced”/ “Disconnect”
        //IsEditOneDeleteIsZeroAdptIsMinusOne
        //Mode=1 i.e., Edit=1 from ConnectingInternet vertical
        //Mode=0 i.e. Delete=0 from RemoveProfile vertical
        //Mode=-1    from ACM_ADPT_TYPE_NONE – to move the UI from “My Locations” – click Connect to [Advanced]
        //Mode=-2    from ACM_ADPT_TYPE_NONE – to move the UI from “My Locations” – click Disconnect

        System.Collections.ArrayList _arrLVdisplay = new System.Collections.ArrayList();

        /// <summary>
        /// Lists the non-hidden profiles. The mode decides whether the button edits, deletes,
        /// connects or disconnects the selected one.
        /// </summary>
        public ProfilesList(Window1 objMainWindow, ACM_ADPT_TYPE AdptType, int nEditIsOneDeleteIsZeroAdptIsMinusOne)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            _eAdptType = AdptType;
            nMode = nEditIsOneDeleteIsZeroAdptIsMinusOne;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            // Modes other than 1 and 0 keep the "Click here" border, and the Connect label except
            // mode -2, which disconnects.
            switch (nMode)
            {
                // Mode -2 only changes the label, so the "Click here" border stays visible.
                case -2:
                    BtnConnect.Content = AccessConnectionsResource.Disconnect;
                    break;
                case 1:
                    BorderCllkHere.Visibility = Visibility.Hidden;
                    BtnConnect.Content = AccessConnectionsResource.EDIT;
                    break;
                case 0:
                    BorderCllkHere.Visibility = Visibility.Hidden;
                    BtnConnect.Content = AccessConnectionsResource.DELETE;
                    break;
            }
            FillProfilesList(); 
        }

        private void FillProfilesList()
        {
            // A null result leaves the list empty rather than failing.
            Array arrLocationNames = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            System.Collections.ArrayList arrLVData = new System.Collections.ArrayList();
            // The source is detached before rebuilding, and the new list is bound at the end.
            LVProfilesList.ItemsSource = null;
            if (null != arrLocationNames)
            {
                foreach (string sLocationName in arrLocationNames)
                {
                    ACMLOCATION location = m_objMainWindow.AcPrfMgr.GetLocation(sLocationName);
                    ACMADPTSETTINGS[] vAdptSettings = (ACMADPTSETTINGS[])location.m_vAdptSettings;
                    string sAdptTypeString = "", sAdptDesp = "";

                    if (vAdptSettings != null && vAdptSettings.Length > 0)
                    {
                        // A profile with more than one adapter is labelled as multiple and gets an
                        // empty description. A profile with one adapter gets a label for its type,
                        // with UNKNOWN for unlisted types, plus that adapter's description.
                        if (vAdptSettings.Length > 1)
                        {
                            sAdptTypeString = AccessConnectionsResource.MULTI;
                        }
                        else
                        {
                            sAdptDesp = vAdptSettings[0].m_szAdptDescr.ToString();
                            switch (vAdptSettings[0].m_eAdptType)
                            {
                                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_ETHERNET:
                                    sAdptTypeString = AccessConnectionsResource.LAN;
                                    break;
                                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_WIRELESS_LAN:
                                    sAdptTypeString = AccessConnectionsResource.WLAN;
                                    break;
                                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_XDSL:
                                    sAdptTypeString = AccessConnectionsResource.ADSL;
                                    break;
                                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_MODEM:
                                    sAdptTypeString = AccessConnectionsResource.MODEM;
                                    break;
                                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_WIRELESS_WAN:
                                    sAdptTypeString = AccessConnectionsResource.WWAN;
                                    break;
                                default:
                                    sAdptTypeString = AccessConnectionsResource.UNKNOWN;
                                    break;
                            }
                        }
                    }
                    // A row is active only when its first adapter's type equals _eAdptType. For
                    // example, on a page opened for wireless LAN, a profile whose first adapter is
                    // Ethernet is not active.
                    bool bActiveLocation = vAdptSettings.Length > 0 && vAdptSettings[0].m_eAdptType == _eAdptType;
                    #region Create list item
                    LVProfilesListBindingData lvData = new LVProfilesListBindingData(true, sLocationName, bActiveLocation,
                        sAdptTypeString, sAdptDesp);
                    System.Windows.Controls.ListViewItem item = new ListViewItem();
                    // In mode -1, inactive rows are disabled, so only profiles for the requested
                    // adapter type can be picked to connect; the other modes leave every row
                    // enabled.
                    if (nMode == -1)
                        item.IsEnabled = bActiveLocation;
                    item.Content = lvData;
                    #endregion //
                    arrLVData.Add(item);
                }
            }

            _arrLVdisplay = arrLVData;
            LVProfilesList.ItemsSource = _arrLVdisplay;
            // Clearing the selection makes the button do nothing until a row is chosen again.
            LVProfilesList.SelectedIndex = -1;
        }

        private void BtnConnect_Click(object sender, RoutedEventArgs e)
        {
            // SelectedIndex -1 means nothing is selected, so the click is ignored.
            if (LVProfilesList.SelectedIndex != -1)
            {
                System.Windows.Controls.ListViewItem item = (System.Windows.Controls.ListViewItem)LVProfilesList.SelectedItem;
                LVProfilesListBindingData iData = (LVProfilesListBindingData)item.Content;

                switch (nMode)
                {
                    case 1:
                        if (iData.ProfileName != "")
                        {
                            #region Invoke AC API to launch property window 
                            // The main window's native handle is passed to the native edit sheet
                            // as a 64-bit number together with the profile name.
                            Int64 hwnd = new System.Windows.Interop.WindowInteropHelper(m_objMainWindow).Handle.ToInt64();

                            AcPInvoke.LaunchEditPropSheetForWpf(iData.ProfileName, 1, hwnd);
                            
                            #endregion // Invoke AC API to launch property window
                        }
                        break;
                    case 0:
                        if (iData.ProfileName != "")
                        {
                            MessageBoxButton button = MessageBoxButton.OKCancel;
                            MessageBoxResult result = MessageBox.Show(m_objMainWindow, AccessConnectionsResource.WARN_DELETE_PROFILE, 
                                AccessConnectionsResource.AccessConnections, button);

                            // Deletes only on OK, then refreshes the main window's combo and this
                            // list so the profile disappears from both.
                            if (result == MessageBoxResult.OK)
                            {
                                m_objMainWindow.AcPrfMgr.DeleteLocation(iData.ProfileName);
                                m_objMainWindow.RefreshComboProfileList();
                                FillProfilesList();
                            }
                        }
                        break;
                    case -2:
                        // Disconnect and connect act on the profile name only; the list is not
                        // refilled afterwards.
                        m_objMainWindow.AcPrfMgr.DisconnectProfile(iData.ProfileName);
                        break;
                    // Mode -1 and any other value not handled above connect the profile.
                    default:
                        m_objMainWindow.AcPrfMgr.ConnectProfile(iData.ProfileName);
                        break;
                }
            }
        }

        private void hlClickHere_Click(object sender, RoutedEventArgs e)
        {

        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Modes 0 and 1 go back in the location-settings frame, and every other mode goes back
            // in the connect-to-internet frame.
            switch (nMode)
            {
                case 0: // Remove
                case 1: // Edit
                    m_objMainWindow.FrameMyLocSettings.GoBack();
                    break;
                default: // Connect to
                    m_objMainWindow.FrameConnectToInternet.GoBack();
                    break;
            }
        }
    }
}
