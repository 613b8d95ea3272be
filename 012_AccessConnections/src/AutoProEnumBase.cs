using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using System.Runtime.InteropServices;
using ACCOMWrapperLib;
using System.Globalization;
using Access_Connections.Resource;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Xml.Schema;
using System.Collections;

namespace Access_Connections
{
    /// <summary>
    /// Shades alternate ListView rows by converting the item container itself to a background
    /// brush; even indices get the gray brush, odd ones white.
    /// </summary>
    public sealed class BackgroundConverter : IValueConverter {
        private System.Windows.Media.Brush m_brushGrayStyle = null;
        /// <summary>
        /// One-way conversion only; nothing is converted back.
        /// </summary>
        public object ConvertBack(object value, System.Type targetType, object parameter,
         System.Globalization.CultureInfo culture){return null;}

        public object Convert(object value, System.Type targetType, object parameter,
        System.Globalization.CultureInfo culture){
            System.Windows.Media.Brush brushBack = System.Windows.Media.Brushes.White;
            // Any failure, such as a value that is not a ListViewItem, falls back to white instead
            // of throwing out of the binding.
            try{
            System.Windows.Controls.ListViewItem listViewItem
                = (System.Windows.Controls.ListViewItem) value;

            System.Windows.Controls.ListView myListView
                = ItemsControl.ItemsControlFromItemContainer(listViewItem)
                    as System.Windows.Controls.ListView;
                if (null != myListView){
                    // IndexFromContainer returns -1 for a container it does not own, and -1 % 2 is
                    // -1, so such a row stays white.
                    int index = myListView.ItemContainerGenerator.IndexFromContainer(listViewItem);
                    if (0 == (index % 2)){
                        brushBack = GrayStyleBrush;   
                    }
                    else{
                        brushBack = System.Windows.Media.Brushes.White;   
                    }
                }
            }
                        catch (System.Exception){
                brushBack = System.Windows.Media.Brushes.White;   
              }

            return brushBack;
        }
    /// <summary>
    /// Built once and cached in the field; later calls return the same brush.
    /// </summary>
    private System.Windows.Media.Brush GrayStyleBrush{
        get{
            try{
            if (null == m_brushGrayStyle)
            {
                System.Windows.Media.Color color = new System.Windows.Media.Color();
                color.R = 234;
                color.G = 232;
                color.B = 223;
                // Alpha 222 of 255 makes the shade slightly translucent, so the background under
                // the row blends in.
                color.A = 222;
            
                m_brushGrayStyle = new SolidColorBrush(color);
            }
          }
                catch (System.Exception){
                // If building the color fails, light gray is cached instead and returned from then
                // on.
                m_brushGrayStyle = System.Windows.Media.Brushes.LightGray;   
              }
            return m_brushGrayStyle;
        }
            }
    }

    public partial class WWANWideScanInfo : Window
    {
        Window1 m_objMainWindow = null;
        /// <summary>
        /// Read by the caller after the dialog returns true; each flag is only ever set, never
        /// cleared, so it keeps true from an earlier OK.
        /// </summary>
        public bool m_bIsCDMASearched;
        public bool m_bIsUMTSSearched;

        public WWANWideScanInfo(Window1 objMainWindow) {
            this.InitializeComponent();
                        m_objMainWindow = objMainWindow;
        }

        private void WindowClose_Click(object sender, RoutedEventArgs e){
            this.Close();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e){

                if (true == ChkCDMA.IsChecked)
                    m_bIsCDMASearched = true;

                if (true == ChkUMTS.IsChecked)
                    m_bIsUMTSSearched = true;
              
                // Setting DialogResult closes the dialog and makes ShowDialog return true.
                DialogResult = true;
            
        }

        private void BtnCancel_Click(object sender, RoutedEventArgs e){
            this.Close();
        }

        private void ChkCDMA_ChkUMTS_Click(object sender, RoutedEventArgs e){
            // OK is enabled only while at least one network type is checked, which keeps a scan
            // from starting with both flags false.
            if (true == ChkCDMA.IsChecked ||
                true == ChkUMTS.IsChecked)
            {
                BtnOK.IsEnabled = true;
            }
            else
                    BtnOK.IsEnabled = false;
        }

