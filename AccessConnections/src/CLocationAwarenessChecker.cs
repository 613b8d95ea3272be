using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Access_Connections
{
    /// <summary>
    /// Only reads a registry flag and shows an error box. Neither method changes any state.
    /// </summary>
    internal static class CLocationAwarenessChecker
    {

        #region Public methods

        /// <summary>
        /// Display error dialog.
        /// </summary>
        public static void DisplayErrorDlg(string appTitle, string errMsg)
        {
            // A null title falls back to the executable's file name, so the dialog always has a
            // caption.
            MessageBox.Show(errMsg,
                appTitle ??
                    Path.GetFileName(Assembly.GetExecutingAssembly().Location),
                MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }

        /// <summary>
        /// Determines whether the specified LocationAwareness is installed.
        /// </summary>
        public static bool IsLocationAwarenessInstalled()
        {
            bool retVal = false;
            
            // Only HKLM is read. A missing key gives false, the same as not installed.
            using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(@"Software\Microsoft\Evritra\LA\v1.0"))
            { // If the key doesn't exist, regKey will be null.
                if (regKey != null)
                {
                    // A value stored as anything other than a DWORD makes the int cast throw. That
                    // case is treated as not installed.
                    try
                    {
                        // Get property value.
                        int propValue = (int)regKey.GetValue("Install", 0);

                        // Any positive DWORD counts as installed. Zero or a negative value does
                        // not.
                        retVal = (propValue > 0);
                    }
                    catch (InvalidCastException)
                    {

                        // Eat it; return false
                    }
                }
            }

            return retVal;
        }

        #endregion Public methods
    }
}
