using System;
using System.Windows.Forms;

namespace Export_Wlan_Profiles
{
    public partial class ChooseProfiles : Form
    {
        public WLAN_PROFILE_INFO_LIST m_ProfileList;
        /// <summary>
        /// Receives checked profile names on OK, in list order.
        /// </summary>
        public System.Collections.ArrayList m_arrProfileList = new System.Collections.ArrayList();

        public ChooseProfiles(WLAN_PROFILE_INFO_LIST ProfileList)
        {
            InitializeComponent();
            m_ProfileList = ProfileList;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Add items to the list based on the items that are checked
            for (int i = 0; i < lvProfiles.Items.Count; i++)
            {
                // Row i corresponds to ProfileInfo[i] only because Load adds rows in that order.
                // The count check keeps the index within ProfileInfo.
                if ((lvProfiles.Items[i].Checked) && (i < m_ProfileList.dwNumberOfItems))
                {
                    m_arrProfileList.Add(m_ProfileList.ProfileInfo[i].strProfileName);
                }
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void ChooseProfiles_Load(object sender, EventArgs e)
        {
            // Clear all the items added in lvProfiles
            lvProfiles.Items.Clear();

            // Add items to the list based on the profiles seen by wirelesss wizard
            for (int i = 0; i < m_ProfileList.dwNumberOfItems; i++)
            {
                // The second column is always the fixed text "WLAN".
                WLAN_PROFILE_INFO ProfileInfo = m_ProfileList.ProfileInfo[i];
                lvProfiles.Items.Add(new ListViewItem(new string[2] { ProfileInfo.strProfileName, "WLAN" }));
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
