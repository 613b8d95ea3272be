/*
 * Shows an about window that reads the installed version and build strings from the local machine
 * registry and displays them on one text line. The window closes on Escape, on Enter, or through
 * the mouse-button handler.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Access_Connections;
using Access_Connections.Resource;
using Microsoft.Win32;

namespace Access_Connections {
    /// <summary>
    /// Interaction logic for AboutScreen.xaml
    /// </summary>
    public partial class AboutScreen : Window {
        private const string HKLM = "HKEY_LOCAL_MACHINE";
        private const string AC_INST_BUILD_ID = "BuildID";
        private const string AC_INST_VERSION = "Version";
        /// <summary>
        /// Relative key path under the local machine root. Both getters join it with HKLM to form
        /// the full key name that Registry.GetValue expects.
        /// </summary>
        private const string AC_INSTALL_BASE_REG_KEY = "Software\\Evritra\\Access Connections\\Install";
        private Window1 m_objMainWindow = null;
        #region About Commands
        /// <summary>
        /// Escape and Enter are declared as routed commands with key gestures. The constructor
        /// binds both to CloseCommandHandler, so either key closes the window.
        /// </summary>
        public static RoutedUICommand EscCommand = new RoutedUICommand("EscCommand", "EscCommand", typeof(Window1),
            new InputGestureCollection(new InputGesture[] { new KeyGesture(Key.Escape, ModifierKeys.None, "Close") }));
        public static RoutedUICommand EnterCommand = new RoutedUICommand("EnterCommand", "EnterCommand", typeof(Window1),
            new InputGestureCollection(new InputGesture[] { new KeyGesture(Key.Enter, ModifierKeys.None, "Close") }));
        #endregion               
        public AboutScreen(Window1 objMainWindow) {
            InitializeComponent();
            m_objMainWindow = objMainWindow;

            // When the main window's machine-type flag is set, both logo images are collapsed and
            // take no layout space.
            if (m_objMainWindow.m_bIsNECmachine)
            {
                ImgEvritra.Visibility = Visibility.Collapsed;
                ImgTelrevex.Visibility = Visibility.Collapsed;
            }

            string strBuildID = GetACInstalledBuildID();
            string strVersion = GetACVersion();
            // NEC Change
            ACBuildID.Text = AccessConnectionsResource.VERSION + " " + strVersion + "   " + AccessConnectionsResource.BUILD + " " + strBuildID;
            this.CommandBindings.Add(new CommandBinding(EscCommand, CloseCommandHandler));
            this.CommandBindings.Add(new CommandBinding(EnterCommand, CloseCommandHandler));
        }

        /// <summary>
        /// Close AboutScreen
        /// </summary>
        private void CloseCommandHandler(object sender, ExecutedRoutedEventArgs e)
        {
            Close();
        }
        private void OnAboutScreenLBtnDown(object sender, MouseButtonEventArgs e) {
            Close();
        }

        public string  GetACInstalledBuildID()
        {
            string strBaseRegKey = HKLM + '\\' + AC_INSTALL_BASE_REG_KEY;
            // Registry.GetValue returns null when the key is absent, and the given default (also
            // null) when the value name is absent. The cast expects a string-typed registry value.
            string strBuildID = (string)Registry.GetValue(strBaseRegKey, AC_INST_BUILD_ID, null);
            return strBuildID;
        }

        public string GetACVersion()
        {
            string strBaseRegKey = HKLM + '\\' + AC_INSTALL_BASE_REG_KEY;
            // Same lookup as GetACInstalledBuildID, but it reads the version value name.
            string strBuildID = (string)Registry.GetValue(strBaseRegKey, AC_INST_VERSION, null);
            return strBuildID;
        }
    }
}
