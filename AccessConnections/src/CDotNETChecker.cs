using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;
using Access_Connections.Resource;

namespace Access_Connections
{
    /// <summary>
    /// Enumeration of supported (known to be installed) NET Frameworks.
    /// </summary>
    internal enum EDotNet
    {
        /// <summary>
        /// The order of these values must match the frameworks array in DisplayErrorDlg, which is
        /// indexed by the enum's numeric value. Inserting or reordering here would show the wrong
        /// names.
        /// </summary>
        Framework2, Framework2SP1, Framework2SP2,
        Framework3, Framework3SP1, Framework3SP2,
        Framework35, Framework35SP1,
        Framework4Client, Framework4Full,
    }

    /// <summary>
    /// Detects installed .NET Framework versions.
    /// </summary>
    internal static class CDotNETChecker
    {
        
        #region Static Fields

        /// <summary>
        /// Registry key for detecting the presence of 
        /// a .NET Framework 2.0 installation.
        /// </summary>
        private const string 
            DotNet2DetectionKey = @"Software\Microsoft\NET Framework Setup\NDP\v2.0.50727";

        /// <summary>
        /// Registry key for detecting the presence of 
        /// a .NET Framework 3.0 installation.
        /// </summary>
        private const string 
            DotNet3DetectionKey = @"Software\Microsoft\NET Framework Setup\NDP\v3.0";

        /// <summary>
        /// Registry key for detecting the presence of 
        /// a .NET Framework 3.5 installation.
        /// </summary>
        private const string 
            DotNet35DetectionKey = @"Software\Microsoft\NET Framework Setup\NDP\v3.5";

        /// <summary>
        /// Registry key for detecting the presence of 
        /// a .NET Framework 4.0 Client installation.
        /// </summary>
        private const string 
            DotNet4ClientDetectionKey = @"Software\Microsoft\NET Framework Setup\NDP\v4\Client";

        /// <summary>
        /// Registry key for detecting the presence of 
        /// a .NET Framework 4.0 Full installation.
        /// </summary>
        private const string 
            DotNet4FullDetectionKey = @"Software\Microsoft\NET Framework Setup\NDP\v4\Full";

        /// <summary>
        /// Registry subkey for .NET Framework 2.0, 3.0, and 3.5 
        /// installation detection.
        /// </summary>
        private const string 
            DotNet3DetectionSubKey = @"Setup";

        /// <summary>
        /// Friend key for validating installation along with Install.
        /// </summary>
        private const string InstallNameNET3 = "InstallSuccess";

        /// <summary>
        /// Key for validating installation.
        /// </summary>
        private const string InstallName = "Install";

        /// <summary>
        /// .NET Framework 2, 3, and 3.5 service pack level indicator value name.
        /// </summary>
        private const string ServicePackName = "SP";

        #endregion Static Fields

        #region Public methods

        /// <summary>
        /// Display error dialog.
        /// </summary>
        public static void DisplayErrorDlg(string appTitle, params EDotNet[] requiredFrameworks)
        {
            // An empty requiredFrameworks array leaves this empty, and the message is formatted
            // with a blank list.
            string missingFwks = "";
            string[] frameworks = new string[] {
                "Microsoft .NET Framework 2.0",
	            "Microsoft .NET Framework 2.0 Service Pack 1",
	            "Microsoft .NET Framework 2.0 Service Pack 2",
                "Microsoft .NET Framework 3.0",
	            "Microsoft .NET Framework 3.0 Service Pack 1",
	            "Microsoft .NET Framework 3.0 Service Pack 2",
                "Microsoft .NET Framework 3.5",
	            "Microsoft .NET Framework 3.5 Service Pack 1",
                "Microsoft .NET Framework 4.0 Client",
                "Microsoft .NET Framework 4.0 Full",
            };

            // List required frameworks
            for (int i = 0; i < requiredFrameworks.Length; i++)
            {
                // The cast to uint turns a negative enum value into a large number, so the single
                // upper-bound check below also rejects it.
                uint uindex = (uint)requiredFrameworks[i];
                if (uindex >= frameworks.Length)
                {
                    // The parameter name given here differs from the actual one,
                    // requiredFrameworks.
                    throw new ArgumentException(
                        "Must be a value from the DotNet enumeration.", "requiredFramework");
                }
				// The first name is assigned and later ones are appended after a CRLF. For
				// {Framework3, Framework4Full} this gives two lines with no trailing newline.
				if (i == 0)
				{
					missingFwks = frameworks[uindex];
				}
				else
				{
					missingFwks += "\r\n";
					missingFwks += frameworks[uindex];
                }
            }

            string appTitleEx = appTitle ??
                Path.GetFileName(Assembly.GetExecutingAssembly().Location);

            // The resource string must contain a {0} placeholder for the list of names. The
            // current culture is used because the text is shown to the user.
            string msgtxt = string.Format(CultureInfo.CurrentCulture,
                AccessConnectionsResource.DOTNET_MISSING_INFORMATION, missingFwks);

            // Passing 0 for MessageBoxOptions keeps the default behaviour. The overload is needed
            // only because it comes after the default-button argument.
            MessageBox.Show(msgtxt, appTitleEx,
                MessageBoxButtons.OK,
                MessageBoxIcon.Error,
                MessageBoxDefaultButton.Button1,
                0);
        }

