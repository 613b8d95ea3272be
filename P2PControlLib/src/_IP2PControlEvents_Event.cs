namespace P2PControlLib {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// .NET events of _IP2PControlEvents; _IP2PControlEvents_EventProvider connects them to the
    /// component's connection point.
    /// </summary>
    [ComEventInterface(typeof(_IP2PControlEvents), typeof(_IP2PControlEvents_EventProvider))]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ComVisible(false)]
    public interface _IP2PControlEvents_Event {
        
        event _IP2PControlEvents_P2PErrorEventHandler P2PError;
        
        event _IP2PControlEvents_MemberChangeEventHandler MemberChange;
    }
}
