using System;
using System.Runtime.InteropServices;

namespace Access_Connections
{
    /// <summary>
    /// The shell's SHFILEINFO record filled by SHGetFileInfo (ANSI, as the import declares no
    /// character set).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct SHELLINFO
    {
        public IntPtr hIcon;
        public int iIcon;
        public uint dwAttributes;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
        public string szDisplayName;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
        public string szTypeName;
    }
}
