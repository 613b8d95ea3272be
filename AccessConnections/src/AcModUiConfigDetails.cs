/*
 * Loads UI visibility settings from an AcUiconfig.xml file in the startup folder into public
 * fields that other code reads. ReadAcUiconfigXml first resets the fields through
 * AssignDefaultAcUiConfig, then asks CheckAcUiConfigXmlExists for the path, then streams the XML.
 * For each text node, it passes the value to one of the Get helpers, chosen by the name of the
 * element that encloses it. The helpers map text to enum members without regard to letter case and
 * fall back to a default on null or unknown text, so a bad value never stops the read. Callers
 * need only call ReadAcUiconfigXml, because it already runs the other public methods.
 */
using System;
using System.Windows.Forms;
using System.Xml;

namespace Access_Connections
{
    public class AcModUiConfigDetails
    {
        /// <summary>
        /// LastUsed is 0 and is the fallback for missing, null or unrecognised Mode text.
        /// </summary>
        public enum AcMode
        {
            LastUsed=0,
            BasicOnly,
            AdvancedOnly
        }
        /// <summary>
        /// Show is 0, so a field of this type that has not been assigned reads as Show;
        /// GetShowOrHide also returns Show for any text other than "hide".
        /// </summary>
        public enum ShowOrHide
        {
            Show = 0,
            Hide
        }
        /// <summary>
        /// Matched against the MainProfileApply element text, with ShowAlways (0) as the fallback.
        /// </summary>
        public enum ProfileComboBox
        {
            ShowAlways=0,
            BasicOnly,
            AdvancedOnly,
            Hide
        }
        /// <summary>
        /// The accepted spellings are the member names in lower case; for example "P2P" becomes
        /// "p2p" and selects p2p.
        /// </summary>
        public enum DefaultSelectedTab
        {
            ConnectToInternet = 0,
            LocationProfiles,
            p2p,
            ToolsOrOptions,
            MobileHotspot
        }
        /// <summary>
        /// Raw text of the AcUiVersion element, stored without parsing and reset to empty before
        /// each read.
        /// </summary>
        public string strAcVersion = "";
        public AcMode eMode;
        /// <summary>
        /// Each field of this kind is read from the element whose name is the field name without
        /// its leading e, for example Wifi for eWifi.
        /// </summary>
        public ShowOrHide eWifi;
        public ShowOrHide eMobileBroadband;
        public ShowOrHide eWiMax;
        public ShowOrHide eOtherConnections;
        public ShowOrHide eLocationProfileTab;
        public ShowOrHide eCreate;
        public ShowOrHide eEdit;
        public ShowOrHide eDelete;
        public ShowOrHide eImport;
        public ShowOrHide eExport;
        public ShowOrHide eP2PTab;
        public ShowOrHide eToolsOrOptionsTab;
        public ShowOrHide eDiagnostics;
        public ShowOrHide eSMS;
        public ShowOrHide eLocationSwitching;
        public ShowOrHide eGlobalSettings;
        public ShowOrHide eUserPreferences;
        public ShowOrHide eMobileBroadbandTool;
        public ShowOrHide eWirelessUSB;
        public ShowOrHide eWiMaxTool;
        public ShowOrHide eIntelCliffSideUtility;
        public ShowOrHide eCreateDistPackage;
        public ShowOrHide eEditDistPackage;
        public ShowOrHide eCreateDistPackageTablet;
        public ProfileComboBox eMainProfileApply;
        public DefaultSelectedTab eDefaultSelectedTab;
        /// <summary>
        /// Result of the most recent CheckAcUiConfigXmlExists call.
        /// </summary>
        private bool bbAcUiconfigXmlExists;
        /// <summary>
        /// Starts with a backslash so it can be appended directly to the startup folder path.
        /// </summary>
        private string strAcUiconfigXmlPath = "\\AcUiconfig.xml";
        /// <summary>
        /// Empty unless the last existence check found the file; ReadAcUiconfigXml opens it only
        /// after that check returns true.
        /// </summary>
        private string strAcUiconfigXmlFullPath = "";

        //
        // Mehtod to check if AcUiConfig.cml exists
        public bool CheckAcUiConfigXmlExists()
        {
            // A startup folder Dir yields the candidate path Dir\AcUiconfig.xml.
            string strTemp = System.Windows.Forms.Application.StartupPath.ToString();
            strTemp += strAcUiconfigXmlPath;
            // File.Exists returns false instead of throwing for a missing or inaccessible path, so
            // this method does not throw for those cases.
            bbAcUiconfigXmlExists = System.IO.File.Exists(strTemp);
            // The full path is cleared on a miss so that a path from an earlier call is not
            // reused.
            if (bbAcUiconfigXmlExists) strAcUiconfigXmlFullPath = strTemp;
            else strAcUiconfigXmlFullPath = "";

            return bbAcUiconfigXmlExists;
        }
         
