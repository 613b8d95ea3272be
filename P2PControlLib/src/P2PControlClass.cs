/*
 * Declares the creatable COM class behind the control, which .NET code can instantiate with new
 * and use through IP2PControl or through its events. Each member is extern and
 * runtime-implemented, so the CLR forwards calls to the matching dispatch ID on the native object.
 * The two events come from the _IP2PControlEvents source interface, and subscribing to them
 * connects a sink to the control so its callbacks reach the attached delegates.
 */
namespace P2PControlLib {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    /// <summary>
    /// The source-interface string lists interface names separated by null characters and ends with
    /// a double null, so here it names exactly one interface.
    /// </summary>
    [ComImport()]
    [ComSourceInterfaces("P2PControlLib._IP2PControlEvents\0\0")]
    [Guid("50C8A78C-28CE-41E5-9FB4-FD11E365AF74")]
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    public class P2PControlClass : IP2PControl, P2PControl, _IP2PControlEvents_Event {
        
        /// <summary>
        /// With ClassInterfaceType.None, the class exposes no interface of its own, so these
        /// members repeat IP2PControl's dispatch IDs one for one. Their bodies come from the
        /// runtime rather than from C#.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(1)]
        public virtual extern uint Start();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(2)]
        public virtual extern uint Stop();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(3)]
        public virtual extern void OnTabSelectionChanged([In()] bool fP2PSelected);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(4)]
        public virtual extern void ChangeView([In()] uint nViewType);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(5)]
        public virtual extern void GetCurrentGroupName([MarshalAs(UnmanagedType.BStr)] out string lpGroupName);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(6)]
        public virtual extern int GetGroupMemberCount();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(7)]
        public virtual extern void GetGroupMember([In()] uint nIndex, [MarshalAs(UnmanagedType.BStr)] out string lpUserName, [MarshalAs(UnmanagedType.BStr)] out string lpHostName);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(8)]
        public virtual extern void RefreshMembers();
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(9)]
        public virtual extern void GetCommunityStatus([MarshalAs(UnmanagedType.BStr)] out string lpPnpId, out uint pdwStatus);
        
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.Struct)]
        public virtual extern object GetAdhocChannels([In()] uint ulNetMode);
        
        [DispId(-514)]
        public virtual extern bool Enabled {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(-514)]
            get;
        }
        
        [DispId(-504)]
        public virtual extern short BorderStyle {
            [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
            [DispId(-504)]
            get;
        }
        
        /// <summary>
        /// Handlers must match the delegate signatures, receiving either the unsigned reason code
        /// or the added flag with the user and host names.
        /// </summary>
        public virtual extern event _IP2PControlEvents_P2PErrorEventHandler P2PError;
        
        public virtual extern event _IP2PControlEvents_MemberChangeEventHandler MemberChange;
    }
}
