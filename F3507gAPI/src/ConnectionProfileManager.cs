/*
 * Holds the connection profiles for the device wrapper: operator profiles read from an XML file
 * beside the application and keyed by MCC plus MNC, and user profiles stored as one XML file each
 * under the application data folder. ConnectionProfileManager owns one OperatorProfileReader and
 * one CustomizedProfiles, and Start has to run before lookups so that both lists are filled.
 * ActiveProfile returns the chosen user profile while the manual override is on; otherwise it
 * matches the SIM's IMSI against the operator keys. Adding, modifying and deleting profiles keeps
 * the in-memory list and the files in step through Save and Delete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace F3507gAPI
{
    /// <summary>
    /// Keeps the connection profiles. The primary profile (ID 0) is the operator profile that
    /// matches the SIM's home network, read from OperatorProfiles.xml in the application folder. User
    /// profiles (IDs from 1) are kept one file each in the user's application data folder. The
    /// active profile is the user profile chosen with SetCurrentProfile while the manual override
    /// is on, otherwise the primary profile.
    /// </summary>
    internal class ConnectionProfileManager
    {
        /// <summary>
        /// Source of the SIM state that ActiveProfile reads; it is handed in by the constructor.
        /// </summary>
        private Core_EricssonWirelessDevice myCore;
        private OperatorProfileReader myReader = new OperatorProfileReader();
        private CustomizedProfiles myCustomizedProfilesData = new CustomizedProfiles();
        /// <summary>
        /// Set by SetCurrentProfile or the PrimaryUserProfile setter, and used only while
        /// myProfileManualOverride is true.
        /// </summary>
        private ConnectionProfile myPrimaryUserProfile;
        private bool myProfileManualOverride;

        internal ConnectionProfileManager(Core_EricssonWirelessDevice core)
        {
            myCore = core;
        }

        internal OperatorProfileReader Reader
        {
            get { return myReader; }
        }

        internal CustomizedProfiles CustomizedProfilesData
        {
            get { return myCustomizedProfilesData; }
        }

        internal bool ProfileManualOverride
        {
            get { return myProfileManualOverride; }
            set { myProfileManualOverride = value; }
        }

        /// <summary>The user profile chosen with SetCurrentProfile.</summary>
        internal ConnectionProfile PrimaryUserProfile
        {
            set { myPrimaryUserProfile = value; }
        }

        internal ConnectionProfile ActiveProfile
        {
            get
            {
                // Both conditions must hold. If the override is on but no user profile is chosen,
                // or the chosen id was not found, control falls through to the SIM match.
                if (myProfileManualOverride && (myPrimaryUserProfile != null))
                    return myPrimaryUserProfile;
                // The SIM's IMSI starts with the home network's MCC and MNC.
                if (!myCore.CardCore.Subscriber.Sim.IsValid)
                    return null;
                // The first operator entry whose key prefixes the IMSI wins. The result is null
                // when no key matches or when Read found no file.
                return myReader.FindProfile(myCore.CardCore.Subscriber.Sim.Imsi);
            }
        }

        internal bool HasActiveProfile
        {
            // Recomputes ActiveProfile on each call, so it follows changes to the SIM and to the
            // override.
            get { return ActiveProfile != null; }
        }

        internal void Start()
        {
            // Operator profiles come from the application's base directory, not the working
            // directory. If the file is missing, the operator list stays empty.
            myReader.Read(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "OperatorProfiles.xml"));
            myCustomizedProfilesData.Load();
        }

        internal bool ProfileExists(string name)
        {
            // The name match is exact and case-sensitive, and it checks only user profiles, not
            // operator ones.
            return myCustomizedProfilesData.ProfileList.Exists(delegate(ConnectionProfile p) { return p.Name == name; });
        }

        internal bool ProfileExists(int id)
        {
            return Find(id) != null;
        }

        internal bool IsActiveProfile(int id)
        {
            ConnectionProfile active = ActiveProfile;
            // Id 0 matches whenever the active profile is an operator one, because Read gives
            // every operator profile ID 0.
            return (active != null) && (active.ID == id);
        }

        /// <summary>Stores a new user profile; returns its id, or -1 if its file can't be written.</summary>
        internal int AddUserProfile(Profile profile)
        {
            ConnectionProfile newProfile = new ConnectionProfile();
            // The new id is one past the highest existing id and at least 1, so 0 stays the
            // primary's. With ids 1, 2 and 5 on file the new profile gets 6; with none it gets 1.
            // Gaps left by deletes are not reused.
            newProfile.ID = 1;
            foreach (ConnectionProfile p in myCustomizedProfilesData.ProfileList)
                newProfile.ID = Math.Max(newProfile.ID, p.ID + 1);
            Copy(profile, newProfile);
            // The file is written before the list is updated, so a failed save leaves the list
            // unchanged.
            if (!myCustomizedProfilesData.Save(newProfile))
                return -1;
            myCustomizedProfilesData.ProfileList.Add(newProfile);
            return newProfile.ID;
        }

        internal void ModifyUserProfile(Profile profile)
        {
            // Updates the existing object in place, so other references to it, such as
            // myPrimaryUserProfile, see the new values.
            ConnectionProfile existing = Find(profile.id);
            Copy(profile, existing);
            myCustomizedProfilesData.Save(existing);
        }

        internal void DeleteUserProfile(int id)
        {
            ConnectionProfile existing = Find(id);
            // Removes the profile from memory first, then deletes the file named by its id.
            myCustomizedProfilesData.ProfileList.Remove(existing);
            myCustomizedProfilesData.Delete(existing);
        }

        internal void SetCurrentProfile(int id)
        {
            // An unknown id stores null, which makes ActiveProfile fall back to the SIM match even
            // with the override on.
            myPrimaryUserProfile = Find(id);
        }

        private ConnectionProfile Find(int id)
        {
            return myCustomizedProfilesData.ProfileList.Find(delegate(ConnectionProfile p) { return p.ID == id; });
        }

        /// <summary>
        /// Copies only the fields a Profile carries; the target's ID and DNS addresses keep their
        /// values.
        /// </summary>
        private static void Copy(Profile from, ConnectionProfile to)
        {
            to.Name = from.profileName;
            to.Apn = from.apn;
            to.UserName = from.name;
            to.Password = from.password;
            to.AskForPwd = from.askForPwd;
            to.AuthenticationProtocols = from.authenticationProtocols;
        }
    }

    /// <summary>Reads the operator profiles; each one is the primary profile for its MCC and MNC.</summary>
    internal class OperatorProfileReader
    {
        private List<KeyValuePair<string, ConnectionProfile>> myProfiles = new List<KeyValuePair<string, ConnectionProfile>>();
        private bool myProfilesReady;

        internal bool ProfilesReady
        {
            get { return myProfilesReady; }
        }

        internal void Read(string fileName)
        {
            myProfiles.Clear();
            if (!File.Exists(fileName))
                return;
            // Each Operator child of the root becomes one profile. A missing string attribute
            // gives null, but askForPwd must be present, since casting a missing attribute to bool
            // throws.
            foreach (XElement op in XDocument.Load(fileName).Root.Elements("Operator"))
            {
                ConnectionProfile profile = new ConnectionProfile();
                profile.ID = 0;
                profile.Name = (string)op.Attribute("name");
                profile.Apn = (string)op.Attribute("apn");
                profile.UserName = (string)op.Attribute("userName");
                profile.Password = (string)op.Attribute("password");
                profile.DnsAddress = (string)op.Attribute("dns");
                profile.AlternateDnsAddress = (string)op.Attribute("alternateDns");
                profile.AuthenticationProtocols = (string)op.Attribute("authenticationProtocols");
                profile.AskForPwd = (bool)op.Attribute("askForPwd");
                // The key is the mcc text followed by the mnc text, so mcc 123 and mnc 45 give
                // 12345, which FindProfile then tests as an IMSI prefix.
                myProfiles.Add(new KeyValuePair<string, ConnectionProfile>((string)op.Attribute("mcc") + (string)op.Attribute("mnc"), profile));
            }
            // Set only after the whole file has been parsed. An exception part way through leaves
            // the flag unchanged and the list partly filled.
            myProfilesReady = true;
        }

        internal ConnectionProfile FindProfile(string imsi)
        {
            foreach (KeyValuePair<string, ConnectionProfile> entry in myProfiles)
            {
                // Entries are tried in file order. With keys 12345 and 123456, the one listed
                // first wins for an IMSI that starts with both.
                if (imsi.StartsWith(entry.Key))
                    return entry.Value;
            }
            return null;
        }
    }

    /// <summary>The user profiles and their files (one XML file per profile, named by its id).</summary>
    internal class CustomizedProfiles
    {
        private List<ConnectionProfile> myProfileList = new List<ConnectionProfile>();

        internal List<ConnectionProfile> ProfileList
        {
            get { return myProfileList; }
        }

        private static string Folder
        {
            // The roaming application data folder plus three fixed nested subfolders ending in
            // Profiles, computed again on each use.
            get { return Path.Combine(Path.Combine(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Ericsson"), "WirelessModule"), "Profiles"); }
        }

        internal void Load()
        {
            // Clearing first keeps a repeated Load from duplicating entries. A missing folder
            // means there are no user profiles.
            myProfileList.Clear();
            if (!Directory.Exists(Folder))
                return;
            foreach (string file in Directory.GetFiles(Folder, "*.xml"))
            {
                XElement e = XDocument.Load(file).Root;
                ConnectionProfile p = new ConnectionProfile();
                // The id comes from the id attribute, not from the file name. The id and askForPwd
                // attributes must be present, or their casts throw.
                p.ID = (int)e.Attribute("id");
                p.Name = (string)e.Attribute("name");
                p.Apn = (string)e.Attribute("apn");
                p.UserName = (string)e.Attribute("userName");
                p.Password = (string)e.Attribute("password");
                p.AuthenticationProtocols = (string)e.Attribute("authenticationProtocols");
                p.AskForPwd = (bool)e.Attribute("askForPwd");
                myProfileList.Add(p);
            }
            // Sorting by id puts ProfileList in ascending id order after a load. AddUserProfile
            // appends the highest id, so that order holds afterwards.
            myProfileList.Sort(delegate(ConnectionProfile a, ConnectionProfile b) { return a.ID.CompareTo(b.ID); });
        }

        internal bool Save(ConnectionProfile p)
        {
            try
            {
                // Creating the folder on every save covers the first save. Any IO or XML error
                // becomes a false return.
                Directory.CreateDirectory(Folder);
                // Null strings are written as empty attributes, so a reload gives empty strings,
                // not null. The file is named by the id, for example 3.xml, so saving again with
                // the same id overwrites it.
                new XElement("Profile",
                    new XAttribute("id", p.ID),
                    new XAttribute("name", p.Name ?? ""),
                    new XAttribute("apn", p.Apn ?? ""),
                    new XAttribute("userName", p.UserName ?? ""),
                    new XAttribute("password", p.Password ?? ""),
                    new XAttribute("authenticationProtocols", p.AuthenticationProtocols ?? ""),
                    new XAttribute("askForPwd", p.AskForPwd)).Save(Path.Combine(Folder, p.ID + ".xml"));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        internal void Delete(ConnectionProfile p)
        {
            // Deleting a missing file does nothing, but an IO error propagates because there is no
            // catch here.
            File.Delete(Path.Combine(Folder, p.ID + ".xml"));
        }
    }
}
