using System;

namespace Access_Connections
{
    /// <summary>
    /// One row of a profile list: the profile name, its adapter type text and the adapter
    /// description, as built by ProfilesList and AdvLocSettings. The enabled and active flags
    /// are decided by the list itself (ProfilesList disables its ListViewItem), so no row keeps them.
    /// </summary>
    public class LVProfilesListBindingData
    {
        private string m_sProfileName;
        private string m_sType;
        private string m_sDescription;

        public LVProfilesListBindingData(bool bEnabled, string sProfileName, bool bActive, string sType, string sDescription)
        {
            m_sProfileName = sProfileName;
            m_sType = sType;
            m_sDescription = sDescription;
        }

        public string ProfileName
        {
            get { return m_sProfileName; }
        }

        public string Type
        {
            get { return m_sType; }
        }

        public string Description
        {
            get { return m_sDescription; }
        }
    }
}
