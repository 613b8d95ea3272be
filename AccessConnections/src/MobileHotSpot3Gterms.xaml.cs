/*
 * Shows a modal prompt asking whether the mobile carrier permits tethering. It offers two Windows
 * Forms command-link buttons placed in WPF hosts, a "do not show again" checkbox and a cancel
 * button. Either link first passes its answer to CacheUserChoice, which writes a default through
 * RegHlpr only when the checkbox is ticked. The link then sets DialogResult, so ShowDialog returns
 * true for allowed and false for not allowed. When the window loads, its minimize and maximize
 * boxes are removed through Win32 style calls.
 */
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
    public partial class MobileHotSpot3Gterms : Window
    {
        /// <summary>
        /// Kept only so a RegHlpr can be built from it when a choice is stored.
        /// </summary>
        Window1 m_objMainWindow = null;

        [DllImport("user32.dll", EntryPoint = "GetWindowLong")]
        public static extern int GetWindowLong(IntPtr hwnd, int nIndex);
        [DllImport("user32.dll", EntryPoint = "SetWindowLong")]
        public static extern int SetWindowLong(IntPtr hMenu, int nIndex, int dwNewLong);
        [DllImport("user32.dll", EntryPoint = "SetWindowPos")]
        private static extern int SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int X, int Y, int cx, int cy, int uFlags);

        public MobileHotSpot3Gterms(Window1 objMainWindow)
        {
            this.InitializeComponent();
            m_objMainWindow = objMainWindow;
            System.Windows.Forms.Integration.WindowsFormsHost formHost = new System.Windows.Forms.Integration.WindowsFormsHost();
            Access_Connections.CommandLink btn1 = new Access_Connections.CommandLink();
            btn1.Text = AccessConnectionsResource.TETHERING_ALLOWED;
            Access_Connections.CommandLink btn2 = new Access_Connections.CommandLink();
            btn2.Text = AccessConnectionsResource.TETHERING_NOT_ALLOWED;
            // but1 and but2 host Windows Forms controls; each link is placed in one and wired to
            // its click handler here.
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
         	// Runs from Loaded rather than the constructor because the native handle the style
         	// change needs is IntPtr.Zero until the window exists.
         	DisableMaxmizeBox();
        }

        private void DisableMaxmizeBox(){
            WindowInteropHelper interopHelper = new System.Windows.Interop.WindowInteropHelper(this);
            System.IntPtr handle = interopHelper.Handle;
            // Reads the current style so that clearing the two box bits leaves every other style
            // flag as it was.
            int style = GetWindowLong(handle, -16);   // GWL_STYLE
            style = style & ~0x20000;                 // WS_MINIMIZEBOX
            style = style & ~0x10000;                 // WS_MAXIMIZEBOX
            SetWindowLong(handle, -16, style);
            // The frame is not redrawn from the new style until SetWindowPos is called with
            // SWP_FRAMECHANGED; the no-size and no-move flags make it ignore the zero position and
            // size.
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
                            
                // Setting DialogResult closes the dialog, so the choice is stored first.
                DialogResult = true;
            
        }

        private void clBtn2_Click(object sender, System.EventArgs e){

                CacheUserChoice(Carrier_Tethering_Capability.CARRIER_DISALLOW_TETHERING);

                DialogResult = false;
        }

        private void CacheUserChoice(Carrier_Tethering_Capability choice)
        {
            // IsChecked is a nullable bool; an indeterminate null converts to 0 like false, so
            // only a ticked box gives 1 and saves anything.
            int bChecked = Convert.ToInt32(ChkDoNotShowMeAgain.IsChecked);

            RegHlpr rh = new RegHlpr(m_objMainWindow);

            if (1 == bChecked ) //if the checkbox is selected
            {
                // Any other capability value stores nothing.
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
}
