namespace P2PControlLib {
    using System.Runtime.InteropServices;
    
    /// <summary>
    /// Coclass interface: IP2PControl with the control's events; creating it creates P2PControlClass.
    /// </summary>
    [ComImport()]
    [Guid("81F6FD88-6309-40DB-83D5-FA37C43DBA66")]
    [CoClass(typeof(P2PControlClass))]
    public interface P2PControl : IP2PControl, _IP2PControlEvents_Event {
    }
}
