using System.Windows;

namespace Access_Connections
{
    /// <summary>
    /// Asks for the key of a WEP or PSK network. The caller reads TxtPassword after ShowDialog
    /// returns true and builds the profile from it.
    /// </summary>
    public partial class WLPassphrase : Window
    {
        public WLPassphrase()
        {
            InitializeComponent();
            Title = Access_Connections.Resource.AccessConnectionsResource.PASSWORD;
            BtnCancel.Content = Access_Connections.Resource.AccessConnectionsResource.CANCEL;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Closing without a DialogResult makes ShowDialog return false: no profile is made.
            Close();
        }
    }
}
