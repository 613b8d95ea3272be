using System.Windows;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Busy window shown on its own thread while a Bluetooth transfer runs; the caller sets
    /// BTPrgBarInfo and ends the thread when the transfer is over. The title is the one
    /// TransferDeviceFiles looks for with FindWindow.
    /// </summary>
    public partial class BTProgressBar : Window
    {
        public BTProgressBar()
        {
            InitializeComponent();
            Title = AccessConnectionsResource.BT_BLUETOOTH;
        }
    }
}
