/*
 * Dialog that, when Save is clicked, writes the typed SSID and password straight into the shared
 * manager's Configuration and then closes. ToSaveChanges tells the code that opened it which way
 * the dialog was closed.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for SetSoftAPBasicInfo.xaml
    /// </summary>
    public partial class SetSoftAPBasicInfo : Window
    {
        private bool m_bToSaveChanges;
        private CSoftAPManager m_oSoftAPManager;

        public SetSoftAPBasicInfo(CSoftAPManager oSoftAPManager)
        {
            InitializeComponent();
            this.m_oSoftAPManager = oSoftAPManager;
        }

        public bool ToSaveChanges
        {
            get { return m_bToSaveChanges; }
        }

        private void buttonSave_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // The values go into the manager's live Configuration, so they are visible to
                // other readers before anything is sent to the wrapper.
                this.m_oSoftAPManager.Configuration.SSID = textboxSSID.Text;
                this.m_oSoftAPManager.Configuration.Password = textboxPassword.Text;
                this.m_bToSaveChanges = true;
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        private void buttonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Cancel writes nothing into Configuration. Closing through the title bar also
                // leaves this flag false, its default.
                this.m_bToSaveChanges = false;
                this.Close();
            }
            catch (Exception)
            {
            }
        }
    }
}
