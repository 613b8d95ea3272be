/*
 * Describes the callbacks the control raises, as a dispatch-only interface, so the control invokes
 * them through IDispatch by dispatch IDs 1 and 2.
 */
namespace P2PControlLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    [ComImport()]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [Guid("6D48CBFF-1576-4587-A755-0CB15FC5B91C")]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    public interface _IP2PControlEvents {
        
        [MethodImpl(MethodImplOptions.InternalCall | MethodImplOptions.PreserveSig, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        void P2PError([In()] uint ulReason);
        
        /// <summary>
        /// Both names are passed as BSTRs and arrive in managed handlers as strings.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        void MemberChange([In()] bool fAdded, [In()] [MarshalAs(UnmanagedType.BStr)] string lpUserName, [In()] [MarshalAs(UnmanagedType.BStr)] string lpHostName);
    }
}
