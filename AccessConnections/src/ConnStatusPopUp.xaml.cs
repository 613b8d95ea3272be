/*
 * Shows a small draggable window that reports a connection problem for one profile, with the
 * system error icon beside the profile name. The name passed to the constructor is shown when the
 * window loads and is also used as the tooltip of its panel. OK starts a helper process that
 * carries that name and then closes the window, while the close button only closes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Win32;

namespace Access_Connections
{
    public partial class ConnStatusPopUp : Window
    {
        Window1 m_objMainWindow;
        string m_strProfileName = "";

        public ConnStatusPopUp(Window1 objMainWindow, string strProfileName)
        {
            InitializeComponent();
            m_objMainWindow = objMainWindow;
            m_strProfileName = strProfileName;
        }

        private void WindowClose_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
        private void Frame_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }

        private void BtnOK_Click(object sender, RoutedEventArgs e)
        {
            // The command and the profile name travel as one argument joined by '#'; for example,
            // the profile "Home" gives "LaunchDiagnosticsWindow#Home".
            string strDiagCmdLine = "LaunchDiagnosticsWindow#" + m_strProfileName;

            System.Diagnostics.Process.Start("svcguihlpr.exe", strDiagCmdLine); // Once launched, it keep running in case user wants to connect or diagnose again
            this.Close();

        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            tbProfileName.Text = m_strProfileName;

            // A WPF Image cannot show a System.Drawing icon directly, so the stock error icon is
            // wrapped and converted through its native handle into a BitmapSource.
            System.Drawing.Icon ErrorIcon = new System.Drawing.Icon(System.Drawing.SystemIcons.Error, 0, 0);

            System.Windows.Media.Imaging.BitmapSource bmpSrc = System.Windows.Interop.Imaging.CreateBitmapSourceFromHIcon(ErrorIcon.Handle,
                System.Windows.Int32Rect.Empty, System.Windows.Media.Imaging.BitmapSizeOptions.FromEmptyOptions());
            ImageConnStat.Source = bmpSrc;
            spProfName.ToolTip = tbProfileName.Text;
        }
    }
    
}
