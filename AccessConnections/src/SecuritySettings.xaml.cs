/*
 * A dialog that edits three flags: disable file and printer sharing, disable internet connection
 * sharing, and enable the firewall. The constructor stores the starting values in public fields
 * and Window_Loaded copies them into the checkboxes. OK copies the checkbox states back, sets
 * DialogResult to true and closes, so callers read the fields after a true result. Cancel only
 * closes, which leaves the fields unchanged. Setting DialogResult requires the window to have been
 * opened with ShowDialog.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Access_Connections
{
    public partial class SecuritySettings : Window
    {
        Window1 m_objMainWindow;
        public bool m_bDisableFileSharing;
        public bool m_bEnableFirewall;
        public bool m_bDisableInetCxnSharing;

        /// <summary>
        /// The arguments come in the order file and printer sharing, connection sharing, firewall,
        /// which differs from the order the fields are declared in.
        /// </summary>
        public SecuritySettings(Window1 objMainWindow, bool bDisableFilePrinter, bool bDisableIntConnShare, bool bEnableWindowsFirewall)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            m_bDisableFileSharing = bDisableFilePrinter;
            m_bDisableInetCxnSharing = bDisableIntConnShare;
            m_bEnableFirewall = bEnableWindowsFirewall;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // The fields are overwritten only here, so Cancel or the window close keeps the values
            // given to the constructor.
            m_bDisableFileSharing = ChkDisableFileNprinterSharing.IsChecked.Value;
            m_bDisableInetCxnSharing = ChkDisableIntConnSharing.IsChecked.Value;
            m_bEnableFirewall = ChkWindowsFirewall.IsChecked.Value;
            this.DialogResult = true;
            this.Close();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            ChkDisableFileNprinterSharing.IsChecked = m_bDisableFileSharing;
            ChkDisableIntConnSharing.IsChecked = m_bDisableInetCxnSharing;
            ChkWindowsFirewall.IsChecked = m_bEnableFirewall;
            // If Limited user, disable buttons
            if(m_objMainWindow.m_bLimitedUser)
            {
                ChkDisableFileNprinterSharing.IsEnabled = false;
                ChkDisableIntConnSharing.IsEnabled = false;
                ChkWindowsFirewall.IsEnabled = false;
            }
        }
        private void Frame_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
