using System.Windows;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Tells the user why the mobile hotspot cannot start; the message is given by the caller.
    /// </summary>
    public partial class SoftAPCommonPrompt : Window
    {
        public SoftAPCommonPrompt(string strMessage)
        {
            InitializeComponent();
            Title = AccessConnectionsResource.AccessConnections;
            tbMessage.Text = strMessage;
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
