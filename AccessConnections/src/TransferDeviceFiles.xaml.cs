/*
 * Displays a Bluetooth device's files as a tree and saves a chosen file to a local folder. The
 * root listing passed to the constructor fills the tree on load, and folders carry a null
 * placeholder child so they can be expanded. The first expansion of a folder fetches its contents
 * on a worker thread into the shared ReceivedFiles array. A transfer runs GetFile on a worker
 * thread while a second STA thread shows a progress window, and the UI thread joins each worker
 * before it reads the result.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using ACBluetoothManaged;
using System.Drawing;
using System.Windows.Interop;
using Access_Connections.Resource;
using System.Threading;
using System.Runtime.InteropServices;
using System.Windows.Media.Imaging;
using System.IO;
using System.Windows.Threading;
using Forms = System.Windows.Forms;

namespace Access_Connections
{
    public partial class TransferDeviceFiles : Window
    {
        #region Variables,Constants and Dll Call's

        //Check close button is clicked to terminate main thread
        public const int WM_SYSCOMMAND = 0x0112;
        public const int SC_CLOSE = 0xF060;

        //TO find the busy screen Info hWnd
        [DllImport("user32.dll", SetLastError = true)]
        static extern uint FindWindow(string lpClassName, string lpWindowName);

        //To set the foreground for a dialog hWnd
        [DllImport("user32.dll")]
        static extern uint GetForegroundWindow();

        //Tp get windo name from a hWnd
        [DllImport("user32.dll")]
        static extern int GetWindowText(uint hWnd, System.Text.StringBuilder text, int count);
        
        //To post the message on to the already visible window
        [DllImport("user32.dll")]
        static extern bool ShowWindow(uint hWnd, int nCmdShow);

        //Set fore ground windo for a hWnd
        [DllImport("user32.dll")]
        static extern uint SetForegroundWindow(uint hWnd);

        //Post message to a window of win-32
        [DllImport("user32.dll")]
        public static extern int SendMessage(uint hWnd, uint Msg, int wParam, int lParam);

        //Class object for multithreaded function parameters
      
        ACBluetoothManaged.CACBluetooth m_btObject;
        String m_szBTDeviceAddress;
        /// <summary>
        /// Listing currently being processed: the constructor's root entries at first, then
        /// overwritten by each folder expansion; worker threads write it and the UI thread reads it
        /// after Join.
        /// </summary>
        FTPFileEntry[] ReceivedFiles;
        /// <summary>
        /// Null placeholder child that marks a folder whose contents have not been fetched yet; its
        /// presence makes the tree show an expander.
        /// </summary>
        private readonly object _dummyNode = null;
        String FileSavingPath;
        /// <summary>
        /// Outcome of the last GetFile call, reset to false at the start of each save.
        /// </summary>
        bool IsFileReceived;
        BTProgressBar   objProgressBar;

        #endregion Variables,Constants and Dll Call's

        #region Constructor to initialize UI and set the device address

        public TransferDeviceFiles(ACBluetoothManaged.CACBluetooth BTObject,String BTDeviceAddress,FTPFileEntry[] recvdFiles)
        {

            InitializeComponent();
            m_btObject = BTObject;
            m_szBTDeviceAddress = BTDeviceAddress;
            ReceivedFiles = recvdFiles;

        }

        #endregion Constructor to initialize UI and set the device address

        #region Open a folder in a thread 

        /// <summary>
        //          Open the selected folder.
        /// </summary>
        /// <param name="FolderName">Folder to be opened</param>
        void ThreadFileOpenFolder(object FolderName)
        {
            ReceivedFiles = null;
            // The folder path comes from the tree item's Tag, so it is relative to the device root
            // with backslash separators.
            ReceivedFiles = m_btObject.ExpandFolder(FolderName.ToString());
        }

        #endregion Open a folder in a thread 

        /// <summary>
        /// Folder open event handler.
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Event arguments</param>
        void folder_Expanded(object sender, RoutedEventArgs e)
        {
            //Set the tree view item
            TreeViewItem item = (TreeViewItem)sender;
            // A folder is fetched only while its sole child is the placeholder, so collapsing and
            // reopening does not query the device again, and a folder found empty stays empty.
            if ((item.Items.Count == 1) && (item.Items[0] == _dummyNode))
            {
                item.Items.Clear();
                //Start the child to fetch the folder contents
                Thread thrdFileOpenFolder = new Thread(new ParameterizedThreadStart(ThreadFileOpenFolder));
                Cursor = Cursors.Wait;
                thrdFileOpenFolder.Start(item.Tag);
                // Join blocks the UI thread until ExpandFolder returns, so ReceivedFiles holds
                // this folder's listing when the loop reads it.
                thrdFileOpenFolder.Join();
                //Reset to normal cursor
                Cursor = null;
                // If ReceivedFiles is null the foreach throws and the catch leaves the item with
                // no children; an exception partway through keeps the children added so far.
                try
                {
                    foreach (FTPFileEntry fileEntry in ReceivedFiles)
                    {
                        TreeViewItem newFolder = new TreeViewItem();
                        newFolder.Header = fileEntry.name;
                        // Child paths append to the parent's Tag, for example a root folder Tagged
                        // "Pictures" holding "a.jpg" gives "Pictures\a.jpg", the path later passed
                        // to ExpandFolder or GetFile.
                        newFolder.Tag = item.Tag + @"\" + fileEntry.name;                       
                        //Set the depth
                        if (fileEntry.is_folder == true)
                        {
                            // Subfolders get the same placeholder and handler, so the tree loads
                            // one level per expansion.
                            newFolder.Items.Add(_dummyNode);
                            newFolder.Expanded += new RoutedEventHandler(folder_Expanded);
                        }
                        //Add the sub items
                        item.Items.Add(newFolder);
                    }
                }
                catch (Exception)
                {

                }
                
            }
        }

        /// <summary>
        ///         Topmost Window Loaded Event Handler
        /// </summary>
        /// <param name="sender">Sender</param>
        /// <param name="e">Routed Event arguments</param>
        private void OnLoaded(Object sender, RoutedEventArgs e)
        {

            //Clear the tree to load the contents from phone
            DeviceFileTree.Items.Clear();
          
            //Check for null
            foreach (FTPFileEntry fileEntry in ReceivedFiles)
            {
                // A null entry ends loading, so entries after it are not shown.
                if (fileEntry == null)
                {
                    return;
                }
                else
                {
                    TreeViewItem item = new TreeViewItem();
                    // Root items are Tagged with the bare name, which is the base for child paths
                    // built in folder_Expanded.
                    item.Tag = fileEntry.name;
                    if(fileEntry.is_folder)
                    {
                        item.Header = fileEntry.name;
                        item.Items.Add(_dummyNode);
                        //When expanded
                        item.Expanded += new RoutedEventHandler(folder_Expanded);
                        DeviceFileTree.Items.Add(item);
                    }
                    else
                    {
                        
                        StackPanel fileStack = new StackPanel();
                        fileStack.Orientation = Orientation.Horizontal;
                        System.Windows.Controls.Image fileIcon = new System.Windows.Controls.Image();
                        SHELLINFO shellInfo = new SHELLINFO();

                        //To get the icon for particular file type
                        int iExtensionIndex = fileEntry.name.LastIndexOf('.');
                        // Only the extension is passed to the shell, e.g. "report.pdf" gives
                        // ".pdf"; a name without a dot is passed whole.
                        string szFileExtension = iExtensionIndex >= 0 ? fileEntry.name.Substring(iExtensionIndex) : fileEntry.name;
                        // With SHGFI_USEFILEATTRIBUTES the shell picks the icon from the name
                        // alone, so no local file is needed; the flags combine to 0x111 for a
                        // small icon.
                        Win32.SHGetFileInfo(szFileExtension, 0, ref shellInfo, (uint)Marshal.SizeOf(shellInfo), (uint)(Win32.SHGFI_ICON | Win32.SHGFI_USEFILEATTRIBUTES | Win32.SHGFI_SMALLICON));
                        // The native icon handle becomes a GDI+ bitmap, is written to memory as
                        // PNG after which the stream is rewound, and is decoded back as a WPF
                        // frame the Image control can show.
                        Icon objIcon = System.Drawing.Icon.FromHandle(shellInfo.hIcon);
                        System.Drawing.Bitmap btmapImage = objIcon.ToBitmap();

                        //To convert bitmap to bitmap image
                        MemoryStream stream = new MemoryStream();
                        btmapImage.Save(stream, System.Drawing.Imaging.ImageFormat.Png);
                        stream.Seek(0, SeekOrigin.Begin);
                        PngBitmapDecoder PngDecoder = new PngBitmapDecoder(stream, BitmapCreateOptions.None, BitmapCacheOption.Default);
                        fileIcon.Source = PngDecoder.Frames[0];
                        fileIcon.Margin = new Thickness(0, 1, 5, 0);
                        fileStack.Children.Add(fileIcon);

                        TextBlock lblFileName = new TextBlock();
                        lblFileName.Text = (string)fileEntry.name;
                        fileStack.Children.Add(lblFileName);

                        item.Header = fileStack;
                        DeviceFileTree.Items.Add(item);
                    }
                }
            }

            return;


   
        }

        private void TransferButton_Click(object sender, RoutedEventArgs e)
        {
            TreeViewItem FileSelected = this.DeviceFileTree.SelectedItem as TreeViewItem;

            // Files have no child items while unexpanded folders hold the placeholder, so HasItems
            // separates the two here.
            if (FileSelected == null || FileSelected.HasItems)
            {
                //Nothing selected or selected a folder, just bail out
                return;
            }
            else
            { 
                Forms.FolderBrowserDialog objSavingFolderBrowser = new Forms.FolderBrowserDialog();
                if (objSavingFolderBrowser.ShowDialog() == Forms.DialogResult.OK)
                {
                    FileSavingPath = objSavingFolderBrowser.SelectedPath;
                    //Set wait cursor
                    Cursor = System.Windows.Input.Cursors.Wait;
                    Thread thrdFileSave = new Thread(new ParameterizedThreadStart(ThreadFileSave));
                    // The selected item's Tag is the device path; Join holds the UI thread until
                    // the save thread, including GetFile, has finished and set IsFileReceived.
                    thrdFileSave.Start(FileSelected.Tag.ToString());
                    thrdFileSave.Join();
                    //Restore regular cursor
                    Cursor = null;

                    if (IsFileReceived == false)
                    {
                        MessageBox.Show(AccessConnectionsResource.BT_FTP_RECEIVE_FAILURE, AccessConnectionsResource.BT_FTP_RECEIVE_TITLE, MessageBoxButton.OK, MessageBoxImage.Error);
                        return;
                    }
                    MessageBox.Show(AccessConnectionsResource.BT_FTP_RECEIVE_SUCCESS, AccessConnectionsResource.BT_FTP_RECEIVE_TITLE, MessageBoxButton.OK, MessageBoxImage.Information);

                }
            }    
        }

        #region Progress Bar Thread for FTP

        /// <summary>
        /// Runs on its own STA thread: it shows the progress window with the given text, then
        /// Dispatcher.Run keeps a message loop going so the window stays live while the save thread
        /// waits in GetFile.
        /// </summary>
        void ThreadProcBTProgress(object BTProgressLable)
        {
            objProgressBar = new BTProgressBar();
            objProgressBar.BTPrgBarInfo.Text = BTProgressLable.ToString();
            objProgressBar.Show();
            Dispatcher.Run();
        }

        #endregion Progress Bar Thread for FTP

        void ThreadFileReceive()
        {
            // Fetches the root listing for the stored device address into ReceivedFiles.
            ReceivedFiles = m_btObject.ListFolders(m_szBTDeviceAddress);
        }

        void ThreadFileSave(object FileName)
        {
            // Cleared first so a previous success is not reported for this transfer.
            IsFileReceived = false;
            //Create a progress bar thrd
            Thread thrdProgressBar = new Thread(new ParameterizedThreadStart(ThreadProcBTProgress));
            //The progress bar window needs an STA thread
            thrdProgressBar.SetApartmentState(ApartmentState.STA);
            thrdProgressBar.Start(AccessConnectionsResource.BT_PROGBAR_FTP_RECEIVE_FILE);
            // Pauses 100 ms before the transfer, giving the progress thread time to start.
            Thread.Sleep(100);

            //To get the file from the phone
            IsFileReceived = m_btObject.GetFile(FileName.ToString(), FileSavingPath);

            // Ends the progress thread, which would otherwise stay in Dispatcher.Run.
            thrdProgressBar.Abort();
            FindWindow(null, AccessConnectionsResource.BT_BLUETOOTH);

        }
    }

    /// <summary>
    /// Declarations for the shell icon lookup used when file items are built in OnLoaded.
    /// </summary>
    internal class Win32
    {
        public const uint SHGFI_ICON = 0x000000100;     // get icon
        public const uint SHGFI_LARGEICON = 0x000000000;// get large icon
        public const uint SHGFI_SMALLICON = 0x000000001;// get small icon
        public const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;

        [DllImport("shell32.dll")]
        public static extern IntPtr SHGetFileInfo(string szPath, uint dwFileAttributes, ref SHELLINFO psfi, uint cbSizeFileInfo, uint uFlags);

    }
}
