/*
 * Defines the handler type for MemberChange, matching its flag and two string arguments, and keeps
 * it out of COM export.
 */
namespace P2PControlLib {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    [ComVisible(false)]
    public delegate void _IP2PControlEvents_MemberChangeEventHandler([In()] bool fAdded, [In()] [MarshalAs(UnmanagedType.BStr)] string lpUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string lpHostName);
}
