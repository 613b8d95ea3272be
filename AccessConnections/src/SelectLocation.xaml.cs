/*
 * Shows the given profile names in a list. The connect button follows the selection, and a
 * double-click on a selected name acts like it. Connecting passes the chosen name to the main
 * window's profile manager, then sets DialogResult to true, which closes the dialog; cancel closes
 * it with no result.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Lets the user pick one of several location profiles. The dialog acts on the choice
    /// itself: it connects the profile, or disconnects it when m_bDisconnect is set.
    /// </summary>
    public partial class SelectLocation : Window
    {
        Window1 m_objMainWindow;
        /// <summary>
        /// Read only when connect is pressed, so the caller sets it before ShowDialog.
        /// </summary>
        public bool m_bDisconnect;

        public SelectLocation(Window1 objMainWindow, ArrayList arrProfiles)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            Title = AccessConnectionsResource.AccessConnections;
            BtnConnect.Content = AccessConnectionsResource.Connect;
            BtnCancel.Content = AccessConnectionsResource.CANCEL;
            LBProfiles.ItemsSource = arrProfiles;
        }

        private void LBProfiles_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            BtnConnect.IsEnabled = (LBProfiles.SelectedIndex != -1);
        }

        private void LBProfiles_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (LBProfiles.SelectedIndex != -1)
                BtnConnect_Click(sender, e);
        }

        private void BtnConnect_Click(object sender, RoutedEventArgs e)
        {
            // A selected item that is not a string gives null here, and the click then does
            // nothing.
            string strProfileName = LBProfiles.SelectedItem as string;
            if (null == strProfileName)
                return;
            if (m_bDisconnect)
                m_objMainWindow.AcPrfMgr.DisconnectProfile(strProfileName);
            else
                m_objMainWindow.AcPrfMgr.ConnectProfile(strProfileName);
            DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
    }
}
