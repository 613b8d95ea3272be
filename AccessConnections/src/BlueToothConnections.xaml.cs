/*
 * Lists the Bluetooth devices paired with this computer by reading one registry subkey per device.
 * Each row holds the device name, its address written as colon-separated bytes, and two fields cut
 * from its class of device. Selecting a row enables Services and Transfer Files. Services replaces
 * this page in the main window's device frame with BTServices. Transfer Files lists the device's
 * top folders through the page's CACBluetooth object and hands both the object and the listing to
 * a modal TransferDeviceFiles dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using ACBluetoothManaged;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Bluetooth devices of this computer. A device's services open in BTServices (in the main
    /// window's FrameConnToPerDev, with its back button) and its files in TransferDeviceFiles.
    /// </summary>
    public partial class BlueToothConnections : System.Windows.Controls.Page
    {
        // Windows keeps one subkey per paired device, named by its address in hex, with the
        // device name (UTF-8 bytes) and its class of device (COD).
        private const string BT_PAIRED_DEVICES_REG_KEY = @"SYSTEM\CurrentControlSet\Services\BTHPORT\Parameters\Devices";

        /// <summary>
        /// Used as owner of the message boxes and the transfer dialog, and for its
        /// FrameConnToPerDev when the services page is opened.
        /// </summary>
        public Window1 m_objMainWindow;
        /// <summary>
        /// One instance per page, shared by the folder listing here and the copy done later in
        /// TransferDeviceFiles.
        /// </summary>
        public CACBluetooth m_ObjBluetoothMnClass;
        /// <summary>
        /// Each FillDeviceList replaces this with a new list rather than clearing it. The ListView
        /// therefore always gets a fresh ItemsSource.
        /// </summary>
        private List<ListViewBindingData> m_listDevices = new List<ListViewBindingData>();

        public BlueToothConnections(Window1 objMainWindow)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            m_ObjBluetoothMnClass = new CACBluetooth();
            ColumnName.Header = AccessConnectionsResource.BT_BLUETOOTH;
            BtnFindDevices.Content = AccessConnectionsResource.BT_FIND_DEVICES;
            BtnServices.Content = AccessConnectionsResource.BT_SERVICE_SEARCH;
            BtnTransferFiles.Content = AccessConnectionsResource.BT_FTP_SEND_RECEIVE_SUPPORT;
        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            FillDeviceList();
        }

        private void BtnFindDevices_Click(object sender, RoutedEventArgs e)
        {
            // The registry read runs on the UI thread. Setting Cursor back to null restores the
            // inherited cursor.
            this.Cursor = Cursors.Wait;
            FillDeviceList();
            this.Cursor = null;
            // Checks the list just rebuilt. A count of 0 means no subkey had a 12-character name,
            // or the key is missing.
            if (0 == m_listDevices.Count)
                MessageBox.Show(m_objMainWindow, AccessConnectionsResource.BT_FIND_DEVICES_INFO_DEVICE_NOTFOUND,
                    AccessConnectionsResource.BT_BLUETOOTH, MessageBoxButton.OK, MessageBoxImage.Information);
        }

        /// <summary>
        /// Lists the paired devices, with the address written as six colon-separated bytes.
        /// </summary>
        private void FillDeviceList()
        {
            m_listDevices = new List<ListViewBindingData>();
            // OpenSubKey opens read-only and returns null when the key does not exist. The list
            // then stays empty.
            RegistryKey keyDevices = Registry.LocalMachine.OpenSubKey(BT_PAIRED_DEVICES_REG_KEY);
            if (null != keyDevices)
            {
                foreach (string strHexAddress in keyDevices.GetSubKeyNames())
                {
                    // Only names of exactly 12 characters, six bytes in hex such as
                    // "001122aabbcc", are read. Any other subkey is skipped.
                    if (12 != strHexAddress.Length)
                        continue;
                    RegistryKey keyDevice = keyDevices.OpenSubKey(strHexAddress);
                    // The name is stored as binary data. If the value is missing or not binary, as
                    // byte[] gives null and the row gets an empty name.
                    byte[] arrName = keyDevice.GetValue("Name") as byte[];
                    // TrimEnd drops the trailing NUL padding that would otherwise show in the
                    // name.
                    string strName = (null == arrName) ? "" : System.Text.Encoding.UTF8.GetString(arrName).TrimEnd('\0');
                    // A device without a COD value gets 0, so both class fields below become 0.
                    uint uiCOD = Convert.ToUInt32(keyDevice.GetValue("COD", 0));
                    keyDevice.Close();

                    string strAddress = "";
                    // i takes 0, 2, 4, 6, 8, 10, and each pair of hex digits becomes one byte. For
                    // example, "001122aabbcc" becomes "00:11:22:AA:BB:CC".
                    for (int i = 0; i < 12; i += 2)
                        strAddress += ((0 == i) ? "" : ":") + strHexAddress.Substring(i, 2).ToUpperInvariant();
                    // Following the Bluetooth class-of-device layout, bits 8 to 12 are the major
                    // class and bits 2 to 7 the minor class. For example, COD 0x5A020C gives major
                    // (0x5A02 & 0x1F) = 2 and minor (0x168083 & 0x3F) = 3.
                    m_listDevices.Add(new ListViewBindingData("Images/ThinkPad.png", strName, strAddress, false,
                        (uiCOD >> 8) & 0x1F, (uiCOD >> 2) & 0x3F, null));
                }
                keyDevices.Close();
            }
            LVBTDevices.ItemsSource = m_listDevices;
        }

        private void LVBTDevices_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Both actions need a device, so they are enabled only while a row is selected.
            bool bSelected = (null != LVBTDevices.SelectedItem);
            BtnServices.IsEnabled = bSelected;
            BtnTransferFiles.IsEnabled = bSelected;
        }

        private void LVBTDevices_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double-click on a selected row does the same as the Services button.
            if (null != LVBTDevices.SelectedItem)
                BtnServices_Click(sender, e);
        }

        private void BtnServices_Click(object sender, RoutedEventArgs e)
        {
            ListViewBindingData device = LVBTDevices.SelectedItem as ListViewBindingData;
            if (null == device)
                return;
            // Navigation replaces this page inside the frame. BTServices is given this page and
            // the device address.
            m_objMainWindow.FrameConnToPerDev.Navigate(new BTServices(this, device.DeviceAddress));
        }

        /// <summary>
        /// Opens the device's file system; TransferDeviceFiles shows its top folders and copies
        /// the chosen file. A device without file transfer lists nothing and gets the failure
        /// message.
        /// </summary>
        private void BtnTransferFiles_Click(object sender, RoutedEventArgs e)
        {
            ListViewBindingData device = LVBTDevices.SelectedItem as ListViewBindingData;
            if (null == device)
                return;
            this.Cursor = Cursors.Wait;
            // ListFolders blocks the UI thread until the device answers, hence the wait cursor
            // around it.
            FTPFileEntry[] arrRootFiles = m_ObjBluetoothMnClass.ListFolders(device.DeviceAddress);
            this.Cursor = null;
            // A null result and an empty result are both reported as a receive failure, and no
            // dialog opens.
            if (null == arrRootFiles || 0 == arrRootFiles.Length)
            {
                MessageBox.Show(m_objMainWindow, AccessConnectionsResource.BT_FTP_RECEIVE_FAILURE,
                    AccessConnectionsResource.BT_FTP_RECEIVE_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // The root listing already fetched is passed in, so the dialog starts from it with the
            // same CACBluetooth object.
            TransferDeviceFiles dlgTransfer = new TransferDeviceFiles(m_ObjBluetoothMnClass, device.DeviceAddress, arrRootFiles);
            dlgTransfer.Owner = m_objMainWindow;
            dlgTransfer.Title = AccessConnectionsResource.BT_FTP_RECEIVE_TITLE;
            dlgTransfer.ShowDialog();
        }
    }
}
