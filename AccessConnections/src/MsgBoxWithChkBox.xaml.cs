using System.Windows;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Asks whether the wireless radio may be turned on. Yes returns true; with "do not show
    /// again" checked, Yes is also remembered (RadioMsgBoxRequired = 1), and ViewWirelessLAN
    /// then turns the radio on without asking.
    /// </summary>
    public partial class MsgBoxWithChkBox : Window
    {
        Window1 m_objMainWindow;

        public MsgBoxWithChkBox(Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            Title = AccessConnectionsResource.AccessConnections;
            tbMessage.Text = AccessConnectionsResource.TURN_RADIO_ON_MSG;
            BtnYes.Content = AccessConnectionsResource.YES;
            BtnNo.Content = AccessConnectionsResource.NO;
        }

        private void BtnYes_Click(object sender, RoutedEventArgs e)
        {
            if (true == ChkDoNotShowAgain.IsChecked)
            {
                RegHlpr regHelper = new RegHlpr(m_objMainWindow);
                regHelper.SetRadioMsgBoxRequired(1);
            }
            DialogResult = true;
        }

        private void BtnNo_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
