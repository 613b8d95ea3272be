/*
 * A WPF dialog that edits a soft access point configuration on a working copy and writes it back
 * to the manager only when the user confirms and the copy passes validation. The constructor
 * builds a local CSoftAPConfig from the manager's Configuration, sets localized labels, then binds
 * that copy as the DataContext so the form's controls edit it. Save asks for confirmation, clears
 * IsDefault, checks IsValid, copies the local values into the manager's Configuration and calls
 * SaveSoftAPConfig before closing. Cancel closes without touching the manager. Each event handler
 * and helper catches and discards any exception.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ACCOMWrapperLib;
using Access_Connections.Resource;


namespace Access_Connections
{
    public partial class ConfigSoftAP : Window
    {
        public ConfigSoftAP(CSoftAPManager oSoftAPManager)
        {
            InitializeComponent();

            this.m_oSoftAPManager = oSoftAPManager;

            // The form binds to this object, not to the manager's Configuration, so edits reach
            // the manager only through the Copy call in Save.
            this.m_oLocalSoftAPConfig = new CSoftAPConfig(this.m_oSoftAPManager.Configuration);
            this.__InitUINLS();
            this.__UpdateUI();
        }

        public bool ToSaveChanges
        {
            get
            {
                // Returns false in every case, whether or not Save ran.
                return false;
            }
        }

        #region Events

        private void buttonSave_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {

                MessageBoxResult res = MessageBox.Show(this, AccessConnectionsResource.CHANGE_CONFIGURATION_AND_RESTART_SOFTAP,
                    AccessConnectionsResource.SOFTAP_RESTARTS, MessageBoxButton.YesNo, MessageBoxImage.Question);

                // Answering No returns before anything changes, so both the local copy and the
                // manager keep their values.
                if (MessageBoxResult.No == res)
                {
                    return;
                }

                // IsDefault is cleared before validation, so a failed IsValid check still leaves
                // the local copy marked non-default, while the manager stays untouched.
                this.m_oLocalSoftAPConfig.IsDefault = false;

                if (false == this.m_oLocalSoftAPConfig.IsValid)
                {
                    MessageBox.Show(AccessConnectionsResource.INPUT_VALID_SSID_AND_PASSWORD,
                        AccessConnectionsResource.CONFIGURATION, MessageBoxButton.OK, MessageBoxImage.Exclamation);
                    return;
                }

                // Copy runs before SaveSoftAPConfig so the saved configuration includes the edits.
                // If SaveSoftAPConfig throws, the catch keeps the dialog open, but the manager's
                // Configuration already holds the new values.
                this.m_oSoftAPManager.Configuration.Copy(this.m_oLocalSoftAPConfig);

                this.m_oSoftAPManager.SaveSoftAPConfig();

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
                this.Close();
            }
            catch (Exception)
            {
            }
        }

        #endregion

        #region Internal Class Data

        private CSoftAPManager m_oSoftAPManager;
        private CSoftAPConfig m_oLocalSoftAPConfig;

        #endregion

        #region Development Helper Methods

        private void __InitUINLS()
        {
            try
            {
                this.Title = AccessConnectionsResource.CONFIGURATION;
                this.textblockSSID.Text = AccessConnectionsResource.SSID;
                this.checkboxHexSSID.Content = AccessConnectionsResource.HEX;
                this.textblockSecurity.Text = AccessConnectionsResource.SECURITY;
                this.textblockPassword.Text = AccessConnectionsResource.PASSWORD;
                this.checkboxHexPassword.Content = AccessConnectionsResource.HEX;
                this.checkboxIsAutoRefuseEnbaled.Content = AccessConnectionsResource.REFUSE_CLIENT_MACHINES;
                this.checkboxIsAutoRestartEnbaled.Content = AccessConnectionsResource.ENABLE_AUTO_RESTART;
                this.expanderDHCP.Header = AccessConnectionsResource.DHCP_SETTINGS;
                this.textblockStartDHCPIP.Text = AccessConnectionsResource.IP_START_ADDRESS;
                this.textblockEndDHCPIP.Text = AccessConnectionsResource.IP_END_ADDRESS;
                this.textblockLeasePeriod.Text = AccessConnectionsResource.LEASE_PERIOD;
                this.textblockLeasePeriodUnit.Text = AccessConnectionsResource.DAYS;
                this.buttonSave.Content = AccessConnectionsResource.SAVE;
                this.buttonCancel.Content = AccessConnectionsResource.CANCEL;
            }
            catch (Exception)
            {
            }
        }

        void __UpdateUI()
        {
            try
            {
                // Clearing DataContext first makes the bindings re-read the object even when the
                // same reference is assigned again.
                this.DataContext = null;
                this.DataContext = this.m_oLocalSoftAPConfig;
            }
            catch (Exception)
            {
            }
        }

        #endregion

    }


}
