// Stand-in for CACBluetooth of ACBluetoothManaged, the Bluetooth library of 012_AccessConnections.
using System;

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
        public structDeviceServiceNames[] GetBTDeviceAvailableServices(string szDeviceAddress)
        {
            throw new NotImplementedException();
        }

        public FTPFileEntry[] ListFolders(string szDeviceAddress)
        {
            throw new NotImplementedException();
        }

        public FTPFileEntry[] ExpandFolder(string szFolderPath)
        {
            throw new NotImplementedException();
        }

        public bool GetFile(string szFilePath, string szLocalFolder)
        {
            throw new NotImplementedException();
        }
    }
}
