/*
 * Shows and edits a settings page whose network and notification options are stored as bit-flag
 * words. On load it checks for wireless adapters, restricts controls for limited users, and fills
 * the checkboxes from words read through RegHlpr. It disables the whole page when the CCP app
 * flags deny changes to global settings. OK validates the profile-aging day count, then rewrites
 * each word from a fresh read so unrelated bits survive, while Cancel re-reads the stored values.
 * The day-count box takes only numeric characters and strips spaces, opening a popup whenever
 * input is rejected.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ACCOMWrapperLib;
using Access_Connections.Resource;

/// <summary>
/// Basic settings page ( tools )
/// </summary>

namespace Access_Connections {
    public partial class ToolsBasic : System.Windows.Controls.Page {
        /// <summary>
        /// Masks for the network options word; the notification masks below reuse the same low bit
        /// positions in a separate word, so the two sets must not be applied to the wrong word.
        /// </summary>
        public const int AC_ALLOW_ALL_USERS_TO_APPLY_BIT    = 1 << 0;
        public const int AC_ENABLE_AUTO_RADIO_CONTROL       = 1 << 5;
        public const int AC_ALLOW_PRFAPPLY_THRU_FNF5_BIT    = 1 << 6;
        public const int AC_ENABLE_AUTODEL_PROFILES         = 1 << 7;
        public const int AC_DISABLE_ETHERNET_ADAPTER        = 1 << 8;
        //
        // Notification options
        //
        public const int AC_SHOW_ACSTATUS_ICON_IN_TRAY_BIT  = 1 << 0;
        public const int AC_SHOW_WL_ICON_IN_TRAY_BIT        = 1 << 1;
        public const int AC_DISPLAY_PROGRESS_INDICATOR_BIT  = 1 << 2; // don't use
        public const int AC_SHOW_AC_GAUGE_BIT               = 1 << 3;
        //
        // CCP flags
        public const uint CCP_DENY_CHANGES_TO_GLOBAL_SETTINGS = 0x1;
         
        /// <summary>
        /// Constructor
        /// </summary>
         public ToolsBasic( Window1 objMainWindow ) {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            _cRegHlpr = new RegHlpr( m_objMainWindow );
        }

        //
        // private member variables
        Window1 m_objMainWindow;
        /// <summary>
        /// Set on each page load and read by EnableDisableControls to decide whether the
        /// radio-control checkbox can be used.
        /// </summary>
        bool    _bWLanCardFound = false;
        RegHlpr _cRegHlpr;

        private void Page_Loaded(object sender, RoutedEventArgs e) {
            ViewWirelessLAN cViewWirelessLAN     = new ViewWirelessLAN( m_objMainWindow );
            AcAllWlanAdptsInfo stWirelessAdptInfo = cViewWirelessLAN.GetAllWlanAdaptersInfo();

            // With zero adapters reported, the flag stays false and the radio-control checkbox is
            // disabled.
            _bWLanCardFound = (stWirelessAdptInfo.nNumOfWLAdapters > 0 ) ? true : false;
            EnableDisableControls();
            UpdateNetworkOptions();
            UpdateNotificationsOptions();
            // Runs last so a CCP denial disables the entire page regardless of the per-control
            // states set above.
            this.IsEnabled = !IsGlobalSettingsDisabled();
        }

        void EnableDisableControls() {
            ChkWlanRadControl.IsEnabled       = _bWLanCardFound;

            // Checked after the adapter test, so for a limited user it overrides that result and
            // leaves the radio-control checkbox disabled even when an adapter exists.
            if (m_objMainWindow.m_bLimitedUser) {
                ChkWlanRadControl.IsEnabled = false;
                ChkProfileAging.IsEnabled = false;
                tbNoOfDays.IsEnabled = false;
                ChkAcTrayIcon.IsEnabled = false;
                ChkAcGauge.IsEnabled = false;
                BtnOK.IsEnabled = false;
                BtnCancel.IsEnabled = false;
            }
        }

        void UpdateNetworkOptions() {
            int nNetworkOptions = _cRegHlpr.GetNetworkOptions();

            // For example, an options word of 0xA0 has bits 5 and 7 set, so both the radio-control
            // and profile-aging boxes come up checked.
            ChkWlanRadControl.IsChecked  = ( (nNetworkOptions & AC_ENABLE_AUTO_RADIO_CONTROL) > 0 ) ? true : false;
            ChkProfileAging.IsChecked    = ( (nNetworkOptions & AC_ENABLE_AUTODEL_PROFILES) > 0 )   ? true : false;
            int noOfDays                 = _cRegHlpr.GetNoOfProfileAgingDays();
            tbNoOfDays.Text              = noOfDays.ToString();
        }

        void UpdateNotificationsOptions() {
            int nNotificationOptions = _cRegHlpr.GetNotificationOptions();
            ChkAcTrayIcon.IsChecked = ((nNotificationOptions & AC_SHOW_ACSTATUS_ICON_IN_TRAY_BIT) > 0) ? true : false;
            // The gauge box reflects a live query rather than the gauge bit in the stored
            // notification word.
            ChkAcGauge.IsChecked = AcPInvoke.IsAcGaugeShown();
        }

        void SetNetworkOptions() {
            int nNetworkOptions = _cRegHlpr.GetNetworkOptions();
            uint uiNetworkOptions;

            bool bOldWlanRadCtrlChk = ((nNetworkOptions & AC_ENABLE_AUTO_RADIO_CONTROL) > 0) ? true : false;
            bool bOldProfileAgingChk = ((nNetworkOptions & AC_ENABLE_AUTODEL_PROFILES) > 0) ? true : false;

            // The casts assume both checkboxes hold true or false rather than the indeterminate
            // null state.
            bool bWlanRadCtrlChk = (bool)ChkWlanRadControl.IsChecked;
            bool bProfileAgingChk = (bool)ChkProfileAging.IsChecked;
            
            // wlan radio ctrl
            if (bWlanRadCtrlChk) {
                // A bit changes only when the checkbox differs from the stored state, which is why
                // the subtraction below clears it: it runs only when the bit is known set, so 0xA0
                // minus 0x20 gives 0x80.
                if (!bOldWlanRadCtrlChk)
                    nNetworkOptions |= AC_ENABLE_AUTO_RADIO_CONTROL;
            } else {
                if (bOldWlanRadCtrlChk)
                    nNetworkOptions-= AC_ENABLE_AUTO_RADIO_CONTROL;
            }

            if (bProfileAgingChk) {
                if (!bOldProfileAgingChk)
                    nNetworkOptions |= AC_ENABLE_AUTODEL_PROFILES;

                // Convert.ToUInt32 relies on BtnOK_Click having already confirmed the text parses
                // as a nonzero uint.
                string str = tbNoOfDays.Text;
                if (str.Length > 0) {
                    uint dwData = Convert.ToUInt32(str);
                    _cRegHlpr.SetNoOfProfileAgingDays(dwData);
                }
            } else {
                if (bOldProfileAgingChk)
                    nNetworkOptions -= AC_ENABLE_AUTODEL_PROFILES;
             }

            // Reports the old and new radio-control states as 0 or 1; the call is made even when
            // the state did not change.
            m_objMainWindow.AcPrfMgr.NotifyOptionChanged((eMOptionFlag)0x1, Convert.ToUInt32(bOldWlanRadCtrlChk), Convert.ToUInt32(bWlanRadCtrlChk));            
            uiNetworkOptions = (uint)nNetworkOptions;
            _cRegHlpr.SetNetworkOptions(uiNetworkOptions);
        }

        void SetNotificationOptions() {
            int nNotificationOptions    = _cRegHlpr.GetNotificationOptions();            
            bool bOldShowACStatusInTray = ((nNotificationOptions & AC_SHOW_ACSTATUS_ICON_IN_TRAY_BIT) > 0)? true : false;
            bool bOldShowAcGauge        = ((nNotificationOptions & AC_SHOW_AC_GAUGE_BIT) > 0) ? true : false;

            bool bShowAcStatus          = (bool)ChkAcTrayIcon.IsChecked;
            bool bShowAcGauge = (bool)ChkAcGauge.IsChecked;
            
            // Ac Gauge Option
            if (bShowAcGauge) {
                if (!bOldShowAcGauge)
                    nNotificationOptions |= AC_SHOW_AC_GAUGE_BIT;
            } else {
                if (bOldShowAcGauge)
                    nNotificationOptions -= AC_SHOW_AC_GAUGE_BIT;
            }

            if (bShowAcStatus) {
                if (!bOldShowACStatusInTray)
                    nNotificationOptions |= AC_SHOW_ACSTATUS_ICON_IN_TRAY_BIT;
            } else {
                // The decrement clears bit 0 because the status-icon mask is 1 and this branch
                // runs only when that bit is set.
                if (bOldShowACStatusInTray)
                    nNotificationOptions--;
            }
           
            // The tray icon is shown or hidden immediately, before the new word is written to
            // storage.
            AcPInvoke.ApplyNotificationOptionsForWpf(bShowAcStatus); //for show/hide status icon
            uint uiNotificationOptions = (uint)nNotificationOptions;

            _cRegHlpr.SetNotificationOptions(uiNotificationOptions);
            // The helper process is started on every save, with a show or hide argument chosen
            // from the gauge checkbox.
            if (bShowAcGauge)
                System.Diagnostics.Process.Start("AcWin7Hlpr.exe", "showdeskbandwin");
            else
                System.Diagnostics.Process.Start("AcWin7Hlpr.exe", "hidedeskband");

        }

        /// <summary>
        /// Basic settings has been changed. Activate tab buttons  ( OK / cancel )
        /// </summary>
        private void ChkBox_Click( object sender, RoutedEventArgs e ) {
            BtnOK.IsEnabled = true;
            BtnCancel.IsEnabled = true;
        }

        /// <summary>
        /// Save network and notification settings into registry
        /// </summary> 
        private void BtnOK_Click( object sender, System.Windows.RoutedEventArgs e ) {

            if ((bool)ChkProfileAging.IsChecked) {
                bool bNullOrZeroValue = false;
                string str = tbNoOfDays.Text;
                if (str.Length > 0) {
                    uint dwData;
                    // TryParse fails on text like "99999999999" that overflows uint, and zero is
                    // rejected too, so the value must lie from 1 to uint.MaxValue; when aging is
                    // unchecked none of this is checked.
                    if (!uint.TryParse(str, out dwData) || dwData == 0) {
                        bNullOrZeroValue = true;
                    }
                } else {
                    bNullOrZeroValue = true;
                }
                if (bNullOrZeroValue) {
                    MessageBox.Show(m_objMainWindow, AccessConnectionsResource.INVALID_RANGE, AccessConnectionsResource.AccessConnections, MessageBoxButton.OK, MessageBoxImage.Error);
                    tbNoOfDays.Focus();
                    return;
                }
            }            
            // Both writers re-read their option words, so they can run in either order without
            // losing bits.
            SetNetworkOptions();
            SetNotificationOptions();
        }

        /// <summary>
        /// Undo changes from basic settings
        /// </summary>
        private void BtnCancel_Click( object sender, System.Windows.RoutedEventArgs e ) {
            // Re-reading the stored words undoes unsaved edits, including the day-count text,
            // which UpdateNetworkOptions resets.
            EnableDisableControls();
            UpdateNetworkOptions();
            UpdateNotificationsOptions();
        }

        private void tbNoOfDays_TextChanged(object sender, TextChangedEventArgs e) {
            string str = tbNoOfDays.Text;
            int nIndex = 0;
            // The index advances only when no character is removed, since a removal shifts the
            // next character into the same position; "1 2" becomes "12" after one removal.
            while (nIndex < str.Length) {
                if (str[nIndex] == ' ') {
                    popupUnacceptChar.IsOpen = true;
                    str = str.Remove(nIndex, 1);
                    continue;
                }
                else
                    nIndex++;
            }
            // Assigning Text can raise this handler again; that pass finds no spaces and leaves
            // the text as it is.
            tbNoOfDays.Text = str;
            BtnOK.IsEnabled      = true;
            BtnCancel.IsEnabled  = true;
        }

        private bool IsGlobalSettingsDisabled() {
            uint uiData = 0x00;
            uint dwAppFlags = 0x00;
            uint dwMask = 0x00;
            // Only the app flags are tested; the mask and data outputs are not used.
            m_objMainWindow.AcPrfMgr.ReadCCPSettings (out dwAppFlags,out dwMask,out uiData);
            bool bGlobalSettingDisabled = ((dwAppFlags & CCP_DENY_CHANGES_TO_GLOBAL_SETTINGS) > 0) ? true : false;
            return bGlobalSettingDisabled;
        }

        private void tbNoOfDays_PreviewTextInput(object sender, TextCompositionEventArgs e) {
            popupUnacceptChar.IsOpen = false;

            // Any non-numeric character rejects the whole composition, so the text never changes
            // and the popup explains why.
            e.Handled = !AreAllValidNumericChars(e.Text);
            if (e.Handled)
                popupUnacceptChar.IsOpen = true;

            base.OnPreviewTextInput(e);
        }

        public bool AreAllValidNumericChars(string str) {
            bool ret = true;
            int length = str.Length;

            for (int i = 0; i < length; i++) {
                Char ch = str[i];
                // Char.IsNumber also accepts non-ASCII numerals such as fractions, which the
                // TryParse check in BtnOK_Click later rejects; an empty string yields true.
                ret &= Char.IsNumber(ch);
            }
            return ret;
        }
    }
}
