/*
 * Modal picker that lists wide-scan WWAN entries by their Name property and reports the user's
 * choice. After ShowDialog returns true, the caller reads m_nSelectedIndex, an index into the
 * array passed in.
 */
using System.Collections;
using System.Windows;
using System.Windows.Input;

namespace Access_Connections
{
    public partial class WWANWideScanResult : Window
    {
        private Window1 m_objMainWindow = null;
        private ArrayList alWWANWideScanData = new ArrayList();
        /// <summary>
        /// Stays -1 after closing or cancelling, and also after Connect when nothing is selected.
        /// </summary>
        public int m_nSelectedIndex = -1;

        public WWANWideScanResult(Window1 objMainWindow, ArrayList arrData)
        {
            this.InitializeComponent();
            alWWANWideScanData = arrData;
            m_objMainWindow = objMainWindow;
            LBWANTowersList.ItemsSource = arrData;
            // Each item needs a readable Name property, or the list rows show no text.
            LBWANTowersList.DisplayMemberPath = "Name";
        }

        private void WindowClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void BtnConnect_Click(object sender, RoutedEventArgs e)
        {
            m_nSelectedIndex = LBWANTowersList.SelectedIndex;
            // On a window opened with ShowDialog, this closes it and makes ShowDialog return true.
            this.DialogResult = true;
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Frame_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Moves the window while the left button stays held down on the frame.
            this.DragMove();
        }

    }
}
