/*
 * Declares the native entry points that the WPF front end calls to open native wizards, property
 * sheets and dialogs, to ask whether a named profile may be deleted, renamed, edited or applied,
 * and to use a few Win32 and shell services. Most launchers take the caller's window handle as a
 * long so the native dialog can be tied to the WPF window. The helper libraries are bound through
 * DllImport on first call, except the diagnostics library. LaunchDiagnosticsForWpf loads that
 * library at run time, turns one export into a delegate, calls it, and frees the library again.
 * The class holds no state, so calls need no set-up order in this code.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;


namespace Access_Connections
{
    /// <summary>
    /// A static-only holder of extern declarations plus one wrapper; creating an instance gives
    /// nothing, as it has no fields.
    /// </summary>
    public class AcPInvoke
    {
        /// <summary>
        /// Enumeration for specifying wizard page to open when wizard launched
        /// for edit mode.
        /// </summary>
        public enum AC_WIZARD_ACTIVE_PAGE : int
        {
            /// <summary>
            /// Values after the first follow on implicitly, so ADAPTER is 1, WIRELESS 2 and so on
            /// up to PPPOE at 6; reordering or inserting a member changes the numbers the native
            /// edit sheet receives.
            /// </summary>
            AC_SET_ACTIVE_GENERAL_PAGE = 0,		// Default. Set as General tab as active tab
            AC_SET_ACTIVE_ADAPTER_PAGE,			// Adapter tab
            AC_SET_ACTIVE_WIRELESS_PAGE,		// Wireless tab
            AC_SET_ACTIVE_WAN_PAGE,				// WAN Card tab
            AC_SET_ACTIVE_WMAX_PAGE,			// WiMax tab
            AC_SET_ACTIVE_MODEM_PAGE,			// Dial-up modem tab
            AC_SETACTIVE_PPPOE_PAGE,			// PPPoE tab
        };

        /// <summary>
        /// Delegate for loading LaunchDiagnosticsForWPF Method from ACDiagnostics.dll
        /// </summary>
        private delegate void LaunchDiagnostics([MarshalAs(UnmanagedType.LPTStr)] string sProfileName, long nHandle);

        // Imports

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        public static extern uint RegisterWindowMessage(string lpString);

        /// <summary>
        /// By Win32 rules, passing -1 for both sizes asks the system to trim the process working
        /// set; the return is false on failure.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern bool SetProcessWorkingSetSize(IntPtr hProcess, int dwMinWorkSetSize, int dwMaxWorkSetSize);

        /// <summary>
        /// PostMessage queues the message for the target window's thread and returns at once
        /// without waiting for it to be handled.
        /// </summary>
        [DllImport("user32.dll", CharSet=CharSet.Auto)]
        public static extern IntPtr PostMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// The shell returns an HRESULT here, so 0 means success and negative values mean failure.
        /// </summary>
        [DllImport("shell32.dll")]
        public static extern int SetCurrentProcessExplicitAppUserModelID([MarshalAs(UnmanagedType.LPWStr)]string sAppID);
    
        /// <summary>
        /// A DllImport library is loaded on the first call to any of its functions; if the DLL or
        /// export cannot be found, that call throws DllNotFoundException or
        /// EntryPointNotFoundException rather than failing at start-up.
        /// </summary>
        [DllImport("ACGUIHlpr.dll")]
        public static extern void LaunchWizardForWpf(long lHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern void LaunchWizardForModemStdWpf(long lHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern void LaunchWizardForModemBTWpf(long lHandle);
        
        [DllImport("ACGUIHlpr.dll")]
        public static extern bool LaunchCopyPropSheetForWpf([MarshalAs(UnmanagedType.LPTStr)]string sProfileName, long lHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool LaunchProfileViewDialogForWpf([MarshalAs(UnmanagedType.LPTStr)]string sProfileName, long lHandle);

        /// <summary>
        /// The enum has an int base, so eActivePage reaches the native side as a plain 32-bit page
        /// number from 0 to 6.
        /// </summary>
        [DllImport("ACGUIHlpr.dll")]
        public static extern bool LaunchPageOfEditPropSheetForWpf([MarshalAs(UnmanagedType.LPTStr)]string sProfileName, AC_WIZARD_ACTIVE_PAGE eActivePage, long lHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool LaunchEditPropSheetForWpf([MarshalAs(UnmanagedType.LPTStr)]string sProfileName, int is801xOptionShown, long lHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern void launchimportdialogForWpf([MarshalAs(UnmanagedType.LPTStr)]string sFileName, long lHandle);

        /// <summary>
        /// This launcher takes the handle as an int, unlike the long used by the other dialog
        /// launchers, so callers must narrow the handle before passing it.
        /// </summary>
        [DllImport("ACGUIHlpr.dll")]
        public static extern void launchexportdialogForWpf(int nHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern void LaunchLocationSwitchingForWpf(long nHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool IsLatestFNF5Installed();

        [DllImport("ACGUIHlpr.dll")]
        public static extern void LaunchACHelpForWpf(bool bAdvanced);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool LaunchEnterPINForWpf([MarshalAs(UnmanagedType.LPTStr)]string sPnpID, long nHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool CheckForInactiveSIMForWpf([MarshalAs(UnmanagedType.LPTStr)]string sPnpID, long nHandle);

        /// <summary>
        /// LoadLibrary raises the module's load count, and each matching FreeLibrary lowers it; the
        /// module is unmapped only when the count reaches zero.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr LoadLibrary(string dllName);

        /// <summary>
        /// GetProcAddress accepts only ANSI export names, which matches the default ANSI
        /// marshalling of procName in this declaration.
        /// </summary>
        [DllImport("kernel32.dll")]
        public static extern IntPtr GetProcAddress(IntPtr hModule, string procName);

        [DllImport("kernel32.dll")]
        public static extern bool FreeLibrary(IntPtr hModule);

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void CreateDistributionPackageFprWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void EditDistributionPackageForWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern bool GlobalSettingsForWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void LaunchWANWindowForWpf(int nWanOperation, int nWanAdptIndex);

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void LaunchWanOTAProcessForWpf(int nWanAdptIndex);

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern bool IsAcGaugeShown();

        /// <summary>
        /// The bool result and the ref int are separate outputs: the native code can write into the
        /// caller's variable as well as returning its answer.
        /// </summary>
        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern bool IsUWBinstalledForWpf(ref int bUwbIntel);

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void UwbOpenControlCenterForWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void UserPreferencesForWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern bool InitAcWpfUIHlprForWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern bool IsProfileDistrubutionEnabled();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void ApplyNotificationOptionsForWpf(bool bLaunchAcTray);

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void CheckForUpdatesForWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void AcOnTheWebForWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void CreateDefaultWanProfileForWpf();

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern void PaintWindowForWpf();

        [DllImport("ACGUIHlpr.dll")]
        public static extern void ACDeleteLocationForWpf([MarshalAs(UnmanagedType.LPTStr)]string szProfileName);

        [DllImport("ACGUIHlpr.dll")]
        public static extern void ACRefreshProfileStatusForWpf([MarshalAs(UnmanagedType.LPTStr)]string szProfileName);

        [DllImport("ACGUIHlpr.dll")]
        public static extern void ACRenameLocationForWpf([MarshalAs(UnmanagedType.LPTStr)]string szOldProfileName, [MarshalAs(UnmanagedType.LPTStr)]string szNewProfileName);

        [DllImport("ACGUIHlpr.dll")]
        public static extern void ACRenameWlanLocationForWpf([MarshalAs(UnmanagedType.LPTStr)]string szOldProfileName, [MarshalAs(UnmanagedType.LPTStr)]string szNewProfileName, int iTemp);
        
        [DllImport("ACGUIHlpr.dll")]
        public static extern bool IsProfileDeletableForWpf([MarshalAs(UnmanagedType.LPTStr)]string szProfileName);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool IsProfileModifyableForWpf([MarshalAs(UnmanagedType.LPTStr)]string szProfileName);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool IsProfileNameEditableForWpf([MarshalAs(UnmanagedType.LPTStr)]string szProfileName);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool IsProfileAppliableForWpf([MarshalAs(UnmanagedType.LPTStr)]string szProfileName);

        /// <summary>
        /// With PreserveSig false the runtime treats the native return as an HRESULT, throws on a
        /// failure code, and turns the trailing out parameter into this bool result.
        /// </summary>
        [DllImport("dwmapi.dll", PreserveSig = false)]
        public static extern bool DwmIsCompositionEnabled();

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool AcPlaySound(bool bLastActiveProfileConnected);

        /// <summary>
        /// CharSet.Unicode marshals the .NET string as a UTF-16 wide string for this and the next
        /// two imports.
        /// </summary>
        [DllImport("ACWpfAdvUIHlpr.dll", CharSet = CharSet.Unicode)]
        public static extern bool CanShowVpnLaunchButton(String strProfileName);
        /// <summary>
        /// The window handle and message number are passed together so the native code has a window
        /// and a message id to address.
        /// </summary>
        [DllImport("ACWpfAdvUIHlpr.dll", CharSet = CharSet.Unicode)]
        public static extern void LaunchVpn(String strProfileName, IntPtr hNotifyWnd, uint uMsg);
        [DllImport("ACWpfAdvUIHlpr.dll", CharSet = CharSet.Unicode)]
        public static extern bool CanShowVpnLabel(String strProfileName);

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool IsCurrentUserProfileForWpf([MarshalAs(UnmanagedType.LPTStr)]string szProfileName);

        /// <summary>
        /// Windows file names are case-insensitive, so this spelling names the same library as the
        /// ACWpfAdvUIHlpr.dll imports.
        /// </summary>
        [DllImport("AcWpfAdvUIHlpr.dll")]
        public static extern bool IsP2PSupported();

        [DllImport("ACGUIHlpr.dll")]
        public static extern bool LaunchTpFnF5(long nHandle);

        [DllImport("ACGUIHlpr.dll")]
        public static extern int IsWanSupportEventDriven([MarshalAs(UnmanagedType.LPTStr)]string sWanCardPNPID);

        [DllImport("ACWpfAdvUIHlpr.dll")]
        public static extern bool IsValidPlatformForACRunningForWpf();

        /// <summary>
        /// A StringBuilder is marshalled as a writable buffer sized by its Capacity, so the caller
        /// must set a large enough capacity before the call and reads the text from it afterwards.
        /// </summary>
        [DllImport("ACHelper.dll")]
        public static extern void ACHlprGetLangSubDirFromLangID([MarshalAs(UnmanagedType.LPTStr)]System.Text.StringBuilder szLangSubDir);
        
        /// <summary>
        /// Binds the diagnostics export only for the length of one call, so ACDiagnostics.dll stays
        /// out of the process except while diagnostics run.
        /// </summary>
        public static void LaunchDiagnosticsForWpf(string sProfileName, long nHandle)
        {
            // The returned module handle is what GetProcAddress and FreeLibrary both need, so it
            // is kept in a local for the whole call.
            System.IntPtr dllHandle  = LoadLibrary("ACDiagnostics.dll");
            System.IntPtr funcAddr = GetProcAddress(dllHandle, "LaunchDiagnosticsForWpf");
            // The delegate's signature must match the export exactly, because the runtime builds
            // the call from the delegate type, not from the native function.
            LaunchDiagnostics LaunchDiagnosticsForWpf = (LaunchDiagnostics)Marshal.GetDelegateForFunctionPointer(funcAddr, typeof(LaunchDiagnostics));
            // The string and handle go to the native code through the delegate's marshalling, with
            // the string marshalled per its LPTStr attribute.
            LaunchDiagnosticsForWpf(sProfileName, nHandle);            
            // The library is released right after the call returns, so no delegate obtained from
            // it may be kept or used after this line.
            FreeLibrary(dllHandle);
        }   
    }
}
