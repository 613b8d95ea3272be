using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ACCOMWrapperLib;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Advanced view of My Locations: every location profile with its type and adapter. A
    /// profile is renamed in place through its EditableLabel, which saves the new name and
    /// refreshes this list and the main window's profile combo.
    /// </summary>
    public partial class AdvLocSettings : System.Windows.Controls.Page
    {
        Window1 m_objMainWindow;
        public List<LVProfilesListBindingData> m_dictProfileListBindingData = new List<LVProfilesListBindingData>();
        private List<EditableLabel> m_listEditableLabels = new List<EditableLabel>();

        public AdvLocSettings(Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            FillProfilesList();
        }

        /// <summary>
        /// Rebuilds the list from the service's non-hidden locations. A page made without a main
        /// window (as ViewWirelessLAN does after editing a profile) has no service to ask and
        /// keeps its list.
        /// </summary>
        public void FillProfilesList()
        {
            if (null == m_objMainWindow)
                return;
            List<LVProfilesListBindingData> listProfiles = new List<LVProfilesListBindingData>();
            Array arrLocationNames = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            if (null != arrLocationNames)
            {
                foreach (string sLocationName in arrLocationNames)
                {
                    ACMLOCATION location = m_objMainWindow.AcPrfMgr.GetLocation(sLocationName);
                    ACMADPTSETTINGS[] vAdptSettings = (ACMADPTSETTINGS[])location.m_vAdptSettings;
                    string sAdptTypeString = "", sAdptDesp = "";
                    if (vAdptSettings.Length > 1)
                    {
                        sAdptTypeString = AccessConnectionsResource.MULTI;
                    }
                    else if (vAdptSettings.Length == 1)
                    {
                        sAdptDesp = vAdptSettings[0].m_szAdptDescr;
                        sAdptTypeString = GetAdptTypeString(vAdptSettings[0].m_eAdptType);
                    }
                    listProfiles.Add(new LVProfilesListBindingData(true, sLocationName, true, sAdptTypeString, sAdptDesp));
                }
            }
            m_listEditableLabels.Clear();
            m_dictProfileListBindingData = listProfiles;
            LVProfiles.ItemsSource = m_dictProfileListBindingData;
        }

        /// <summary>
        /// The type text of a row. WLAN rows must read exactly AccessConnectionsResource.WLAN,
        /// which EditableLabel compares with "WLAN" to pick the WLAN rename.
        /// </summary>
        private string GetAdptTypeString(ACM_ADPT_TYPE eAdptType)
        {
            switch (eAdptType)
            {
                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_ETHERNET:
                    return AccessConnectionsResource.LAN;
                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_WIRELESS_LAN:
                    return AccessConnectionsResource.WLAN;
                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_XDSL:
                    return AccessConnectionsResource.ADSL;
                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_MODEM:
                    return AccessConnectionsResource.MODEM;
                case ACM_ADPT_TYPE.ACM_ADPT_TYPE_WIRELESS_WAN:
                    return AccessConnectionsResource.WWAN;
                case ACM_ADPT_TYPE.ACM_ADPT_WIMAX:
                    return AccessConnectionsResource.WIMAX;
                default:
                    return AccessConnectionsResource.UNKNOWN;
            }
        }

        private void EditableLabel_Loaded(object sender, RoutedEventArgs e)
        {
            EditableLabel label = (EditableLabel)sender;
            label.SetParentUIObjects(this, m_objMainWindow);
            if (!m_listEditableLabels.Contains(label))
                m_listEditableLabels.Add(label);
        }

        private void LVProfiles_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F2)
            {
                BeginRename(LVProfiles.SelectedItem as LVProfilesListBindingData);
                e.Handled = true;
            }
        }

        /// <summary>
        /// A click on the name of the row that is already selected starts the rename, as in
        /// Explorer; the first click only selects the row. The rename starts once the click has
        /// been handled, so the list does not take the focus back from the edit box.
        /// </summary>
        private void EditableLabel_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            EditableLabel label = (EditableLabel)sender;
            if (label.IsEditing || label.DataContext != LVProfiles.SelectedItem)
                return;
            LVProfilesListBindingData lvData = label.DataContext as LVProfilesListBindingData;
            Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Input, new Action(() => BeginRename(lvData)));
        }

        /// <summary>
        /// Puts the row's label in edit mode when the service lets this profile's name be edited.
        /// </summary>
        private void BeginRename(LVProfilesListBindingData lvData)
        {
            if (null == lvData)
                return;
            if (!AcPInvoke.IsProfileNameEditableForWpf(lvData.ProfileName))
                return;
            foreach (EditableLabel label in m_listEditableLabels)
            {
                if (label.DataContext == lvData)
                {
                    label.IsEditing = true;
                    break;
                }
            }
        }
    }
}
