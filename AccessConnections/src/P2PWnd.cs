/*
 * Hosts a Windows Forms peer-to-peer ActiveX control inside a WPF window. The control is created
 * and placed in the grid when the window loads, then activated at once. Activating or deactivating
 * tells the control its tab selection changed and has a RegHlpr for the main window disable or
 * re-enable window location setting. Closing and the close button hide the window rather than end
 * it. Status queries and termination go straight to the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

using System.Windows.Forms.Integration;
using System.Runtime.InteropServices;
using AxP2PControlLib;

namespace Access_Connections
{
    /// <summary>
    /// Interaction logic for P2PWnd.xaml
    /// </summary>
    public partial class P2PWnd : Window
    {
        public P2PWnd(Window1 objMainWindow )
        {
            InitializeComponent();

            m_objMainWindow = objMainWindow;
        }


        private Window1 m_objMainWindow;

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern uint RegisterWindowMessage(string str);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Both stay null until WindowLoaded runs, so members that dereference p2p directly must
        /// only be called after the window has loaded.
        /// </summary>
        WindowsFormsHost fh;
        AxP2PControl p2p;

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            fh = new WindowsFormsHost();
            p2p = new AxP2PControl();
            fh.Child = p2p;
            grid3.Children.Add(fh);

            // Just activate P2P on start-up.
            ActivateP2P(true);
        }

        /// <summary>
        /// Does nothing if the control has not been created yet.
        /// </summary>
        public void ActivateP2P(bool bActivate)
        {
            if (p2p != null)
            {
                p2p.OnTabSelectionChanged(bActivate);

                if (bActivate)
                {
                    p2p.Focus();

                    // Window location setting is disabled only on activation, and BtnClose_Click
                    // re-enables it.
                    RegHlpr regHlpr = new RegHlpr(m_objMainWindow);
                    regHlpr.DisableSetWindowLocation();
                }
            }
        }

        private void BtnClose_Click(object sender, RoutedEventArgs e)
        {
            if (IsP2PActive())
            {
                // Deactivate P2P while hiding ourselves.
                p2p.OnTabSelectionChanged(false);
            }

            RegHlpr regHlpr = new RegHlpr(m_objMainWindow);
            regHlpr.EnableSetWindowLocation();

            // We'll just hide ourselves.
            this.Hide();
        }

        /// <summary>
        /// Once the control exists the close is cancelled and the window only hidden, rather than
        /// ending the window.
        /// </summary>
        private void CancelClosingEventHander(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if( p2p != null )
            {
                e.Cancel = true;
                this.Hide();
            }

            // Answering No returns with the close still cancelled. Answering Yes stops the
            // control, but Cancel was already set above, so the window is still only hidden.
            if (p2p != null && IsP2PActive())
            {
                if (MessageBox.Show("Do you want to leave the peer to peer community?", "Access Connections", MessageBoxButton.YesNo) == MessageBoxResult.No)
                {
                    e.Cancel = true;
                    return;
                }
                Stop();
            }
        }

        private void Frame_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove needs the left button to be down, which this handler guarantees.
            DragMove();
        }

        private void OnWindowMinClick(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        public void TerminateRequested()
        {
            // It is sufficient that we pass just an arbitrary message ( "Terminate"),
            // we don't care of its parameters
            uint msgId = RegisterWindowMessage("g_nrRegMsgP2PTerminateRequested_");
            // SendMessage is synchronous and returns after the control's window has processed the
            // message.
            SendMessage(p2p.Handle, msgId, IntPtr.Zero, IntPtr.Zero);
        }

        public bool IsP2PActive()
        {
            string strSSID; uint uCommStatus;

            p2p.GetCommunityStatus(out strSSID, out uCommStatus);

            // A status of 0 means not in a community, and any other value counts as active.
            return (uCommStatus != 0);
        }

        public bool IsConnected()
        {
            string strSSID; uint uCommStatus;
            p2p.GetCommunityStatus(out strSSID, out uCommStatus);
            // Status 1, for example, is active but not connected.
            return (uCommStatus == 2 /* OPE_UC_CMMTY_STATUS_CONNECTED */);
        }

        public void Stop ()
        {
            p2p.Stop();
        }
    }
}
