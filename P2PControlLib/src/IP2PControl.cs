/*
 * Declares the managed view of a dual COM interface, so .NET calls reach the native control either
 * through its vtable or by dispatch ID. Every member is runtime-implemented: the CLR marshals the
 * arguments and calls the COM method, and because none sets PreserveSig, a failing HRESULT becomes
 * an exception.
 */
namespace P2PControlLib {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    [ComImport()]
    [Guid("81F6FD88-6309-40DB-83D5-FA37C43DBA66")]
    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface IP2PControl {
        
        /// <summary>
        /// Start and Stop hand back the method's [out, retval] value as a uint, while a failure
        /// HRESULT surfaces as an exception instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        uint Start();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        uint Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        void OnTabSelectionChanged([In()] bool fP2PSelected);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        void ChangeView([In()] uint nViewType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        void GetCurrentGroupName([MarshalAs(UnmanagedType.BStr)] out string lpGroupName);
        
        /// <summary>
        /// The count comes back signed, but GetGroupMember takes an unsigned index, so a caller
        /// looping up to the count must convert between the two.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        int GetGroupMemberCount();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        void GetGroupMember([In()] uint nIndex, [MarshalAs(UnmanagedType.BStr)] out string lpUserName, [MarshalAs(UnmanagedType.BStr)] out string lpHostName);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        void RefreshMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        void GetCommunityStatus([MarshalAs(UnmanagedType.BStr)] out string lpPnpId, out uint pdwStatus);
        
        /// <summary>
        /// UnmanagedType.Struct on an object return marshals a VARIANT, so the caller gets whatever
        /// managed type that VARIANT maps to, such as an array or a boxed number.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        object GetAdhocChannels([In()] uint ulNetMode);
        
        /// <summary>
        /// -514 and -504 are the standard dispatch IDs for the stock Enabled and BorderStyle
        /// properties of ActiveX controls, and both are read-only here.
        /// </summary>
        [DispId(-514)]
        bool Enabled {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(-514)]
            get;
        }
        
        [DispId(-504)]
        short BorderStyle {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(-504)]
            get;
        }
    }
}
