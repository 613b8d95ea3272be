/*
 * Turns a temporary location profile into a saved one under a name the user types; the box starts
 * with the temporary name. Save checks the name and asks before replacing another profile.
 * IsAdaptTypeWlan then picks one of two paths: a WLAN profile is renamed by one native call, while
 * any other profile is marked permanent, stored, renamed if needed and, under the Japanese UI, may
 * update WiMAX roaming info. Afterwards Save may open a profile editor and sets DialogResult to
 * true, which closes the dialog. Cancel closes it with no result, and every early return leaves
 * the dialog open.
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
    public partial class SaveLocProfile : Window
    {
        Window1 m_objMainWindow = null;
        /// <summary>
        /// The temporary profile's name serves as the starting text, as the value restored after an
        /// invalid entry and as the key used to read and rename the profile.
        /// </summary>
        private string m_ParamTempProfileName;
        public SaveLocProfile(Window1 objMainWindow, string ParamTempProfileName)
        {
            this.InitializeComponent();

            m_objMainWindow = objMainWindow;
            m_ParamTempProfileName = ParamTempProfileName;            
        }

        private void BtnSave_Click(object sender, RoutedEventArgs e){
                    string bNewProfileName = tbLocName.Text;

                    // An empty name or one containing an asterisk or a backslash is refused; for
                    // example "Home*" shows the warning.
                    if (true == bNewProfileName.Equals("") ||
                        true == bNewProfileName.Contains("*") ||
                        true == bNewProfileName.Contains("\\"))
                    {
                        MessageBoxButton button = MessageBoxButton.OK;
                        MessageBox.Show(AccessConnectionsResource.PROFILENAME_INVALID, AccessConnectionsResource.AccessConnections,
                        button, MessageBoxImage.Exclamation);

                        // The box is reset to the temporary name and the dialog stays open for
                        // another try.
                        tbLocName.Text = m_ParamTempProfileName;
                        return;
                    }

                    // Equals is an ordinal, case-sensitive comparison, so keeping the temporary
                    // name never prompts, while "home" typed for a temporary "Home" does reach the
                    // existence check.
                    if ( false == m_ParamTempProfileName.Equals( tbLocName.Text)
                      && m_objMainWindow.IsProfileNameExists(tbLocName.Text))
                    {
                        MessageBoxButton button = MessageBoxButton.YesNo;
                        MessageBoxResult result = MessageBox.Show(this, AccessConnectionsResource.WARN_REPLACE_PROFILE,
                        AccessConnectionsResource.AccessConnections, button, MessageBoxImage.Exclamation);
                        // Any answer but Yes returns with nothing saved and the dialog still open.
                        if (result != MessageBoxResult.Yes)
                            return;                                
                    }

                    ACMLOCATION objTempProfile;
                    // IsAdaptTypeWlan returns 1 only for a WLAN profile, so this test picks the
                    // WLAN path.
                    if(0 < IsAdaptTypeWlan(m_ParamTempProfileName))
                    {
                        // custom wlan profile handling, function already handles temp profile stuff
                        AcPInvoke.ACRenameWlanLocationForWpf(m_ParamTempProfileName, tbLocName.Text, 0);
                        m_objMainWindow.RefreshComboProfileList();
                    }
                    else
                    {
                        // The profile is read by its temporary name, marked permanent and stored
                        // before any rename, so the rename acts on the stored entry.
                        objTempProfile = m_objMainWindow.AcPrfMgr.GetLocation(m_ParamTempProfileName);

                        objTempProfile.m_bIsTempProfile = 0;//to make it permanent
                        m_objMainWindow.AcPrfMgr.AddLocation(ref objTempProfile, false);

                        if (false == m_ParamTempProfileName.Equals(tbLocName.Text))
                        {
                            AcPInvoke.ACRenameLocationForWpf(m_ParamTempProfileName, tbLocName.Text);
                            m_objMainWindow.RefreshComboProfileList();
                        }
                        // WiMAX roaming info is stored only for the Japanese UI culture.
                        if (CultureInfo.CurrentUICulture.Name.Equals("ja-JP"))
                        {
                            // Each WiMAX adapter setting of the saved profile triggers the check
                            // below, and roaming info is set only when exactly one non-hidden,
                            // non-temporary profile has a WiMAX setting.
                            ACMADPTSETTINGS[] eAdptType = (ACMADPTSETTINGS[])objTempProfile.m_vAdptSettings;
                            for (int i = 0; i < eAdptType.Length; i++)
                            {
                                if (ACM_ADPT_TYPE.ACM_ADPT_WIMAX == eAdptType[i].m_eAdptType)
                                {
                                    System.Collections.ArrayList alTypeProfile = GetNonTempProfilesOfType(ACM_ADPT_TYPE.ACM_ADPT_WIMAX);
                                    if (alTypeProfile.Count == 1)
                                    {
                                        RegHlpr rh = new RegHlpr(m_objMainWindow);
                                        rh.SetWimaxRoamingInfo(tbLocName.Text);
                                    }
                                }
                            }
                        }
                    }
                    if (ChkEditLocSettings.IsChecked == true)
                    {
                        AccessText btnText = (AccessText)m_objMainWindow.BtnAdvanced.Content;
                        string strValue = btnText.Text;

                        // The current text of the main window's mode button chooses the editor:
                        // the BASIC text opens the native property sheet, and the ADVANCED text
                        // switches to the location settings tab. Any other text opens neither.
                        if (strValue.Equals(AccessConnectionsResource.BASIC))
                        {
                            // The native handle of this still-open dialog is passed to the
                            // property sheet as a 64-bit integer.
                            Int64 ptrInt = new WindowInteropHelper(this).Handle.ToInt64();
                            AcPInvoke.LaunchEditPropSheetForWpf(tbLocName.Text, 1, ptrInt);
                            //set the combobox selection to the active profile
                            m_objMainWindow.RefreshComboProfileList();
                        }
                        else if (strValue.Equals(AccessConnectionsResource.ADVANCED))
                        {
                            m_objMainWindow.AcMainTabControl.SelectedItem = m_objMainWindow.MyLocSettings;
                            m_objMainWindow.EditActiveProfileOnBasicMode();
                        }
                     }
                    //to prevent the profile from getting reverted
                    DialogResult = true;
                }
                
                private void BtnCancel_Click(object sender, RoutedEventArgs e){
                    this.Close();
                }

        private void Window_Loaded(object sender, RoutedEventArgs e){
            tbLocName.Text = m_ParamTempProfileName;
        }

        private void Frame_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e){
            DragMove();
        }

        /// <summary>
        /// Returns the names of non-hidden, non-temporary profiles that have at least one adapter
        /// setting of the given type, each name once; a null location list gives an empty list. For
        /// example, a permanent profile with WLAN and WiMAX settings is listed once for WiMAX, and
        /// a temporary WiMAX profile is not listed at all.
        /// </summary>
        private System.Collections.ArrayList GetNonTempProfilesOfType(ACM_ADPT_TYPE AdptType)
        {
            Array pArrLocList = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            System.Collections.ArrayList arrNonTempProfiles = new System.Collections.ArrayList();
            if (pArrLocList != null)
            {
                foreach (string ProfileName in pArrLocList)
                {
                    ACMLOCATION objTempProfile = m_objMainWindow.AcPrfMgr.GetLocation(ProfileName);
                    ACMADPTSETTINGS[] eAdptType = (ACMADPTSETTINGS[])objTempProfile.m_vAdptSettings;
                    if (0 < eAdptType.Length)
                    {
                        if (objTempProfile.m_bIsTempProfile == 0)
                        {
                            for (int i = 0; i < eAdptType.Length; i++)
                            {
                                if (AdptType == eAdptType[i].m_eAdptType)
                                {
                                    arrNonTempProfiles.Add(ProfileName);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return arrNonTempProfiles;
        }
        //function to check if the temp profile corresponds to a wlan profile
        public int IsAdaptTypeWlan(string ParamTempProfileName)
        {
            // Returns 1 or 0. With one adapter setting, its type decides. With several, the
            // setting whose PnP ID equals the profile's active adapter PnP ID decides, and the
            // last match wins. With no settings or no match, the type stays ANY and the result is
            // 0.
            int nReturnVal = 0;
            ACMLOCATION objTempProfile = m_objMainWindow.AcPrfMgr.GetLocation(ParamTempProfileName);
            ACM_ADPT_TYPE eAdptType = ACM_ADPT_TYPE.ACM_ADPT_ANY;
            ACMADPTSETTINGS[] AdptSettings = (ACMADPTSETTINGS[])objTempProfile.m_vAdptSettings;

            if (0 < AdptSettings.Length)
            {
                if (1 < AdptSettings.Length)
                {
                    for (int i = 0; i < AdptSettings.Length; i++)
                    {
                        if (AdptSettings[i].m_szPnpId.Equals(objTempProfile.m_szActiveAdptPnpId))
                            eAdptType = AdptSettings[i].m_eAdptType;
                    }
                }
                else
                    eAdptType = AdptSettings[0].m_eAdptType;
            }

            switch (eAdptType)
            {
                case ACM_ADPT_TYPE.ACM_ADPT_WLAN:
                    nReturnVal = 1;
                    break;
            }
            return nReturnVal;
        }

    }
}
