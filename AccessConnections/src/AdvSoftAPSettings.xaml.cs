/*
 * Provides a draggable dialog for editing the soft access point's advanced options: an
 * auto-restart checkbox and a share duration in days. The constructor builds a separate
 * CSoftAPConfig from the manager's configuration and binds the window to it, so edits land on that
 * local object. Only Save copies it back into the manager and saves. ToSaveChanges reports the
 * outcome once the window closes, and typing in the duration box is filtered to numeric characters
 * with a popup warning.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Access_Connections
{
    public partial class AdvSoftAPSettings : Window
    {
        /// <summary>
        /// Stays false unless Save runs and the manager's SaveSoftAPConfig returns true, so callers
        /// read it after the dialog closes.
        /// </summary>
        private bool m_bToSaveChanges;
        private CSoftAPManager m_oSoftAPManager = null;
        private CSoftAPConfig m_oLocalSoftAPConfig = null;

        public AdvSoftAPSettings(CSoftAPManager oSoftAPManager)
        {
            InitializeComponent();

            m_oSoftAPManager = oSoftAPManager;
            // Edits go to this separate object rather than the manager's live configuration, so
            // closing or cancelling leaves the manager's Configuration without the window's edits.
            m_oLocalSoftAPConfig = new CSoftAPConfig(m_oSoftAPManager.Configuration);

            // Static resource texts are set first, then UpdateUI binds the data and sets enabled
            // states.
            __InitUI();
            UpdateUI();
        }

        public bool ToSaveChanges
        {
            get
            {
                return m_bToSaveChanges;
            }
            private set
            {
                m_bToSaveChanges = value;
            }
        }

        private void WindowClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Frame_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        /// <summary>
        /// Rejects an empty or zero duration with an error box and refocuses the box without
        /// closing. For example "0" is rejected and "7" is accepted. If Convert.ToUInt32 throws,
        /// for example on a value above uint.MaxValue, the empty catch swallows it and the window
        /// stays open unsaved.
        /// </summary>
        private void buttonSave_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                bool bErrorValue = false;
                string strShareDuration = textboxShareDuration.Text;
                if (0 < strShareDuration.Length)
                {
                    uint uiShareDuration = Convert.ToUInt32(strShareDuration);
                    if (0 == uiShareDuration)
                    {
                        bErrorValue = true;
                    }
                }
                else
                {
                    bErrorValue = true;
                }

                if (bErrorValue == true)
                {
                    MessageBox.Show(Resource.AccessConnectionsResource.INVALID_RANGE,
                        Resource.AccessConnectionsResource.AccessConnections,
                        MessageBoxButton.OK, MessageBoxImage.Error);
                    textboxShareDuration.Focus();

                    return;
                }

                // The local edits are copied into the manager's configuration before saving,
                // because SaveSoftAPConfig takes no argument.
                m_oSoftAPManager.Configuration.Copy(m_oLocalSoftAPConfig);
                ToSaveChanges = m_oSoftAPManager.SaveSoftAPConfig();

                Close();
            }
            catch (Exception)
            {
            }
        }

        private void buttonCancel_OnClick(object sender, RoutedEventArgs e)
        {
            try
            {
                ToSaveChanges = false;
                Close();
            }
            catch (Exception)
            {
            }
        }

        private void __InitUI()
        {
            try
            {
                Title = Resource.AccessConnectionsResource.ADVANCED_OPTIONS_TITLE;
                labelTitle.Content = Resource.AccessConnectionsResource.ADVANCED_OPTIONS_TITLE;

                checkboxAutoRestart.Content = Resource.AccessConnectionsResource.AUTO_RESTART_DESCRIPTION;
                labelShareDurationPre.Content = Resource.AccessConnectionsResource.SHARE_DURATION_PRE;
                labelShareDurationPost.Content = Resource.AccessConnectionsResource.DAYS;
                textblockHint.Text = Resource.AccessConnectionsResource.ADVANCED_OPTIONS_HINT;

                buttonSave.Content = Resource.AccessConnectionsResource.SAVE;
                buttonCancel.Content = Resource.AccessConnectionsResource.CANCEL;

                TextBlock_5.Text = Resource.AccessConnectionsResource.VALIDATION_UNACCEPTABLE_CHARACTER;
                TextBlock_6.Text = Resource.AccessConnectionsResource.VALIDATION_SPECIFY_A_VALUE;
            }
            catch (Exception)
            {
            }
        }

        public void UpdateUI()
        {
            try
            {
                // Setting null first makes the reassignment a real change, so WPF re-evaluates
                // every binding against the local config.
                this.DataContext = null;
                this.DataContext = m_oLocalSoftAPConfig;

                // While the soft AP is running, the options and Save are disabled so the running
                // setup can't be changed.
                bool bEnabled = !(m_oSoftAPManager.IsSoftAPStarted);

                checkboxAutoRestart.IsEnabled = bEnabled;
                labelShareDurationPre.IsEnabled = bEnabled;
                textboxShareDuration.IsEnabled = bEnabled;
                labelShareDurationPost.IsEnabled = bEnabled;
                buttonSave.IsEnabled = bEnabled;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Strips every space in place, with i advancing only when no character was removed. For
        /// example "1 2" becomes "12" and the warning popup opens. Writing Text back can raise this
        /// handler again on the cleaned string.
        /// </summary>
        private void textboxShareDuration_TextChanged(object sender, TextChangedEventArgs e)
        {
            string strShareDuration = textboxShareDuration.Text;
            int i = 0;
            while (i < strShareDuration.Length)
            {
                if( ' ' == strShareDuration[i])
                {
                    popupUnacceptChar.IsOpen = true;
                    strShareDuration = strShareDuration.Remove(i,1);
                }
                else
                {
                    i++;
                }
            }
            textboxShareDuration.Text = strShareDuration;
            // This re-enables Save on any text change, even if UpdateUI disabled it because the
            // soft AP is running.
            buttonSave.IsEnabled = true;
            buttonCancel.IsEnabled = true;
        }


        /// <summary>
        /// Returns true for an empty string. Char.IsNumber accepts any Unicode numeric character,
        /// not only the digits 0 to 9.
        /// </summary>
        public bool AreAllValidNumericChars(string str)
        {
            bool bReturn = true;

            var len = str.Length;

            for (var i = 0; i < len; i++)
            {
                char ch = str[i];
                bReturn &= Char.IsNumber(ch);
            }

            return bReturn;
        }

        private void textboxShareDuration_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            popupUnacceptChar.IsOpen = false;
            // Marking the event handled blocks the typed text from reaching the box, and the popup
            // then shows why.
            e.Handled = !AreAllValidNumericChars(e.Text);
            if (true == e.Handled)
            {
                popupUnacceptChar.IsOpen = true;
            }
            base.OnPreviewTextInput(e);
        }

    }
}
