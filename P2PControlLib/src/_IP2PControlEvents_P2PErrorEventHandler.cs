/*
 * Defines the handler type for P2PError, taking its unsigned reason.
 */
namespace P2PControlLib {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    [ComVisible(false)]
    public delegate void _IP2PControlEvents_P2PErrorEventHandler([In()] uint ulReason);
}