        /// <summary>
        /// Determines whether the specified framework is installed.
        /// </summary>
        public static bool IsDotNetInstalled(EDotNet requiredFramework)
        {
            // Every failure path returns false, including a missing key, an unexpected value type
            // or an unknown enum value.
            bool retVal = false;
            string detectionKey = null;
            uint requiredPatchNumber = 0;

            // Setup
            switch (requiredFramework)
            {
                // All service-pack levels of one version share a single key. The level is told
                // apart by the SP value, not by the key path.
                case EDotNet.Framework2:
                case EDotNet.Framework2SP1:
                case EDotNet.Framework2SP2:
                    detectionKey = DotNet2DetectionKey;
                    break;

                case EDotNet.Framework3:
                case EDotNet.Framework3SP1:
                case EDotNet.Framework3SP2:
                    detectionKey = DotNet3DetectionKey;
                    break;

                case EDotNet.Framework35:
                case EDotNet.Framework35SP1:
                    detectionKey = DotNet35DetectionKey;
                    break;

                case EDotNet.Framework4Client:
                    detectionKey = DotNet4ClientDetectionKey;
                    break;

                case EDotNet.Framework4Full:
                    detectionKey = DotNet4FullDetectionKey;
                    break;

                // An integer cast into EDotNet that is outside the defined values ends up here,
                // before any registry access.
                default:
                    throw new ArgumentException(
                        "Must be a value from the DotNet enumeration.", "requiredFramework");
            }

            // Assign patch number
            switch (requiredFramework)
            {
                // This maps each enum value to the minimum SP value required. For example,
                // Framework2SP1 needs SP >= 1, so an install with SP=2 also passes.
                case EDotNet.Framework2SP1:
                case EDotNet.Framework3SP1:
                case EDotNet.Framework35SP1:
                    requiredPatchNumber = 1;
                    break;

                case EDotNet.Framework2SP2:
                case EDotNet.Framework3SP2:
                    requiredPatchNumber = 2;
                    break;

                // The base versions and both 4.0 entries need SP >= 0. The 4.0 checks therefore
                // depend only on the Install value.
                default:
                    requiredPatchNumber = 0;
                    break;
            }

            // This is always true after the first switch, because the default case throws.
            if (detectionKey != null)
            {
                // Check for Service Packs
                using (RegistryKey regKey = Registry.LocalMachine.OpenSubKey(detectionKey))
                { // if the registry key doesn't exist, regKey will be null
                    if (regKey != null)
                    {
                        try
                        {
                            // Get property values.
                            int installValue = (int)regKey.GetValue(InstallName, 0);
                            // A missing SP value reads as 0, so only base-level requirements can
                            // pass.
                            int patchNumber = (int)regKey.GetValue(ServicePackName, 0);

                            // Is an additional property check needed?
                            if (installValue == 0)
                            {
                                // Only the 3.0 family falls back to Setup\InstallSuccess when
                                // Install is missing or zero. Other versions rely solely on
                                // Install.
                                if ((EDotNet.Framework3 == requiredFramework) ||
                                    (EDotNet.Framework3SP1 == requiredFramework) ||
                                    (EDotNet.Framework3SP2 == requiredFramework))
                                { // .NET Framework 3, 3 SP1, 3 SP2
                                    using (RegistryKey NET3regKey =
                                        regKey.OpenSubKey(DotNet3DetectionSubKey))
                                    { // if the registry key doesn't exist, regKey will be null
                                        // The fallback keeps the Install==0 result if the Setup
                                        // subkey is absent. It also keeps that result if
                                        // InstallSuccess is not a DWORD.
                                        if (NET3regKey != null)
                                        {
                                            try
                                            {
                                                 // Alternate "installed" property name for select SKUs.
                                                installValue = (int)NET3regKey.GetValue(InstallNameNET3, 0);
                                            }
                                            catch (InvalidCastException)
                                            { // Eat it; using default value
                                            }
                                        }
                                    }
                                }
                            }

                            // Verify minimum needed level
                            retVal = ((installValue != 0) &&
                                (patchNumber >= requiredPatchNumber));
                        }
                        catch (InvalidCastException)
                        {

                            // Eat it; using default values
                        }
                    }
                }
            }

            // A non-DWORD Install or SP in the main key is caught by the outer handler and leaves
            // this false.
            return retVal;
        }

        #endregion Public methods
    }
}
