// Stand-in for ACBluetoothManaged, the Bluetooth library of AccessConnections: CACBluetooth with
// the calls AccessConnections makes, serving the services and the FTP folder tree of the devices it knows from
// memory. GetFile copies a file's bytes into the chosen local folder. PairedDevices.reg beside it pairs
// the same devices in the registry key where AccessConnections lists the paired devices.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace ACBluetoothManaged
{
    public class structDeviceServiceNames
    {
        public string strDeviceServiceName;
    }

    public class FTPFileEntry
    {
        public string name;
        public bool is_folder;
    }

    public class CACBluetooth
    {
        // A folder or a file of a device's FTP tree; a file has Content, a folder has Children.
        private class Node
        {
            public string Name;
            public byte[] Content;
            public List<Node> Children;

            public bool IsFolder
            {
                get { return Children != null; }
            }
        }

        private class Device
        {
            public List<string> Services = new List<string>();
            public Node Root = new Node { Name = "", Children = new List<Node>() };
        }

        private const string FileTransferService = "File Transfer";

        private readonly Dictionary<string, Device> m_dictDevices = new Dictionary<string, Device>(StringComparer.OrdinalIgnoreCase);
        // The device whose folders ListFolders listed last; ExpandFolder and GetFile work on it.
        private Device m_currentDevice;

        public CACBluetooth()
        {
            Device phone = new Device();
            phone.Services.AddRange(new string[] { "Object Push", FileTransferService, "Dial-up Networking", "Hands-Free" });
            Node phoneMemory = AddFolder(phone.Root, "Phone");
            Node pictures = AddFolder(phoneMemory, "Pictures");
            AddFile(pictures, "Holiday.jpg", "JPEG picture taken on the phone");
            AddFile(AddFolder(phoneMemory, "Music"), "Ringtone.mp3", "MP3 ringtone");
            AddFile(phoneMemory, "Notes.txt", "Shopping list: milk, bread");
            Node card = AddFolder(phone.Root, "Memory card");
            AddFile(AddFolder(card, "Documents"), "Readme.txt", "Files on the memory card");
            AddFolder(card, "Empty");
            m_dictDevices.Add("02:00:00:00:20:01", phone);

            Device headset = new Device();
            headset.Services.AddRange(new string[] { "Headset", "Hands-Free" });
            m_dictDevices.Add("02:00:00:00:20:02", headset);
        }

        private static Node AddFolder(Node parent, string name)
        {
            Node folder = new Node { Name = name, Children = new List<Node>() };
            parent.Children.Add(folder);
            return folder;
        }

        private static void AddFile(Node parent, string name, string text)
        {
            parent.Children.Add(new Node { Name = name, Content = Encoding.UTF8.GetBytes(text) });
        }

        // Walks a device path such as "Phone\Music\Ringtone.mp3" from the root; null if absent.
        private Node Find(string path)
        {
            if (m_currentDevice == null || path == null)
            {
                return null;
            }
            Node node = m_currentDevice.Root;
            foreach (string part in path.Split(new char[] { '\\', '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!node.IsFolder)
                {
                    return null;
                }
                node = node.Children.Find(n => string.Equals(n.Name, part, StringComparison.OrdinalIgnoreCase));
                if (node == null)
                {
                    return null;
                }
            }
            return node;
        }

        private static FTPFileEntry[] List(Node folder)
        {
            List<FTPFileEntry> entries = new List<FTPFileEntry>();
            foreach (Node child in folder.Children)
            {
                entries.Add(new FTPFileEntry { name = child.Name, is_folder = child.IsFolder });
            }
            return entries.ToArray();
        }

        /// <summary>
        /// The service names of the device, followed by one null entry that ends the list.
        /// </summary>
        public structDeviceServiceNames[] GetBTDeviceAvailableServices(string szDeviceAddress)
        {
            Device device;
            List<structDeviceServiceNames> services = new List<structDeviceServiceNames>();
            if (szDeviceAddress != null && m_dictDevices.TryGetValue(szDeviceAddress, out device))
            {
                foreach (string service in device.Services)
                {
                    services.Add(new structDeviceServiceNames { strDeviceServiceName = service });
                }
            }
            services.Add(null);
            return services.ToArray();
        }

        /// <summary>
        /// Opens the device's file system and lists its top folders and files; empty for a device
        /// this library does not know or one without the file transfer service.
        /// </summary>
        public FTPFileEntry[] ListFolders(string szDeviceAddress)
        {
            Device device;
            if (szDeviceAddress == null || !m_dictDevices.TryGetValue(szDeviceAddress, out device) || !device.Services.Contains(FileTransferService))
            {
                m_currentDevice = null;
                return new FTPFileEntry[0];
            }
            m_currentDevice = device;
            return List(device.Root);
        }

        /// <summary>
        /// Lists a folder of the device opened by ListFolders; null if there is no such folder.
        /// </summary>
        public FTPFileEntry[] ExpandFolder(string szFolderPath)
        {
            Node folder = Find(szFolderPath);
            if (folder == null || !folder.IsFolder)
            {
                return null;
            }
            return List(folder);
        }

        /// <summary>
        /// Copies a file of the device opened by ListFolders into the local folder under its own
        /// name; false if there is no such file or it cannot be written.
        /// </summary>
        public bool GetFile(string szFilePath, string szLocalFolder)
        {
            Node file = Find(szFilePath);
            if (file == null || file.IsFolder || szLocalFolder == null)
            {
                return false;
            }
            try
            {
                File.WriteAllBytes(Path.Combine(szLocalFolder, file.Name), file.Content);
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
            return true;
        }
    }
}
