/*
 * Asks which network families a WWAN wide scan covers. OK copies each checked box into its public
 * flag and ends ShowDialog with true, while cancel or the close button closes the window with no
 * result.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Runtime.InteropServices;
using ACCOMWrapperLib;
using System.Globalization;
using Access_Connections.Resource;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Xml.Schema;
using System.Collections;

namespace Access_Connections
{
    public partial class WWANWideScanInfo : Window
    {
        Window1 m_objMainWindow = null;
        public bool m_bIsCDMASearched;
        public bool m_bIsUMTSSearched;

        public WWANWideScanInfo(Window1 objMainWindow) {
            this.InitializeComponent();
                        m_objMainWindow = objMainWindow;
        }

        private void WindowClose_Click(object sender, RoutedEventArgs e){
            this.Close();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e){

                // The flags are only ever set here, never cleared, so an unchecked box leaves its
                // flag at false.
                if (true == ChkCDMA.IsChecked)
                    m_bIsCDMASearched = true;

                if (true == ChkUMTS.IsChecked)
                    m_bIsUMTSSearched = true;
              
                DialogResult = true;
            
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e){
            this.Close();
        }

        /// <summary>
        /// Both boxes share this handler: OK is enabled only while at least one box is checked, and
        /// an indeterminate box counts as unchecked.
        /// </summary>
        private void ChkCDMA_ChkUMTS_Click(object sender, RoutedEventArgs e){
            if (true == ChkCDMA.IsChecked ||
                true == ChkUMTS.IsChecked)
            {
                BtnOK.IsEnabled = true;
            }
            else
                    BtnOK.IsEnabled = false;
        }

        private void Frame_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e){
            DragMove();
        }

    }
}
