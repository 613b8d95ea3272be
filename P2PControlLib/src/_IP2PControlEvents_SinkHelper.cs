/*
 * Implements the event interface in managed code, receiving the control's callbacks and passing
 * each one to the delegate stored in the matching field.
 */
namespace P2PControlLib {
    using System.Runtime.InteropServices;
    
    
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _IP2PControlEvents_SinkHelper : _IP2PControlEvents {
        public _IP2PControlEvents_P2PErrorEventHandler m_P2PErrorDelegate;
        
        public _IP2PControlEvents_MemberChangeEventHandler m_MemberChangeDelegate;
        
        /// <summary>
        /// Starts at zero and is not changed anywhere in this class.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// A callback with no delegate assigned is ignored rather than throwing a
        /// NullReferenceException.
        /// </summary>
        public void P2PError(uint ulReason) {
            if ((this.m_P2PErrorDelegate != null)) {
                this.m_P2PErrorDelegate(ulReason);
            }
        }
        
        public void MemberChange(bool fAdded, string lpUserName, string lpHostName) {
            if ((this.m_MemberChangeDelegate != null)) {
                this.m_MemberChangeDelegate(fAdded, lpUserName, lpHostName);
            }
        }
        
        /// <summary>
        /// Internal, so only code in this assembly can create a sink.
        /// </summary>
        internal _IP2PControlEvents_SinkHelper() {
            m_dwCookie = 0;
            m_P2PErrorDelegate = null;
            m_MemberChangeDelegate = null;
        }
    }
}