       //
        // Method to read the XML file
        public bool ReadAcUiconfigXml()
        {
            // Assign the default values...
            AssignDefaultAcUiConfig();

            // Check if file exits...
            if (!CheckAcUiConfigXmlExists()) return false;

            // Defaults are assigned before the existence check, so a missing file still leaves the
            // fields at their defaults while the method returns false.
            XmlTextReader textReader;
            string strName;

            try
            {
                // The file is opened inside the try, so a file that disappears or cannot be read
                // after the check leads to the message box and a false return.
                textReader = new XmlTextReader(strAcUiconfigXmlFullPath);
                // With no resolver, references to external resources such as a DTD are not
                // fetched.
                textReader.XmlResolver = null;
                // strName holds the most recently opened element name and is not cleared at end
                // tags, so every text node is credited to the last element that was opened.
                strName = "";
                while (textReader.Read())
                {
                    // Indentation between tags arrives as Whitespace nodes rather than Text, so it
                    // never reaches the inner switch; end tags, comments and other node types fall
                    // through unused.
                    switch (textReader.NodeType)
                    {
                        case XmlNodeType.Element:
                            strName = textReader.Name;
                            break;
                        case XmlNodeType.Text:
                            // Element names are matched with case sensitivity, unlike the values;
                            // an unknown element name is skipped, and a repeated element keeps its
                            // last value. Example: <Wifi>HIDE</Wifi> sets eWifi to Hide.
                            switch (strName)
                            {
                                case "AcUiVersion":
                                    // The AC Version this file is valid for...
                                    strAcVersion = textReader.Value;
                                    break;
                                case "Mode":
                                    eMode = GetMode(textReader.Value);
                                    break;
                                case "DefaultSelectedTab":
                                    eDefaultSelectedTab = GetDefaultSelectedTab(textReader.Value);
                                    break;
                                case "Wifi":
                                    eWifi = GetShowOrHide(textReader.Value);
                                    break;
                                case "MobileBroadband":
                                    eMobileBroadband = GetShowOrHide(textReader.Value);
                                    break;
                                case "WiMax":
                                    eWiMax = GetShowOrHide(textReader.Value);
                                    break;
                                case "OtherConnections":
                                    eOtherConnections = GetShowOrHide(textReader.Value);
                                    break;
                                case "LocationProfileTab":
                                    eLocationProfileTab = GetShowOrHide(textReader.Value);
                                    break;
                                case "Create":
                                    eCreate = GetShowOrHide(textReader.Value);
                                    break;
                                case "Edit":
                                    eEdit = GetShowOrHide(textReader.Value);
                                    break;
                                case "Delete":
                                    eDelete = GetShowOrHide(textReader.Value);
                                    break;
                                case "Import":
                                    eImport = GetShowOrHide(textReader.Value);
                                    break;
                                case "Export":
                                    eExport = GetShowOrHide(textReader.Value);
                                    break;
                                case "P2PTab":
                                    eP2PTab = GetShowOrHide(textReader.Value);
                                    break;
                                case "ToolsOrOptionsTab":
                                    eToolsOrOptionsTab = GetShowOrHide(textReader.Value);
                                    break;
                                case "Diagnostics":
                                    eDiagnostics = GetShowOrHide(textReader.Value);
                                    break;
                                case "SMS":
                                    eSMS = GetShowOrHide(textReader.Value);
                                    break;
                                case "LocationSwitching":
                                    eLocationSwitching = GetShowOrHide(textReader.Value);
                                    break;
                                case "GlobalSettings":
                                    eGlobalSettings = GetShowOrHide(textReader.Value);
                                    break;
                                case "UserPreferences":
                                    eUserPreferences = GetShowOrHide(textReader.Value);
                                    break;
                                case "MobileBroadbandTool":
                                    eMobileBroadbandTool = GetShowOrHide(textReader.Value);
                                    break;
                                case "WirelessUSB":
                                    eWirelessUSB = GetShowOrHide(textReader.Value);
                                    break;
                                case "WiMaxTool":
                                    eWiMaxTool = GetShowOrHide(textReader.Value);
                                    break;
                                case "IntelCliffSideUtility":
                                    eIntelCliffSideUtility = GetShowOrHide(textReader.Value);
                                    break;
                                case "CreateDistPackage":
                                    eCreateDistPackage = GetShowOrHide(textReader.Value);
                                    break;
                                case "CreateDistPackageTablet":
                                    eCreateDistPackageTablet = GetShowOrHide(textReader.Value);
                                    break;
                                case "EditDistPackage":
                                    eEditDistPackage = GetShowOrHide(textReader.Value);
                                    break;
                                case "MainProfileApply":
                                    eMainProfileApply = GetProfileComboBox(textReader.Value);
                                    break;
                            }
                            break;
                    }
                }
            }

            catch (System.Exception Ex)
            {
                // Any parse or I/O error is shown to the user. Fields set before the error keep
                // their parsed values, and the rest keep their defaults.
                System.Windows.MessageBox.Show(Ex.Message.ToString(), Resource.AccessConnectionsResource.AccessConnections);
                return false;
            }
            // True means the whole file was read, even if every element in it was unknown.
            return true;
        }