        private void Frame_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e){
            DragMove();
        }

    }

    public partial class MobileHotSpot3Gterms : Window
    {
        Window1 m_objMainWindow = null;

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern int GetWindowLong(IntPtr hwnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hMenu, int nIndex, int dwNewLong);
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        /// <summary>
        /// The two choices are Windows Forms command-link buttons hosted through the
        /// WindowsFormsHost elements, since the WPF window cannot show that native control
        /// directly.
        /// </summary>
        public MobileHotSpot3Gterms(Window1 objMainWindow)
        {
            this.InitializeComponent();
            m_objMainWindow = objMainWindow;
            System.Windows.Forms.Integration.WindowsFormsHost formHost = new System.Windows.Forms.Integration.WindowsFormsHost();
            Access_Connections.CommandLink btn1 = new Access_Connections.CommandLink();
            btn1.Text = AccessConnectionsResource.TETHERING_ALLOWED;
            Access_Connections.CommandLink btn2 = new Access_Connections.CommandLink();
            btn2.Text = AccessConnectionsResource.TETHERING_NOT_ALLOWED;
            but1.Child = btn1;
            but2.Child = btn2;
            btn1.Click += new System.EventHandler(clBtn1_Click);
            btn2.Click += new System.EventHandler(clBtn2_Click);

            TextBlock_1.Text = AccessConnectionsResource.TETHERING_MAY_NOT_ALLOWED;
            TextBlock_2.Text = AccessConnectionsResource.TETHERING_CONFIRM;
            ChkDoNotShowMeAgain.Content = AccessConnectionsResource.TETHERING_DONOT_SHOW;

            BtnCancel.Content = AccessConnectionsResource.BT_Cancel;
        }

        private void OnMobileSpot3GTermsLoaded(object sender, RoutedEventArgs e){
         	// The native handle exists only once the window is loaded, so the style change cannot
         	// be made in the constructor.
         	DisableMaxmizeBox();
        }

        private void DisableMaxmizeBox(){
            WindowInteropHelper interopHelper = new System.Windows.Interop.WindowInteropHelper(this);
            System.IntPtr handle = interopHelper.Handle;
            int style = GetWindowLong(handle, -16);   // GWL_STYLE
            style = style & ~0x20000;                 // WS_MINIMIZEBOX
            style = style & ~0x10000;                 // WS_MAXIMIZEBOX
            // Removes both the minimize and maximize boxes from the window style bits.
            SetWindowLong(handle, -16, style);
            // Style bits cached by the frame are only reapplied after SWP_FRAMECHANGED; no size,
            // no move and a null insert-after keep the position and size as they are.
            SetWindowPos(handle,
                                      IntPtr.Zero,
                                      0,
                                      0,
                                      0,
                                      0,
                                      0x0001 |    // SWP_NOSIZE
                                      0x0002 |    // SWP_NOMOVE
                                      0x0020);    // SWP_FRAMECHANGED
        }

        private void clBtn1_Click(object sender, System.EventArgs e){

                CacheUserChoice(Carrier_Tethering_Capability.CARRIER_ALLOW_TETHERING);
                            
                // Allowed closes the dialog with true, not allowed closes it with false; Cancel
                // leaves DialogResult unset, which ShowDialog also reports as false.
                DialogResult = true;
            
        }

        private void clBtn2_Click(object sender, System.EventArgs e){

                CacheUserChoice(Carrier_Tethering_Capability.CARRIER_DISALLOW_TETHERING);

                DialogResult = false;
        }

        /// <summary>
        /// Persists the choice only when "do not show again" is checked; otherwise nothing is
        /// written and the dialog will ask again.
        /// </summary>
        private void CacheUserChoice(Carrier_Tethering_Capability choice)
        {
            // IsChecked is a nullable bool; a null state converts to 0 and counts as unchecked.
            int bChecked = Convert.ToInt32(ChkDoNotShowMeAgain.IsChecked);

            RegHlpr rh = new RegHlpr(m_objMainWindow);

            if (1 == bChecked ) //if the checkbox is selected
            {
                switch (choice)
                {
                    case Carrier_Tethering_Capability.CARRIER_ALLOW_TETHERING:
                        rh.SetIsTetheringAllowedDefaultly(1u);
                        break;
                    case Carrier_Tethering_Capability.CARRIER_DISALLOW_TETHERING:
                        rh.SetIsTetheringAllowedDefaultly(0u);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Windows Forms button drawn as a native command link, with optional note text, shield or
    /// icon.
    /// </summary>
    public class CommandLink : System.Windows.Forms.Button
    {
        // BCM_SETNOTE is a constant used in the call to SendMessage() to set
        //  the note below the text in the command button.

        public const int BCM_SETNOTE = (0x1600 + 0x0009);

        // BCM_SETSHIELD is a constant used in the call to SendMessage() to
        //  make a command button look like a UAC-type control.

        public const int BCM_SETSHIELD = (0x1600 + 0x000C);

        // Win32 constant that is used with SendMessage() when we are sending a
        //  command button the BM_SETIMAGE message.

        public const int BM_SETIMAGE = 247;

        // Win32 constant that tells the button it will receive a bitmap in its
        //  BM_SETIMAGE method.

        public const int IMAGE_ICON = 1;

        // Backing fields for properties.

        private System.Drawing.Bitmap _Image = null;
        private bool                  _ShieldIcon = false;
        private string                _Note = null;

        // SendMessage(), a Win32 method used to send window messages from the OS to
        //  a window.
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, String lParam);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, IntPtr wParam, IntPtr lParam);
        [DllImport("user32.dll", CharSet = CharSet.Unicode)] public static extern IntPtr SendMessage(IntPtr hWnd, int Msg, int wParam, IntPtr lParam);

        /// <summary>
        /// Constructor sets the FlatStyle to <b>System</b>, which is required to
        /// display a command-button style and accept the BCM_SETNOTE and BM_SETIMAGE
        /// messages.
        /// </summary>

        public CommandLink() : base()
        {
            // Must be System so the native control paints itself and handles the command-link
            // messages.
            this.FlatStyle = System.Windows.Forms.FlatStyle.System;
        }

        /// <summary>
        /// This overrides a ButtonBase method and adds the BS_COMMANDLINK flag to the SetStyle call so 
        /// that the underlying window creation code knows the button is to be a command button.
        /// </summary>

        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                System.Windows.Forms.CreateParams Params = base.CreateParams;
                // 0x0E is BS_COMMANDLINK; it is added on top of the base style bits when the
                // handle is created.
                Params.Style |= 0x0E;

                return Params;
            }
        }

        /// <summary>
        /// A command-line style button can only have a flat style since it uses a
        /// Win32 button control, so this hides the base FlatStyle property to
        /// force the type to System.
        /// </summary>
        /// 
        /// <value>
        /// The only value that can be set is System, since that is required for
        /// the command button behavior. However, a get will return the flat
        /// style.
        /// </value>

        new public System.Windows.Forms.FlatStyle FlatStyle
        {
            get { return base.FlatStyle;  }
            set { base.FlatStyle = value; }
        }

        /// <summary>
        /// Command-link buttons have an embedded icon that is either the small
        /// shield icon when ShieldIcon is true or a programmer-provided 32x32 bitmap
        /// otherwise.
        /// </summary>

        public System.Drawing.Bitmap Image
        {
            get { return this._Image;        }

            set
            {
                this._Image = value;

                // While the shield is shown it takes the icon slot, so the bitmap is only pushed
                // when there is no shield.
                if (!this.ShieldIcon)
                    this.SetImage();
            }
        }

        /// <summary>
        /// If a command button end user related, shielding is turned on
        /// and no bitmap is required.
        /// </summary>

        public bool ShieldIcon
        {
            get {  return this._ShieldIcon; }

            set
            {
                // If the new value is the same as the old, return.

                if (value == this._ShieldIcon)
                    return;

                // Otherwise set the property and send the message to update
                //  the button.

                this._ShieldIcon = value;
                // Reading Handle creates the native control if it does not exist yet.
                SendMessage(this.Handle, BCM_SETSHIELD, IntPtr.Zero, new IntPtr((value == true) ? 1 : 0));

                // Turning the shield off puts the stored bitmap back, or clears the image when
                // none is set.
                if (!this._ShieldIcon)
                    this.SetImage();
            }
        }

        /// <summary>
        /// Sets the note under the main text of the command button.
        /// </summary>

        public string Note
        {
            get { return this._Note; }

            set
            {
                this._Note = value;
                SendMessage(this.Handle, BCM_SETNOTE, IntPtr.Zero, value);
            }
        }

        /// <summary>
        /// Sends a window message to set the image in the command button
        /// </summary>

        private void SetImage()
        {
            // A null Image sends a zero handle, which clears the icon. Each call makes a new HICON
            // from the bitmap.
            IntPtr pIcon = (this.Image == null) ? IntPtr.Zero : this.Image.GetHicon();
            SendMessage(this.Handle, BM_SETIMAGE, IMAGE_ICON, pIcon);
        }
    }

    public partial class SaveLocProfile : Window
    {
        Window1 m_objMainWindow = null;
        private string m_ParamTempProfileName;
        public SaveLocProfile(Window1 objMainWindow, string ParamTempProfileName)
        {
            this.InitializeComponent();

            m_objMainWindow = objMainWindow;
            m_ParamTempProfileName = ParamTempProfileName;            
        }

        /// <summary>
        /// Rejects an empty name or one containing '*' or '\\', and puts the temporary name back
        /// into the box.
        /// </summary>
        private void BtnSave_Click(object sender, RoutedEventArgs e){
                    string bNewProfileName = tbLocName.Text;

                    if (true == bNewProfileName.Equals("") ||
                        true == bNewProfileName.Contains("*") ||
                        true == bNewProfileName.Contains("\\"))
                    {
                        MessageBoxButton button = MessageBoxButton.OK;
                        MessageBox.Show(AccessConnectionsResource.PROFILENAME_INVALID, AccessConnectionsResource.AccessConnections,
                        button, MessageBoxImage.Exclamation);

                        tbLocName.Text = m_ParamTempProfileName;
                        return;
                    }

                    // Asks before replacing only when the name was changed and already belongs to
                    // another profile; keeping the temporary name never prompts.
                    if ( false == m_ParamTempProfileName.Equals( tbLocName.Text)
                      && m_objMainWindow.IsProfileNameExists(tbLocName.Text))
                    {
                        MessageBoxButton button = MessageBoxButton.YesNo;
                        MessageBoxResult result = MessageBox.Show(this, AccessConnectionsResource.WARN_REPLACE_PROFILE,
                        AccessConnectionsResource.AccessConnections, button, MessageBoxImage.Exclamation);
                        if (result != MessageBoxResult.Yes)
                            return;                                
                    }

                    ACMLOCATION objTempProfile;
                    // WLAN profiles are renamed through their own call, which also makes them
                    // permanent; other types are saved here with the temporary flag cleared, then
                    // renamed.
                    if(0 < IsAdaptTypeWlan(m_ParamTempProfileName))
                    {
                        // custom wlan profile handling, function already handles temp profile stuff
                        AcPInvoke.ACRenameWlanLocationForWpf(m_ParamTempProfileName, tbLocName.Text, 0);
                        m_objMainWindow.RefreshComboProfileList();
                    }
                    else
                    {
                        objTempProfile = m_objMainWindow.AcPrfMgr.GetLocation(m_ParamTempProfileName);

                        objTempProfile.m_bIsTempProfile = 0;//to make it permanent
                        // The profile must be saved as permanent before it is renamed, because the
                        // rename is done under the temporary name.
                        m_objMainWindow.AcPrfMgr.AddLocation(ref objTempProfile, false);

                        if (false == m_ParamTempProfileName.Equals(tbLocName.Text))
                        {
                            AcPInvoke.ACRenameLocationForWpf(m_ParamTempProfileName, tbLocName.Text);
                            m_objMainWindow.RefreshComboProfileList();
                        }
                        // WiMAX roaming info is stored only for the Japanese UI culture.
                        if (CultureInfo.CurrentUICulture.Name.Equals("ja-JP"))
                        {
                            ACMADPTSETTINGS[] eAdptType = (ACMADPTSETTINGS[])objTempProfile.m_vAdptSettings;
                            for (int i = 0; i < eAdptType.Length; i++)
                            {
                                if (ACM_ADPT_TYPE.ACM_ADPT_WIMAX == eAdptType[i].m_eAdptType)
                                {
                                    // Roaming info is written only when exactly one permanent
                                    // WiMAX profile exists after the save, which is then the
                                    // profile just saved.
                                    System.Collections.ArrayList alTypeProfile = GetNonTempProfilesOfType(ACM_ADPT_TYPE.ACM_ADPT_WIMAX);
                                    if (alTypeProfile.Count == 1)
                                    {
                                        RegHlpr rh = new RegHlpr(m_objMainWindow);
                                        rh.SetWimaxRoamingInfo(tbLocName.Text);
                                    }
                                }
                            }
                        }
                    }
                    // The main window's Advanced button text tells which mode is shown, and so
                    // which editor to open; the profile is referred to by its new name.
                    if (ChkEditLocSettings.IsChecked == true)
                    {
                        AccessText btnText = (AccessText)m_objMainWindow.BtnAdvanced.Content;
                        string strValue = btnText.Text;

                        if (strValue.Equals(AccessConnectionsResource.BASIC))
                        {
                            // The dialog's handle is passed to the native property sheet so it can
                            // use this window as its owner.
                            Int64 ptrInt = new WindowInteropHelper(this).Handle.ToInt64();
                            AcPInvoke.LaunchEditPropSheetForWpf(tbLocName.Text, 1, ptrInt);
                            //set the combobox selection to the active profile
                            m_objMainWindow.RefreshComboProfileList();
                        }
                        else if (strValue.Equals(AccessConnectionsResource.ADVANCED))
                        {
                            m_objMainWindow.AcMainTabControl.SelectedItem = m_objMainWindow.MyLocSettings;
                            m_objMainWindow.EditActiveProfileOnBasicMode();
                        }
                     }
                    //to prevent the profile from getting reverted
                    DialogResult = true;
                }
                
                private void BtnCancel_Click(object sender, RoutedEventArgs e){
                    this.Close();
                }

        private void Window_Loaded(object sender, RoutedEventArgs e){
            tbLocName.Text = m_ParamTempProfileName;
        }

        private void Frame_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e){
            DragMove();
        }

        private System.Collections.ArrayList GetNonTempProfilesOfType(ACM_ADPT_TYPE AdptType)
        {
            // A null list from the profile manager gives an empty result.
            Array pArrLocList = m_objMainWindow.AcPrfMgr.GetNonHiddenLocationList();
            System.Collections.ArrayList arrNonTempProfiles = new System.Collections.ArrayList();
            if (pArrLocList != null)
            {
                foreach (string ProfileName in pArrLocList)
                {
                    ACMLOCATION objTempProfile = m_objMainWindow.AcPrfMgr.GetLocation(ProfileName);
                    ACMADPTSETTINGS[] eAdptType = (ACMADPTSETTINGS[])objTempProfile.m_vAdptSettings;
                    // Only permanent profiles with at least one adapter count, and a profile is
                    // added at most once even if it has several adapters of the type.
                    if (0 < eAdptType.Length)
                    {
                        if (objTempProfile.m_bIsTempProfile == 0)
                        {
                            for (int i = 0; i < eAdptType.Length; i++)
                            {
                                if (AdptType == eAdptType[i].m_eAdptType)
                                {
                                    arrNonTempProfiles.Add(ProfileName);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return arrNonTempProfiles;
        }
        //function to check if the temp profile corresponds to a wlan profile
        public int IsAdaptTypeWlan(string ParamTempProfileName)
        {
            int nReturnVal = 0;
            ACMLOCATION objTempProfile = m_objMainWindow.AcPrfMgr.GetLocation(ParamTempProfileName);
            ACM_ADPT_TYPE eAdptType = ACM_ADPT_TYPE.ACM_ADPT_ANY;
            ACMADPTSETTINGS[] AdptSettings = (ACMADPTSETTINGS[])objTempProfile.m_vAdptSettings;

            if (0 < AdptSettings.Length)
            {
                if (1 < AdptSettings.Length)
                {
                    for (int i = 0; i < AdptSettings.Length; i++)
                    {
                        if (AdptSettings[i].m_szPnpId.Equals(objTempProfile.m_szActiveAdptPnpId))
                            eAdptType = AdptSettings[i].m_eAdptType;
                    }
                }
                else
                    eAdptType = AdptSettings[0].m_eAdptType;
            }

            switch (eAdptType)
            {
                case ACM_ADPT_TYPE.ACM_ADPT_WLAN:
                    nReturnVal = 1;
                    break;
            }
            return nReturnVal;
        }

    }

    public partial class RadioOffbyHW : Window
    {
        Window1 m_objMainWindow = null;

    public RadioOffbyHW(Window1 objMainWindow){
          this.InitializeComponent();
          this.m_objMainWindow = objMainWindow;
    }

     private void Frame_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
    {
        DragMove();
    }
                        
    private void WindowClose_Click(object sender, RoutedEventArgs e)
    {
        this.Close();
    }

    private void BtnOK_Click(object sender, RoutedEventArgs e)
    {            
            // The dialog only informs, so OK simply closes it with true.
            DialogResult = true;
    }	
    }
}
