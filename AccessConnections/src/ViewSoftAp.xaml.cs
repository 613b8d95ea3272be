/*
 * Code-behind for a WPF page that starts and stops a software access point through one shared
 * CSoftAPManager, edits its SSID and password, and lists connected clients with a per-client
 * disconnect button. Slow manager calls (status refresh, start/stop toggle, client disconnect)
 * each run on their own BackgroundWorker. The manager is passed as the worker argument, and each
 * completion handler refreshes the controls on the UI thread. Edits in the text boxes and check
 * box are written straight into the manager's Configuration and saved at once. __UpdateUI is the
 * central refresh: it reloads the fields, recomputes which warnings show, and sets the switch
 * button's state and label.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.ComponentModel;
using System.Windows.Media.Animation;
using System.Collections.Generic;

namespace Access_Connections
{
    public partial class ViewSoftAP : System.Windows.Controls.Page
    {
        #region Member Variables

        /// <summary>
        /// Single manager instance created at construction; every handler, worker and child dialog
        /// on this page reads and writes this same object.
        /// </summary>
        private CSoftAPManager        m_oSoftAPManager;

        /// <summary>
        /// One worker per kind of long operation. Each is started only when not already busy, so at
        /// most one disconnect, one toggle and one status refresh can run at a time.
        /// </summary>
        private BackgroundWorker      m_oActionClientBgWorker = null;
        private BackgroundWorker      m_oSwitchAPBgWorker     = null;
        private BackgroundWorker      m_oUpdateStatusBgWorker = null;   

        /// <summary>
        /// Owning window, used as Owner for every dialog and read for the animation flag, the
        /// radio-control mode and the state of the other connection views.
        /// </summary>
        private Window1               m_oMainWindow           = null;

        /// <summary>
        /// Kept after the advanced options dialog is opened so UpdateSoftAPStatus can ask it to
        /// refresh too; stays null until that dialog is first shown.
        /// </summary>
        private AdvSoftAPSettings     m_oAdvSoftAPSettings    = null;

        #endregion Member Variables

        #region Constructor

        /// <summary>
        /// The order matters: the manager must exist and have its configuration loaded before
        /// __InitUI reads Configuration to fill the labels and check box.
        /// </summary>
        public ViewSoftAP(Window1 oMainWindow)
        {
            InitializeComponent();

            m_oMainWindow = oMainWindow;

            __InitSoftAPManager();
            __InitBackgroundWorkers();
            __InitUI();
            
        }

        /// <summary>
        /// Runs synchronously on the caller's thread, unlike the button path through
        /// m_oSwitchAPBgWorker, and does not refresh the controls. Stop is only sent when the
        /// manager reports the access point as started.
        /// </summary>
        public void StartStopSoftAP(bool bStart)
        {

            if (bStart)
            {
                m_oSoftAPManager.StartSoftAP();
               
            }
            else 
            {

                if (m_oSoftAPManager.IsSoftAPStarted)
                {
                    m_oSoftAPManager.StopSoftAP();

                }
             
            }
        }

        /// <summary>
        /// Starts a background status refresh tagged with iMsgID. If a refresh is already running
        /// the request is dropped, MessageID is not overwritten, and the running refresh's result
        /// is what gets shown.
        /// </summary>
        public void UpdateSoftAPStatus(int iMsgID)
        {
            try
            {
                if (!m_oUpdateStatusBgWorker.IsBusy)
                {
                    // The page stays disabled with a wait cursor until
                    // m_oUpdateStatusBgWorker_RunWorkerCompleted re-enables it.
                    this.IsEnabled = false;
                    this.Cursor    = System.Windows.Input.Cursors.Wait;

                    // MessageID is handed over through the shared manager rather than the worker
                    // argument, so it must be set before RunWorkerAsync.
                    m_oSoftAPManager.MessageID = iMsgID;
                    m_oUpdateStatusBgWorker.RunWorkerAsync(m_oSoftAPManager);
                }

                // Runs whether or not a new refresh was started, so an advanced options window
                // opened earlier is updated with the manager's current values, not the pending
                // result.
                if (null != m_oAdvSoftAPSettings)
                {
                    m_oAdvSoftAPSettings.UpdateUI();
                }

            }
            catch (Exception)
            {
            }
        }

        #endregion Constructor

        #region Event Handlers

        private void ViewSoftAp_PageLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                // Loading the page triggers a full status refresh using the connect-status-change
                // message id.
                UpdateSoftAPStatus(CSoftAPManager.SoftAPConnectStatusChangeMessage);
            }
            catch (Exception)
            {
            }
        }

        private void ViewSoftAp_PageUnloaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Persists whatever is in the manager's configuration when the page leaves the visual
            // tree.
            m_oSoftAPManager.SaveSoftAPConfig();
        }

        /// <summary>
        /// Runs on a worker thread. Exceptions are swallowed, which leaves e.Result null, and the
        /// completion handler then skips the UI update.
        /// </summary>
        private void m_oUpdateStatusBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CSoftAPManager oSoftAPManager = e.Argument as CSoftAPManager;
                if (null == oSoftAPManager)
                {
                    return;
                }

                oSoftAPManager.UpdateSoftAPStatus();
                e.Result = oSoftAPManager;
            }
            catch (Exception) 
            {
            }
        }

        /// <summary>
        /// BackgroundWorker raises this on the thread that started the worker, here the UI thread,
        /// so controls can be touched directly.
        /// </summary>
        private void m_oUpdateStatusBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {            
            try
            {
                // Re-enabling comes before the result check so the page never stays disabled, even
                // when DoWork failed and returned no manager.
                this.IsEnabled = true;
                this.Cursor = null;

                CSoftAPManager oSoftAPManager = e.Result as CSoftAPManager;
                if (null != oSoftAPManager)
                {
                    __UpdateUI(oSoftAPManager);
                }
            }
            catch (Exception)
            {
            }
        }

        private void buttonSoftAPSwitch_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                __SwithSoftAP();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Toggles based on IsSoftAPStarted at the moment the worker runs. __SwithSoftAP has
        /// already done every check and prompt on the UI thread before starting it.
        /// </summary>
        private void m_oSwitchAPBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CSoftAPManager oSoftAPManager = e.Argument as CSoftAPManager;
                if (null == oSoftAPManager)
                {
                    return;
                }

                if (oSoftAPManager.IsSoftAPStarted)
                {
                    oSoftAPManager.StopSoftAP();
                }
                else
                {
                    oSoftAPManager.StartSoftAP();
                }

                e.Result = oSoftAPManager;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only recomputes whether the switch can be pressed: internet connected, non-empty SSID
        /// and password, and radio on. Passing null keeps the STARTING or STOPPING text set when
        /// the switch began; __UpdateUI is the path that sets START or STOP.
        /// </summary>
        private void m_oSwitchAPBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {         
            try
            {
                bool bIsEnable = m_oSoftAPManager.IsInternetConnected
                                 && 0 < m_oSoftAPManager.Configuration.SSID.Length
                                 && 0 < m_oSoftAPManager.Configuration.Password.Length
                                 && m_oSoftAPManager.IsWlanRadioOn;
                __UpdateSoftAPSwithControlsUI(bIsEnable, null);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Handles the disconnect button inside each list row. The row's button sits in a
        /// ContentPresenter whose Content is the bound CSoftAPClient, which is how the clicked
        /// client is found.
        /// </summary>
        private void buttonSotAPClientAction_OnClick(object sender, System.Windows.RoutedEventArgs e)
        {
            try
            {
                Button oSender = e.Source as Button;

                ContentPresenter oContentPresenter = System.Windows.Media.VisualTreeHelper.GetParent(oSender) as ContentPresenter;
                if (null == oContentPresenter)
                {
                    return;
                }
                CSoftAPClient oClient = oContentPresenter.Content as CSoftAPClient;
                if (null == oClient)
                {
                    return;
                }

                // Selecting the row makes the client being acted on visible in the list.
                listviewClients.SelectedItem = oClient;

                // While a disconnect is already running, further clicks only select their row and
                // do nothing else.
                if (!m_oActionClientBgWorker.IsBusy)
                {
                    oSender.IsEnabled = false;
                    oSender.Content   = Resource.AccessConnectionsResource.DISCONNECTING;

                    // The target MAC is passed through the shared manager, so it is set before the
                    // worker starts and read back in m_oActionClientBgWorker_DoWork.
                    m_oSoftAPManager.TargetClientMACAddress = oClient.MACAddress;
                    m_oActionClientBgWorker.RunWorkerAsync(m_oSoftAPManager);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Disconnects the client whose MAC address the click handler stored on the manager.
        /// </summary>
        private void m_oActionClientBgWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                CSoftAPManager oSoftAPManager = e.Argument as CSoftAPManager;
                if (null == oSoftAPManager)
                {
                    return;
                }

                oSoftAPManager.DisconnectSoftAPClient(oSoftAPManager.TargetClientMACAddress);

                e.Result = oSoftAPManager;
            }
            catch (Exception)
            {
            }                    
        }

        private void m_oActionClientBgWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }


        /// <summary>
        /// A left click on the icon opens its context menu.
        /// </summary>
        private void cmenuSoftAPIcon_OnMouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs args)
        {
            try
            {
                cmenuSoftAPIcon.IsOpen = true;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The menu item takes the same checks-then-toggle path as the switch button.
        /// </summary>
        private void menuItemSoftAPSwitch_OnClick(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                __SwithSoftAP();
            }
            catch (Exception)
            {
            }
        }

        private void menuItemSoftAPConfig_OnClick(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                // ConfigSoftAP saves the configuration itself when the user confirms.
                ConfigSoftAP oConfigSoftAP = new ConfigSoftAP(m_oSoftAPManager);
                oConfigSoftAP.Owner = m_oMainWindow;
                oConfigSoftAP.ShowDialog();
                // Refresh after the modal dialog closes so any saved change shows on the page.
                __UpdateUI(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Unlike the configuration dialog, this one leaves saving to the caller: the configuration
        /// is only saved when the dialog reports ToSaveChanges.
        /// </summary>
        private void menuItemSoftAPBasicInfo_OnClick(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                SetSoftAPBasicInfo oSetSoftAPBasicInfo = new SetSoftAPBasicInfo(m_oSoftAPManager);
                oSetSoftAPBasicInfo.Owner = m_oMainWindow;
                oSetSoftAPBasicInfo.ShowDialog();
                if (oSetSoftAPBasicInfo.ToSaveChanges)
                {
                    m_oSoftAPManager.SaveSoftAPConfig();
                }
                // The page is refreshed even when the user cancelled, so its fields are redrawn
                // from the manager's configuration.
                __UpdateUI(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The SSID is copied into the configuration and saved on losing focus, and also on every
        /// text change below. After each save the warnings and the switch enable state are
        /// recomputed.
        /// </summary>
        private void textboxSSID_OnLostFocus(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                m_oSoftAPManager.Configuration.SSID = textboxSSID.Text;
                m_oSoftAPManager.SaveSoftAPConfig();
                __ShowNecessaryActionMessages(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Saves on every keystroke, so the stored SSID always matches the box, including when it
        /// is empty.
        /// </summary>
        private void textboxSSID_OnTextChanged(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                m_oSoftAPManager.Configuration.SSID = textboxSSID.Text;
                m_oSoftAPManager.SaveSoftAPConfig();
                __ShowNecessaryActionMessages(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Takes the value from the plain-text box, which is the visible editor while the password
        /// is shown.
        /// </summary>
        private void textboxPassword_OnLostFocus(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                m_oSoftAPManager.Configuration.Password = textboxPassword.Text;
                m_oSoftAPManager.SaveSoftAPConfig();
                __ShowNecessaryActionMessages(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Typing in the plain-text box copies its text into the PasswordBox first. That is why the
        /// configuration can then be read from passwordboxPassword.Password.
        /// </summary>
        private void textboxPassword_OnKeyUp(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                __SyncPasswordValueAndText(false);

                m_oSoftAPManager.Configuration.Password = passwordboxPassword.Password;
                m_oSoftAPManager.SaveSoftAPConfig();
                __ShowNecessaryActionMessages(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        private void passwordboxPassword_OnLostFocus(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                m_oSoftAPManager.Configuration.Password = passwordboxPassword.Password;
                m_oSoftAPManager.SaveSoftAPConfig();
                __ShowNecessaryActionMessages(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Typing in the PasswordBox copies into the plain-text box, keeping both editors equal
        /// whichever one is visible.
        /// </summary>
        private void passwordboxPassword_OnKeyUp(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                __SyncPasswordValueAndText(true);

                m_oSoftAPManager.Configuration.Password = passwordboxPassword.Password;
                m_oSoftAPManager.SaveSoftAPConfig();
                __ShowNecessaryActionMessages(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stores the show-password choice when the check box loses focus. The visibility swap
        /// itself happens in checkboxShowPasswordText_OnCheckChanged.
        /// </summary>
        private void checkboxShowPasswordText_OnLostFocus(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                m_oSoftAPManager.Configuration.IsPasswordShown = checkboxShowPasswordText.IsChecked.Value;
                m_oSoftAPManager.SaveSoftAPConfig();
                __ShowNecessaryActionMessages(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// IsChecked.Value throws when IsChecked is null, and the catch then drops the whole
        /// change.
        /// </summary>
        private void checkboxShowPasswordText_OnCheckChanged(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                m_oSoftAPManager.Configuration.IsPasswordShown = checkboxShowPasswordText.IsChecked.Value;
                m_oSoftAPManager.SaveSoftAPConfig();
                __ShowPasswordText(checkboxShowPasswordText.IsChecked.Value);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Hover, focus and leave handlers give the label a link-like look: dark blue with a hand
        /// cursor while active, light blue with an arrow otherwise.
        /// </summary>
        private void labelAdvOptions_OnMouseEnter(object sender, System.Windows.Input.MouseEventArgs args)
        {
            try
            {
                labelAdvOptions.Foreground = System.Windows.Media.Brushes.DarkBlue;
                labelAdvOptions.Cursor     = System.Windows.Input.Cursors.Hand;
            }
            catch (Exception)
            {
            }
        }

        private void labelAdvOptions_OnMouseLeave(object sender, System.Windows.Input.MouseEventArgs args)
        {
            try
            {
                labelAdvOptions.Foreground = System.Windows.Media.Brushes.LightBlue;
                labelAdvOptions.Cursor     = System.Windows.Input.Cursors.Arrow;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Opens the modal advanced options dialog.
        /// </summary>
        private void labelAdvOptions_OnMouseDown(object sender, System.Windows.Input.MouseEventArgs args)
        {
            try
            {
                __ShowAdvancedOptionsDialog();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Focusing the label by keyboard also opens the dialog.
        /// </summary>
        private void labelAdvOptions_OnGotFocus(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                labelAdvOptions.Foreground = System.Windows.Media.Brushes.DarkBlue;
                labelAdvOptions.Cursor     = System.Windows.Input.Cursors.Hand;

                __ShowAdvancedOptionsDialog();

                //set the focus on view soft ap area for click twice issue
                this.Focus();
            }
            catch (Exception)
            {
            }
        }

        private void labelAdvOptions_OnLostFocus(object sender, System.Windows.RoutedEventArgs args)
        {
            try
            {
                labelAdvOptions.Foreground = System.Windows.Media.Brushes.LightBlue;
                labelAdvOptions.Cursor     = System.Windows.Input.Cursors.Arrow;
            }
            catch (Exception)
            {
            }
        }

        #endregion Event Handlers

        #region Helper Methods

        /// <summary>
        /// Loads the saved configuration once at construction. Later changes are saved through
        /// SaveSoftAPConfig from the handlers.
        /// </summary>
        private void __InitSoftAPManager()
        {
            try
            {
                m_oSoftAPManager = new CSoftAPManager();
                m_oSoftAPManager.LoadSoftAPConfig();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The completion handlers are hooked here once, so each later RunWorkerAsync reports back
        /// to the same methods.
        /// </summary>
        private void __InitBackgroundWorkers()
        {
            try
            {
                m_oActionClientBgWorker = new BackgroundWorker();
                m_oActionClientBgWorker.DoWork            += new DoWorkEventHandler(m_oActionClientBgWorker_DoWork);
                m_oActionClientBgWorker.RunWorkerCompleted+= new RunWorkerCompletedEventHandler(m_oActionClientBgWorker_RunWorkerCompleted);

                m_oSwitchAPBgWorker                       = new BackgroundWorker();
                m_oSwitchAPBgWorker.DoWork                += new DoWorkEventHandler(m_oSwitchAPBgWorker_DoWork);
                m_oSwitchAPBgWorker.RunWorkerCompleted    += new RunWorkerCompletedEventHandler(m_oSwitchAPBgWorker_RunWorkerCompleted);

                m_oUpdateStatusBgWorker                   = new BackgroundWorker();
                m_oUpdateStatusBgWorker.DoWork            += new DoWorkEventHandler(m_oUpdateStatusBgWorker_DoWork);
                m_oUpdateStatusBgWorker.RunWorkerCompleted+= new RunWorkerCompletedEventHandler(m_oUpdateStatusBgWorker_RunWorkerCompleted);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Fills the column headers and labels from resources, then sets the initial state from the
        /// loaded configuration.
        /// </summary>
        private void __InitUI()
        {
            try
            {
                // update labels first
                gvcComputerName.Header               = Resource.AccessConnectionsResource.COMPUTER_NAME;
                gvcIPAddress.Header                  = Resource.AccessConnectionsResource.IP_ADDRESS;
                gvcMACAddress.Header                 = Resource.AccessConnectionsResource.MAC_ADDRESS;
                               
                menuitemSoftAPSwitch.Header          = Resource.AccessConnectionsResource.START;
                menuitemSoftAPConfig.Header          = Resource.AccessConnectionsResource.CONFI_GURATION;
                buttonSoftAPSwitch.Content           = Resource.AccessConnectionsResource.START;

                labelSSIDLabel.Content               = Resource.AccessConnectionsResource.SOFTAP_SSID_LABLE;
                labelSecurityLabel.Content           = Resource.AccessConnectionsResource.SOFTAP_SECURITY;
                // The security label is filled only here, from the loaded configuration;
                // __UpdateUI does not refresh it.
                labelSecurity.Content                = m_oSoftAPManager.Configuration.Security;

                labelPasswordLabel.Content           = Resource.AccessConnectionsResource.SOFTAP_PASSWORD_LABLE;
                checkboxShowPasswordText.Content     = Resource.AccessConnectionsResource.SHOW_PASSWORD_TEXT;
                checkboxShowPasswordText.IsChecked   = m_oSoftAPManager.Configuration.IsPasswordShown;

                labelAdvOptions.Content              = Resource.AccessConnectionsResource.ADVANCED_OPTIONS_LABLE;

                // The system information icon is converted to a BitmapSource once, and the same
                // image is shared by the four warning images.
                System.Drawing.Icon oIcon = System.Drawing.SystemIcons.Information;
                ImageSource oIsSource     = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(
                                            oIcon.Handle,
                                            System.Windows.Int32Rect.Empty,
                                            BitmapSizeOptions.FromEmptyOptions());                
                imageInfo1.Source         = oIsSource;
                imageInfo2.Source         = oIsSource;
                imageInfo3.Source         = oIsSource;
                imageInfo4.Source         = oIsSource;
                
                // Sets the initial field values, warnings and switch state.
                __UpdateUI(m_oSoftAPManager);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Public entry for other views to redraw this page from the shared manager without a
        /// background status query.
        /// </summary>
        public void UpdateUI()
        {
            __UpdateUI(m_oSoftAPManager);
        }

        /// <summary>
        /// Fills the fields, then recomputes the switch enable state, then sets the switch label
        /// and connected animation from the running state, then rebinds the client list.
        /// </summary>
        private void __UpdateUI(CSoftAPManager oSoftAPManager)
        {
            try
            {
                // __UpdateBasicConfigUI also sets the switch enable state through
                // __ShowNecessaryActionMessages. The bIsEnable computed next replaces that value.
                __UpdateBasicConfigUI(oSoftAPManager);

                bool bIsEnable = oSoftAPManager.IsInternetConnected
                                 && oSoftAPManager.Configuration.IsValid
                                 && oSoftAPManager.IsWlanRadioOn;
                __UpdateSoftAPSwithControlsUI(bIsEnable, null);
                Storyboard oStoryboardSoftAPOn = (Storyboard)(this.Resources["storyboardSoftAPOn"]);
                // STOP and the connected canvas need both a started access point and internet. A
                // started one without internet shows START and a hidden canvas.
                if (oSoftAPManager.IsSoftAPStarted && oSoftAPManager.IsInternetConnected)
                {
                    // Passing the button's current IsEnabled changes only the label, leaving the
                    // enable state just computed in place.
                    __UpdateSoftAPSwithControlsUI(buttonSoftAPSwitch.IsEnabled, Resource.AccessConnectionsResource.STOP);

                    if (m_oMainWindow.m_bAnimationsEnabled == true)
                    {
                        oStoryboardSoftAPOn.Begin(this, true);
                        canvasAPConnected.Visibility = System.Windows.Visibility.Visible;
                    }
                    else
                    {
                        canvasAPConnected.Visibility = System.Windows.Visibility.Visible;
                        // With animations off the canvas is still shown, but the storyboard is
                        // stopped so it stays static.
                        oStoryboardSoftAPOn.Stop(this);
                    }
                }
                else
                {
                    __UpdateSoftAPSwithControlsUI(buttonSoftAPSwitch.IsEnabled, Resource.AccessConnectionsResource.START);

                    canvasAPConnected.Visibility = System.Windows.Visibility.Hidden;
                    oStoryboardSoftAPOn.Stop(this);
                }


                // Clearing ItemsSource before reassigning makes the ListView rebuild from the
                // dictionary's current values. Assigning the same collection again would not
                // refresh it.
                listviewClients.ItemsSource = null;
                listviewClients.ItemsSource = m_oSoftAPManager.ClientDictionary.Values;

                // The list is disabled by __ShowNecessaryActionMessages whenever any warning is
                // visible, and then it is shown empty.
                if (!listviewClients.IsEnabled)
                {
                    listviewClients.ItemsSource = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Decides which warnings show and whether the switch can be pressed. It reads the text
        /// boxes rather than the saved configuration, so it reflects what is typed even before it
        /// is saved.
        /// </summary>
        private void __ShowNecessaryActionMessages(CSoftAPManager oSoftAPManager)
        {
            try
            {
                    
                // The switch is enabled only with internet, radio on, a non-empty SSID and a
                // password of at least 8 characters (7 < length). Example: SSID "Lab" with a
                // 7-character password leaves the switch disabled.
                bool bIsEnable = oSoftAPManager.IsInternetConnected
                                 && oSoftAPManager.IsWlanRadioOn
                                 && 0<textboxSSID.Text.Length
                                 && 7<passwordboxPassword.Password.Length;
                __UpdateSoftAPSwithControlsUI(bIsEnable, null);
        
                // Set to false when a connection the hotspot cannot share from is active. The
                // internet warning then shows even when IsInternetConnected is true.
                bool isValidInetAdapter = true;

                // In exclusive radio-control mode, either a WWAN or a WiMax connection blocks
                // sharing, and the message gets the exclusive-mode suffix. Otherwise only a WiMax
                // connection does.
                if (m_oMainWindow.m_bExclRadCtrlEnabled)
                { 
                    if (m_oMainWindow.m_cViewWwan.m_bIsAnyProfileConnected || m_oMainWindow.m_cViewWiMax.m_bIsAnyProfileConnected)
                    {
                        isValidInetAdapter = false;
                        tbInfoInternet.Text = Resource.AccessConnectionsResource.MOBILE_HOTSPOT_INTERNET_INFO_MSG + " " + 
                            Resource.AccessConnectionsResource.MOBILE_HOTSPOT_INTERNET_INFO_MSG_EXCLUSIVE_MODE;
                    }
                    else
                    {
                        tbInfoInternet.Text = Resource.AccessConnectionsResource.MOBILE_HOTSPOT_INTERNET_INFO_MSG;
                    }
                }
                else
                {
                    if (m_oMainWindow.m_cViewWiMax.m_bIsAnyProfileConnected)
                    {
                        isValidInetAdapter = false;
                        tbInfoInternet.Text = Resource.AccessConnectionsResource.MOBILE_HOTSPOT_INTERNET_INFO_MSG + " " + 
                            Resource.AccessConnectionsResource.MOBILE_HOTSPOT_INTERNET_INFO_MSG_WIMAX_CONNECTED;
                    }
                    else
                    {
                        tbInfoInternet.Text = Resource.AccessConnectionsResource.MOBILE_HOTSPOT_INTERNET_INFO_MSG;
                    }

                }

                // Display necessary action messages
                if (null != textboxSSID)
                {
                    if (textboxSSID.Text.Length > 0)
                    {
                        infossid.Visibility = Visibility.Collapsed;                    
                    }
                    else
                    {
                        infossid.Visibility = Visibility.Visible;
                    }
                }
                

                if (null != passwordboxPassword)
                {
                    // Same 8-character minimum as the enable check: a 7-character password keeps
                    // infokey visible.
                    if (passwordboxPassword.Password.Length > 7)
                    {
                        infokey.Visibility = Visibility.Collapsed;
                    }
                    else
                    {
                        infokey.Visibility = Visibility.Visible;
                    }
                }

                if (oSoftAPManager.IsWlanRadioOn)
                {
                    infoRadioOff.Visibility = Visibility.Collapsed;
                }
                else
                {
                    infoRadioOff.Visibility = Visibility.Visible;
                }

                // The internet warning is hidden only when internet is connected and no blocking
                // adapter was found in the branches above.
                if (oSoftAPManager.IsInternetConnected)
                {
                    if (isValidInetAdapter == false)
                    {
                        infoInternet.Visibility = Visibility.Visible;                    
                    }
                    else
                    {
                        infoInternet.Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    infoInternet.Visibility = Visibility.Visible;
                }

                
                // No necessary actions, hide grid info
                if (Visibility.Collapsed == infoInternet.Visibility &&
                    Visibility.Collapsed == infossid.Visibility &&
                    Visibility.Collapsed == infokey.Visibility &&
                    Visibility.Collapsed == infoRadioOff.Visibility)
                {
                    gridInfo.Visibility        = Visibility.Collapsed;
                    gridinfoBackground.Visibility = Visibility.Collapsed;
                    listviewClients.IsEnabled  = true;
                }
                else
                {
                    gridInfo.Visibility        = Visibility.Visible;
                    gridinfoBackground.Visibility = Visibility.Visible;
                    listviewClients.IsEnabled  = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the DNS host name, or a fixed fallback name when the lookup fails or returns
        /// null or empty. Used only to fill an empty SSID.
        /// </summary>
        private String __GetComputerName()
        {
            String sComputerName = "ThinkSoftAP";

            try
            {
                sComputerName = System.Net.Dns.GetHostName();
                if (null == sComputerName || 0 >= sComputerName.Length)
                {
                    sComputerName = "ThinkSoftAP";
                }
            }
            catch (Exception)
            {
                sComputerName = "ThinkSoftAP";
            }

            return sComputerName;
        }

        /// <summary>
        /// Copies the password between its two editors. true copies from the PasswordBox to the
        /// plain-text box, and false copies the other way.
        /// </summary>
        private void __SyncPasswordValueAndText(bool bSyncToText)
        {
            try
            {
                if (bSyncToText)
                {
                    textboxPassword.Text = passwordboxPassword.Password;
                }
                else
                {
                    passwordboxPassword.Password = textboxPassword.Text;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shows exactly one of the two password editors and points the password label's access key
        /// at the visible one.
        /// </summary>
        private void __ShowPasswordText(bool bIsPasswordShown)
        {
            try
            {
                // Remove and reset label target to fix the tab focus issue caused by setting target to hide one(password and password box in the method).
                labelAdvOptions.Target = labelAdvOptions;

                // Show plain text, hide password box
                if (bIsPasswordShown)
                {
                    passwordboxPassword.Visibility = System.Windows.Visibility.Hidden;
                    textboxPassword.Visibility     = System.Windows.Visibility.Visible;
                    labelPasswordLabel.Target = textboxPassword;
                }
                // Hide plain text, show password box
                else
                {
                    passwordboxPassword.Visibility = System.Windows.Visibility.Visible;
                    textboxPassword.Visibility     = System.Windows.Visibility.Hidden;
                    labelPasswordLabel.Target = passwordboxPassword;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Pushes the configuration into the editors, then recomputes the warnings, then locks
        /// editing while the access point runs.
        /// </summary>
        private void __UpdateBasicConfigUI(CSoftAPManager oSoftAPManager)
        {
            try
            {
                // An empty SSID is replaced with the host name and saved at once, so the field
                // never shows blank after a refresh.
                if (0 >= oSoftAPManager.Configuration.SSID.Length)
                {
                    oSoftAPManager.Configuration.SSID = __GetComputerName();
                    oSoftAPManager.SaveSoftAPConfig();
                }

                textboxSSID.Text                     = oSoftAPManager.Configuration.SSID;
                // Both editors get the same stored password so switching between them needs no
                // sync.
                textboxPassword.Text                 = oSoftAPManager.Configuration.Password;
                passwordboxPassword.Password         = oSoftAPManager.Configuration.Password;
                __ShowPasswordText(oSoftAPManager.Configuration.IsPasswordShown);

                __ShowNecessaryActionMessages(oSoftAPManager);

                // While running, SSID and password cannot be edited, but the show-password check
                // box stays usable in both states.
                if (m_oSoftAPManager.IsSoftAPStarted)
                {
                    textboxSSID.IsEnabled                = false;
                    textboxPassword.IsEnabled            = false;
                    passwordboxPassword.IsEnabled        = false;
                    checkboxShowPasswordText.IsEnabled   = true;
                }
                else
                {
                    textboxSSID.IsEnabled                = true;
                    textboxPassword.IsEnabled            = true;
                    passwordboxPassword.IsEnabled        = true;
                    checkboxShowPasswordText.IsEnabled   = true;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Only the first WWAN adapter (index 0) is checked, and nothing happens without an adapter
        /// or SIM. The cached IMSI/ESN pair is compared with the current "IMSI_ESN" string. When
        /// they differ, the cache is updated and the stored tethering-allowed value is removed, so
        /// the read that follows in __SwithSoftAP sees the value as missing.
        /// </summary>
        private void __Update3GTetheringSetting()
        {
            int numOfAdapters = m_oMainWindow.m_cViewWwan._allWWAnAdptsInfo.nNumOfWANAdapters;

            if (numOfAdapters > 0)
            {
                int i = 0;
                String pnpId = m_oMainWindow.m_cViewWwan._allWWAnAdptsInfo.arrayAllWANAdptInfo[i].szPnpID;

                bool bIsCardPresent = m_oMainWindow.m_cViewWwan.IsSIMCardPresent(pnpId);

                if (bIsCardPresent)
                {
                    RegHlpr regHelper = new RegHlpr(m_oMainWindow);

                    // read from registry
                    string prevIMSIIMEI = regHelper.GetCachedWanIMSIAndESN();

                    // get current values
                    string newIMSIIMEI = String.Format("{0}_{1}", regHelper.GetWANIMSI(), regHelper.GetWANESN());

                    // check if modem has changed
                    if (prevIMSIIMEI != newIMSIIMEI)
                    {
                        // update registry
                        regHelper.SetCachedWanIMSIAndESN(newIMSIIMEI);

                        // delete is allowed value
                        regHelper.RemoveIsTetheringAllowedDefaultly();
                    }
                }
            }

        }

        /// <summary>
        /// All checks and prompts run on the UI thread; only the actual start or stop goes to
        /// m_oSwitchAPBgWorker.
        /// </summary>
        private void __SwithSoftAP()
        {
            try
            {
                // Check whether thes Soft AP is startable
                ESoftAPLimitType eLimitType;
                bool bIsICSWarning = false;
                // Limits are enforced only when starting. A running access point can always be
                // stopped, even if IsSoftAPStartable now reports a limit.
                if (!m_oSoftAPManager.IsSoftAPStartable(out eLimitType, out bIsICSWarning) && !m_oSoftAPManager.IsSoftAPStarted)
                {
                    switch (eLimitType)
                    {
                        case ESoftAPLimitType.IntelMyWifi:
                            {
                                SoftAPCommonPrompt oPrompt = new SoftAPCommonPrompt(Resource.AccessConnectionsResource.INTEL_MYWIFI_RUNNING);
                                oPrompt.Owner = m_oMainWindow;
                                oPrompt.ShowDialog();
                            }
                            break;
                        case ESoftAPLimitType.WWANCarrier:
                            {
                                SoftAPCommonPrompt oPrompt = new SoftAPCommonPrompt(Resource.AccessConnectionsResource.ICS_PROHIBITED_BY_CARRIER);
                                oPrompt.Owner = m_oMainWindow;
                                oPrompt.ShowDialog();
                            }
                            break;
                        // The active profile blocks sharing. On OK, every adapter setting of that
                        // location has m_bDisableInetCxnSharing cleared and the location is
                        // written back, but the start still stops at the return below, so the user
                        // has to switch again.
                        case ESoftAPLimitType.ACProfile:
                            {

                                String strMessage = "";
                                String strActiveProfile = "";
                                strActiveProfile = m_oMainWindow.AcPrfMgr.GetLastActiveLocation();
                                strMessage = String.Format(Resource.AccessConnectionsResource.ICS_PROHIBITED_BY_ACPROFILE, strActiveProfile);

                                MessageBoxResult oResult = MessageBox.Show(m_oMainWindow,
                                                                            strMessage,
                                                                            Resource.AccessConnectionsResource.AccessConnections,
                                                                            MessageBoxButton.OKCancel,
                                                                            MessageBoxImage.Warning);
                                //if OK pressed unlock 
                                if (oResult == MessageBoxResult.OK)
                                {
                                    ACCOMWrapperLib.ACMLOCATION oLocation = m_oMainWindow.AcPrfMgr.GetLocation(strActiveProfile);

                                    ACCOMWrapperLib.ACMADPTSETTINGS[] oAdptSettings = oLocation.m_vAdptSettings as ACCOMWrapperLib.ACMADPTSETTINGS[];
                                    if (oAdptSettings != null)
                                    {
                                        for (int i = 0; i < oAdptSettings.Length; i++)
                                        {
                                            oAdptSettings[i].m_bDisableInetCxnSharing = 0;

                                        }
                                    }
                                    
                                    m_oMainWindow.AcPrfMgr.AddLocation(ref oLocation, false);
                                }

                            }
                            break;
                    }

                    // Every limit case returns here, so no start is attempted after any of these
                    // prompts.
                    return;
                }

                // The warning path also applies only when starting. __Update3GTetheringSetting
                // must run first so a changed modem resets the stored tethering value before it is
                // read.
                if (bIsICSWarning && 
                    !m_oSoftAPManager.IsSoftAPStarted)
                {
                    __Update3GTetheringSetting();

                    RegHlpr oRegHelper = new RegHlpr(m_oMainWindow);
                    int iIsTetheringAllowedDefaultly = oRegHelper.GetIsTetheringAllowedDefaultly();
                    bool bIsTetheringNotAllowedSettingExisted = (-1 == iIsTetheringAllowedDefaultly);

                    // A value of -1 shows the terms dialog and goes on only if it returns true;
                    // closing it or a false/null result cancels. A value of 0 shows the carrier
                    // prompt and cancels. Any other value continues without a prompt.
                    if (bIsTetheringNotAllowedSettingExisted)
                    {
                        MobileHotSpot3Gterms instance = new MobileHotSpot3Gterms(m_oMainWindow);
                        instance.Owner = m_oMainWindow;

                        bool? bResult = instance.ShowDialog();

                        if (!bResult.GetValueOrDefault() || !bResult.HasValue)
                        {
                            return;
                        }

                    }
                    else if (0 == iIsTetheringAllowedDefaultly)
                    {
                        SoftAPCommonPrompt oPrompt = new SoftAPCommonPrompt(Resource.AccessConnectionsResource.ICS_PROHIBITED_BY_CARRIER);
                        oPrompt.Owner = m_oMainWindow;
                        oPrompt.ShowDialog();

                        return;
                    }
                }
               

                // The label reflects the state before the toggle: STOPPING if running, else
                // STARTING. The controls stay disabled until the worker's completion handler
                // recomputes them.
                if (!m_oSwitchAPBgWorker.IsBusy)
                {
                    __UpdateSoftAPSwithControlsUI(false, m_oSoftAPManager.IsSoftAPStarted ? Resource.AccessConnectionsResource.STOPPING : Resource.AccessConnectionsResource.STARTING);
                    
                    m_oSwitchAPBgWorker.RunWorkerAsync(m_oSoftAPManager);
                }
            }
            catch (Exception)
            {
            } 
        }

        /// <summary>
        /// Sets the enable state of both the switch button and its menu item together. A null or
        /// empty description leaves their current text unchanged.
        /// </summary>
        private void __UpdateSoftAPSwithControlsUI(bool bIsEnable, String sDescription)
        {
            try
            {
                buttonSoftAPSwitch.IsEnabled    = bIsEnable;
                menuitemSoftAPSwitch.IsEnabled  = bIsEnable;

                if (null != sDescription && 0 < sDescription.Length)
                { 
                    buttonSoftAPSwitch.Content   = sDescription;
                    menuitemSoftAPSwitch.Header  = sDescription;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A new dialog is created on each call and kept in m_oAdvSoftAPSettings, so
        /// UpdateSoftAPStatus refreshes the most recently opened one.
        /// </summary>
        private void __ShowAdvancedOptionsDialog()
        {
            try
            {
                m_oAdvSoftAPSettings         = new AdvSoftAPSettings(m_oSoftAPManager);
                m_oAdvSoftAPSettings.Owner   = m_oMainWindow;
                m_oAdvSoftAPSettings.ShowDialog();
            }
            catch (Exception)
            {
            }
        }

        #endregion Helper Methods
    }

    
}