        //
        // Assign default values to all the items
        public void AssignDefaultAcUiConfig()
        {
            // Each value here matches the fallback used by its Get helper, so a missing element
            // and an unreadable value give the same result.
            strAcVersion = "";
            eMode = AcMode.LastUsed;
            eWifi = ShowOrHide.Show;
            eMobileBroadband = ShowOrHide.Show;
            eWiMax = ShowOrHide.Show;
            eOtherConnections = ShowOrHide.Show;
            eLocationProfileTab = ShowOrHide.Show;
            eCreate = ShowOrHide.Show;
            eEdit = ShowOrHide.Show;
            eDelete = ShowOrHide.Show;
            eImport= ShowOrHide.Show;
            eExport = ShowOrHide.Show;
            eP2PTab = ShowOrHide.Show;
            eToolsOrOptionsTab = ShowOrHide.Show;
            eDiagnostics = ShowOrHide.Show;
            eLocationSwitching = ShowOrHide.Show;
            eGlobalSettings = ShowOrHide.Show;
            eUserPreferences = ShowOrHide.Show;
            eMobileBroadbandTool = ShowOrHide.Show;
            eWirelessUSB = ShowOrHide.Show;
            eWiMaxTool = ShowOrHide.Show;
            eIntelCliffSideUtility = ShowOrHide.Show;
            eCreateDistPackage = ShowOrHide.Show;
            eEditDistPackage = ShowOrHide.Show;
            eMainProfileApply = ProfileComboBox.ShowAlways;
            eDefaultSelectedTab = DefaultSelectedTab.ConnectToInternet;
        }
        // Mehtod for  getting the Apply Mode
        private AcMode GetMode(string strValue)
        {
            // This local shadows the eMode field, so the method only returns a value and leaves
            // the field unchanged.
            AcMode eMode=AcMode.LastUsed;

            if (strValue == null) return eMode;
            // Lower-casing makes the match ignore case: "BasicOnly" and "BASICONLY" both become
            // "basiconly" and map to BasicOnly, while "basic" falls to LastUsed.
            switch(strValue.ToLower())
            {
                case "lastused":
                    eMode = AcMode.LastUsed;
                    break;
                case "basiconly":
                    eMode = AcMode.BasicOnly;
                    break;
                case "advancedonly":
                    eMode = AcMode.AdvancedOnly;
                    break;
                default:
                    eMode = AcMode.LastUsed;
                    break;
            }
            return eMode;
        }

        // Mehtod for  getting the Default selected tab key
        private DefaultSelectedTab GetDefaultSelectedTab(string strValue)
        {
            DefaultSelectedTab eMode = DefaultSelectedTab.ConnectToInternet;

            if (strValue == null) return eMode;
            // "MobileHotspot" becomes "mobilehotspot" and maps to MobileHotspot, while a
            // misspelling such as "hotspot" gives ConnectToInternet.
            switch (strValue.ToLower())
            {
                case "connecttointernet":
                    eMode = DefaultSelectedTab.ConnectToInternet;
                    break;
                case "locationprofiles":
                    eMode = DefaultSelectedTab.LocationProfiles;
                    break;
                case "p2p":
                    eMode = DefaultSelectedTab.p2p;
                    break;
                case "toolsoroptions":
                    eMode = DefaultSelectedTab.ToolsOrOptions;
                    break;
                case "mobilehotspot":
                    eMode = DefaultSelectedTab.MobileHotspot;
                    break;
                default:
                    eMode = DefaultSelectedTab.ConnectToInternet;
                    break;
            }
            return eMode;
        }

        // Mehtod for getting the profile group box key
        private ProfileComboBox GetProfileComboBox(string strValue)
        {
            ProfileComboBox eMode = ProfileComboBox.ShowAlways;

            if (strValue == null) return eMode;

            // Uses the same spellings "basiconly" and "advancedonly" as GetMode but returns the
            // ProfileComboBox members of those names.
            switch (strValue.ToLower())
            {
                case "showalways":
                    eMode = ProfileComboBox.ShowAlways;
                    break;
                case "basiconly":
                    eMode = ProfileComboBox.BasicOnly;
                    break;
                case "advancedonly":
                    eMode = ProfileComboBox.AdvancedOnly;
                    break;
                case "hide":
                    eMode = ProfileComboBox.Hide;
                    break;
                default:
                    eMode = ProfileComboBox.ShowAlways;
                    break;
            }
            return eMode;
        }
        // Mehtod for Getting the Show or Hide option
        private ShowOrHide GetShowOrHide(string strValue)
        {
            // Only "hide", in any letter case, gives Hide; "false", "off" or any other text gives
            // Show.
            ShowOrHide eMode = ShowOrHide.Show;

            if (strValue == null) return eMode;

            switch (strValue.ToLower())
            {
                case "show":
                    eMode = ShowOrHide.Show;
                    break;
                case "hide":
                    eMode = ShowOrHide.Hide;
                    break;
                default:
                    eMode = ShowOrHide.Show;
                    break;
            }
            return eMode;
        }
    }
}
