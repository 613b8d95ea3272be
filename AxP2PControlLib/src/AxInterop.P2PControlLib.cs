/*
 * Receives callbacks from the P2P control's COM event interface and forwards each to the owning
 * AxP2PControl. Each callback wraps its arguments in an event-args object and calls the parent's
 * matching Raise method, passing the parent as sender.
 */
namespace AxP2PControlLib {
    using System.Security.Permissions;
    using Microsoft.Win32;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    
    
    /// <summary>
    /// With ClassInterfaceType.None, COM sees only the implemented event interface.
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public class AxP2PControlEventMulticaster : P2PControlLib._IP2PControlEvents {
        
        /// <summary>
        /// Set once by the constructor; every callback forwards through it.
        /// </summary>
        private AxP2PControl parent;
        
        public AxP2PControlEventMulticaster(AxP2PControl parent) {
            this.parent = parent;
        }
        
        public virtual void P2PError(uint ulReason) {
            _IP2PControlEvents_P2PErrorEvent e = new _IP2PControlEvents_P2PErrorEvent(ulReason);
            parent.RaiseOnP2PError(parent, e);
        }
        
        public virtual void MemberChange(bool fAdded, string lpUserName, string lpHostName) {
            _IP2PControlEvents_MemberChangeEvent e = new _IP2PControlEvents_MemberChangeEvent(fAdded, lpUserName, lpHostName);
            parent.RaiseOnMemberChange(parent, e);
        }
    }
}
