/*
 * Exports chosen WLAN profiles through the native WLAN API. A button click opens a client handle,
 * which Export uses to gather the profile names of the wireless interfaces and let the user choose
 * some. Export then reads each chosen profile's XML, asks for its credentials and proxy, and wraps
 * them in one export document before the user picks the file. Export returns a status text on each
 * of its return paths, and the handle is closed after it, even when it throws.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml;

namespace Export_Wlan_Profiles
{
    /// <summary>
    /// Main form: reads the WLAN profiles of the wireless interfaces, lets the user choose some, asks
    /// the credentials and proxy of each and writes them with the profiles' XML into one file.
    /// </summary>
    public class ExportProfiles : Form
    {
        /// <summary>
        /// Mirrors the native interface record: a GUID, a 256-character Unicode description and the
        /// state as an int. Marshal.SizeOf therefore gives 16 + 512 + 4 = 532 bytes, the stride
        /// used to walk the interface array.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct WLAN_INTERFACE_INFO
        {
            public Guid InterfaceGuid;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
            public string strInterfaceDescription;
            public int isState;
        }

        [DllImport("wlanapi.dll")]
        private static extern uint WlanOpenHandle(uint dwClientVersion, IntPtr pReserved, out uint pdwNegotiatedVersion, out IntPtr phClientHandle);

        [DllImport("wlanapi.dll")]
        private static extern uint WlanCloseHandle(IntPtr hClientHandle, IntPtr pReserved);

        [DllImport("wlanapi.dll")]
        private static extern uint WlanEnumInterfaces(IntPtr hClientHandle, IntPtr pReserved, out IntPtr ppInterfaceList);

        [DllImport("wlanapi.dll")]
        private static extern uint WlanGetProfileList(IntPtr hClientHandle, ref Guid pInterfaceGuid, IntPtr pReserved, out IntPtr ppProfileList);

        [DllImport("wlanapi.dll", CharSet = CharSet.Unicode)]
        private static extern uint WlanGetProfile(IntPtr hClientHandle, ref Guid pInterfaceGuid, string strProfileName, IntPtr pReserved,
            out IntPtr pstrProfileXml, out uint pdwFlags, out uint pdwGrantedAccess);

        [DllImport("wlanapi.dll")]
        private static extern void WlanFreeMemory(IntPtr pMemory);

        private Button buttonExport;
        private Label labelStatus;

        public ExportProfiles()
        {
            buttonExport = new Button();
            buttonExport.Location = new Point(12, 12);
            buttonExport.Size = new Size(150, 23);
            buttonExport.Text = "Export profiles...";
            buttonExport.Click += new EventHandler(buttonExport_Click);
            labelStatus = new Label();
            labelStatus.Location = new Point(12, 45);
            labelStatus.Size = new Size(360, 40);
            ClientSize = new Size(384, 95);
            Controls.Add(buttonExport);
            Controls.Add(labelStatus);
            Text = "Export WLAN Profiles";
        }

        private void buttonExport_Click(object sender, EventArgs e)
        {
            uint dwVersion;
            IntPtr hClient;
            // Client version 2 is requested. A non-zero result is a Win32 error code shown in the
            // status, and no handle then exists to close.
            uint dwResult = WlanOpenHandle(2, IntPtr.Zero, out dwVersion, out hClient);
            if (dwResult != 0)
            {
                labelStatus.Text = String.Format("The WLAN service cannot be opened (error {0}).", dwResult);
                return;
            }
            try
            {
                labelStatus.Text = Export(hClient);
            }
            finally
            {
                WlanCloseHandle(hClient, IntPtr.Zero);
            }
        }

        /// <summary>
        /// Returns the text for the status label.
        /// </summary>
        private string Export(IntPtr hClient)
        {
            IntPtr pInterfaces;
            uint dwResult = WlanEnumInterfaces(hClient, IntPtr.Zero, out pInterfaces);
            if (dwResult != 0)
            {
                return String.Format("The wireless interfaces cannot be listed (error {0}).", dwResult);
            }

            // The profiles of every interface in one list; a name seen twice is kept once, with the
            // first interface that has it.
            List<WLAN_PROFILE_INFO> profiles = new List<WLAN_PROFILE_INFO>();
            Dictionary<string, Guid> interfaceOf = new Dictionary<string, Guid>();
            // The native list begins with two 32-bit values, the item count and an index, so
            // entries start 8 bytes in; interface 2, for example, is read at offset 8 + 2 * 532 =
            // 1072.
            int nInterfaces = Marshal.ReadInt32(pInterfaces);
            for (int i = 0; i < nInterfaces; i++)
            {
                IntPtr pInterface = new IntPtr(pInterfaces.ToInt64() + 8 + i * Marshal.SizeOf(typeof(WLAN_INTERFACE_INFO)));
                WLAN_INTERFACE_INFO interfaceInfo = (WLAN_INTERFACE_INFO)Marshal.PtrToStructure(pInterface, typeof(WLAN_INTERFACE_INFO));
                IntPtr pProfiles;
                // An interface whose profile list cannot be read is skipped, not treated as an
                // error.
                if (WlanGetProfileList(hClient, ref interfaceInfo.InterfaceGuid, IntPtr.Zero, out pProfiles) != 0)
                {
                    continue;
                }
                foreach (WLAN_PROFILE_INFO profileInfo in new WLAN_PROFILE_INFO_LIST(pProfiles).ProfileInfo)
                {
                    if (!interfaceOf.ContainsKey(profileInfo.strProfileName))
                    {
                        interfaceOf.Add(profileInfo.strProfileName, interfaceInfo.InterfaceGuid);
                        profiles.Add(profileInfo);
                    }
                }
                // Each native profile list is freed once its names are taken, and the interface
                // list is freed after the loop.
                WlanFreeMemory(pProfiles);
            }
            WlanFreeMemory(pInterfaces);

            // The merged, duplicate-free profiles form a new list whose count is set to match the
            // array.
            WLAN_PROFILE_INFO_LIST profileList = new WLAN_PROFILE_INFO_LIST();
            profileList.ProfileInfo = profiles.ToArray();
            profileList.dwNumberOfItems = (uint)profiles.Count;
            ChooseProfiles chooseProfiles = new ChooseProfiles(profileList);
            // Cancelling or choosing nothing ends the export before any profile is read.
            if (chooseProfiles.ShowDialog(this) != DialogResult.OK || chooseProfiles.m_arrProfileList.Count == 0)
            {
                return "No profile was chosen.";
            }

            XmlDocument export = new XmlDocument();
            export.AppendChild(export.CreateElement("WLANProfiles"));
            foreach (string szProfileName in chooseProfiles.m_arrProfileList)
            {
                Guid interfaceGuid = interfaceOf[szProfileName];
                IntPtr pProfileXml;
                uint dwFlags, dwGrantedAccess;
                dwResult = WlanGetProfile(hClient, ref interfaceGuid, szProfileName, IntPtr.Zero, out pProfileXml, out dwFlags, out dwGrantedAccess);
                // The first profile that cannot be read ends the whole export, so nothing is
                // saved, not even the profiles already collected.
                if (dwResult != 0)
                {
                    return String.Format("The profile {0} cannot be read (error {1}).", szProfileName, dwResult);
                }
                XmlDocument profileXml = new XmlDocument();
                profileXml.LoadXml(Marshal.PtrToStringUni(pProfileXml));
                WlanFreeMemory(pProfileXml);

                // A profile the user cancels is left out.
                Credentials credentials = new Credentials(szProfileName, ElementText(profileXml, "useOneX") == "true");
                // Only an encryption value of exactly "none" marks the network as open.
                credentials.m_bIsOpen = ElementText(profileXml, "encryption") == "none";
                if (credentials.ShowDialog(this) != DialogResult.OK)
                {
                    continue;
                }
                // Each exported entry is a Profile element named after the profile, holding its
                // Credentials and Proxy elements and then a copy of the profile's own root
                // element.
                XmlElement profile = export.CreateElement("Profile");
                profile.SetAttribute("Name", szProfileName);
                XmlElement credentialsElement = export.CreateElement("Credentials");
                credentialsElement.SetAttribute("CertName", credentials.szCertName);
                credentialsElement.SetAttribute("UserID", credentials.szUserID);
                credentialsElement.SetAttribute("Password", credentials.szPassword);
                profile.AppendChild(credentialsElement);
                ProxySettings proxySettings = credentials.proxySettings;
                XmlElement proxy = export.CreateElement("Proxy");
                proxy.SetAttribute("Type", proxySettings.proxyType.ToString());
                proxy.SetAttribute("HostName", proxySettings.ProxyHostName);
                proxy.SetAttribute("Port", proxySettings.ProxyPort);
                // The boolean is written as lowercase "true" or "false".
                proxy.SetAttribute("AuthRequired", proxySettings.AuthRequired ? "true" : "false");
                proxy.SetAttribute("UserName", proxySettings.ProxyUsername);
                proxy.SetAttribute("Password", proxySettings.ProxyPassword);
                proxy.SetAttribute("PacFilePath", proxySettings.PacFilePath);
                proxy.SetAttribute("BypassProxy", proxySettings.BypassProxy);
                profile.AppendChild(proxy);
                // ImportNode makes a deep copy owned by the export document, because a node from
                // another document cannot be appended directly.
                profile.AppendChild(export.ImportNode(profileXml.DocumentElement, true));
                export.DocumentElement.AppendChild(profile);
            }
            // Reached when every chosen profile was cancelled in its credentials dialog.
            if (!export.DocumentElement.HasChildNodes)
            {
                return "No profile was exported.";
            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Filter = "XML files (*.xml)|*.xml";
            saveFileDialog.FileName = "WlanProfiles.xml";
            if (saveFileDialog.ShowDialog(this) != DialogResult.OK)
            {
                return "No file was written.";
            }
            export.Save(saveFileDialog.FileName);
            // The root holds one Profile element per exported profile, so its child count is the
            // number exported.
            return String.Format("{0} profile(s) exported to {1}.", export.DocumentElement.ChildNodes.Count, saveFileDialog.FileName);
        }

        /// <summary>
        /// The text of the first element of that name in the profile XML, or "".
        /// </summary>
        private static string ElementText(XmlDocument profileXml, string szName)
        {
            // GetElementsByTagName matches the qualified name, so an element in the profile's
            // default namespace is found; the first one in document order is used.
            XmlNodeList nodes = profileXml.GetElementsByTagName(szName);
            return nodes.Count > 0 ? nodes[0].InnerText : "";
        }
    }
}
