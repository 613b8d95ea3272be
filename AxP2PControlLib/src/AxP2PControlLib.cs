/*
 * Hosts a COM ActiveX control inside Windows Forms through AxHost, so .NET code can call the
 * control's methods and receive its two events. AttachInterfaces casts the created COM object to
 * IP2PControl and keeps it in ocx, and each wrapper method forwards to ocx after checking that it
 * is set. CreateSink registers an AxP2PControlEventMulticaster as the control's event sink through
 * a connection point, using ocx. When the control fires P2PError or MemberChange, the multicaster
 * packs the arguments into an event object and calls back into the owning AxP2PControl, which
 * invokes whatever handlers were subscribed through the public events. DetachSink disconnects that
 * connection point again.
 */
namespace AxP2PControlLib
{
  using System;
  using System.Runtime.InteropServices;
  using System.Windows.Forms;
  using System.ComponentModel;
  using System.Runtime.InteropServices.ComTypes;
  
  
  /// <summary>
  /// The same class id is passed to the base constructor, and AxHost creates the COM object from
  /// that id, so the two strings must stay identical.
  /// </summary>
  [System.Windows.Forms.AxHost.ClsidAttribute("{50c8a78c-28ce-41e5-9fb4-fd11e365af74}")]
  [DesignTimeVisible(true)]
  [DefaultEvent("P2PError")]
  public class AxP2PControl : System.Windows.Forms.AxHost
  {
    
    /// <summary>
    /// Stays null until AttachInterfaces succeeds, so each member that reaches the control checks
    /// it first.
    /// </summary>
    private P2PControlLib.IP2PControl ocx;
    
    /// <summary>
    /// Held in a field so the sink object lives as long as the connection point that refers to it.
    /// </summary>
    private AxP2PControlEventMulticaster eventMulticaster;
    
    /// <summary>
    /// Set by CreateSink and used by DetachSink to unregister the sink; it stays null if CreateSink
    /// failed.
    /// </summary>
    private AxHost.ConnectionPointCookie cookie;
    
    /// <summary>
    /// Backing delegates for the public events; each is null while it has no subscribers.
    /// </summary>
    private _IP2PControlEvents_P2PErrorEventHandler _IP2PControlEvents_P2PErrorEvent;
    private _IP2PControlEvents_MemberChangeEventHandler _IP2PControlEvents_MemberChangeEvent;
    
    public AxP2PControl() : 
        base("50c8a78c-28ce-41e5-9fb4-fd11e365af74")
    {
    }

    [BindableAttribute(true)]
    [System.Runtime.InteropServices.DispIdAttribute(-514)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(true)]
    public override bool Enabled
    {
      get
      {
        // Unlike the other members, this getter does not throw when ocx is missing or PropsValid
        // returns false; it falls back to the base Enabled value.
        if (((object)(this.ocx) != null))
        {
          if ((this.PropsValid() == true))
          {
            return ocx.Enabled;
          }
        }
        return base.Enabled;
      }
    }
    
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [System.Runtime.InteropServices.DispIdAttribute(-504)]
    [BindableAttribute(true)]
    public virtual short BorderStyle
    {
      get
      {
        // With no attached control, reading this property throws instead of returning a default.
        if ((this.ocx == null))
        {
          throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("BorderStyle", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
        }
        return ocx.BorderStyle;
      }
    }
    
    public event _IP2PControlEvents_P2PErrorEventHandler P2PError
    {
      // Synchronized add and remove lock on the instance, so concurrent subscriptions do not
      // overwrite each other's combined delegate; Delegate.Combine and Remove return new
      // delegates, and Remove yields null after the last handler is removed.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        _IP2PControlEvents_P2PErrorEvent = ((_IP2PControlEvents_P2PErrorEventHandler)(Delegate.Combine(_IP2PControlEvents_P2PErrorEvent, value)));
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        _IP2PControlEvents_P2PErrorEvent = ((_IP2PControlEvents_P2PErrorEventHandler)(Delegate.Remove(_IP2PControlEvents_P2PErrorEvent, value)));
      }
    }
    
    public event _IP2PControlEvents_MemberChangeEventHandler MemberChange
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        _IP2PControlEvents_MemberChangeEvent = ((_IP2PControlEvents_MemberChangeEventHandler)(Delegate.Combine(_IP2PControlEvents_MemberChangeEvent, value)));
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        _IP2PControlEvents_MemberChangeEvent = ((_IP2PControlEvents_MemberChangeEventHandler)(Delegate.Remove(_IP2PControlEvents_MemberChangeEvent, value)));
      }
    }
    
    /// <summary>
    /// The uint status from the control is returned unchanged; it is not interpreted here.
    /// </summary>
    public virtual uint Start()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Start", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      uint pRetval = ocx.Start();
      return pRetval;
    }
    
    public virtual uint Stop()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Stop", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      uint pRetval = ocx.Stop();
      return pRetval;
    }
    
    /// <summary>
    /// Passes the flag straight to the control; nothing is cached on the .NET side.
    /// </summary>
    public virtual void OnTabSelectionChanged(bool fP2PSelected)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("OnTabSelectionChanged", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ocx.OnTabSelectionChanged(fP2PSelected);
    }
    
    public virtual void ChangeView(uint nViewType)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ChangeView", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ocx.ChangeView(nViewType);
    }
    
    /// <summary>
    /// Both this and the other out-parameter methods fill their outputs directly from the COM call.
    /// </summary>
    public virtual void GetCurrentGroupName(out string lpGroupName)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCurrentGroupName", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ocx.GetCurrentGroupName(out lpGroupName);
    }
    
    public virtual int GetGroupMemberCount()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetGroupMemberCount", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      int pRetval = ocx.GetGroupMemberCount();
      return pRetval;
    }
    
    /// <summary>
    /// The index is not range-checked here; the control itself decides what an out-of-range value
    /// does.
    /// </summary>
    public virtual void GetGroupMember(uint nIndex, out string lpUserName, out string lpHostName)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetGroupMember", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ocx.GetGroupMember(nIndex, out lpUserName, out lpHostName);
    }
    
    public virtual void RefreshMembers()
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RefreshMembers", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ocx.RefreshMembers();
    }
    
    public virtual void GetCommunityStatus(out string lpPnpId, out uint pdwStatus)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetCommunityStatus", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      ocx.GetCommunityStatus(out lpPnpId, out pdwStatus);
    }
    
    /// <summary>
    /// The COM result comes back as a plain object with no conversion, so callers must cast it to
    /// the type the control actually returns.
    /// </summary>
    public virtual object GetAdhocChannels(uint ulNetMode)
    {
      if ((this.ocx == null))
      {
        throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetAdhocChannels", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
      }
      object plChannels = ocx.GetAdhocChannels(ulNetMode);
      return plChannels;
    }
    
    // Handles creation of the sink and starting listening for events.
    protected override void CreateSink()
    {
      // Any failure is swallowed; the cookie then stays null, and P2PError and MemberChange are
      // never raised.
      try
      {
        // Create an instance of the Multicaster.
        eventMulticaster = new AxP2PControlEventMulticaster(this);
        // Create connection point and advise the object.
        cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie(ocx, eventMulticaster, typeof(P2PControlLib._IP2PControlEvents));
      }
      catch (System.Exception)
      {
      }
    }
    
    // Handles detaching from the sink and stoping listening for events.
    protected override void DetachSink()
    {
      // If CreateSink failed, cookie is null and the exception thrown by this call is caught and
      // ignored.
      try
      {
        // Detach from connection point.
        cookie.Disconnect();
      }
      catch (System.Exception)
      {
      }
    }
    
    // Handles attaching all interfaces.
    protected override void AttachInterfaces()
    {
      // If the cast fails, ocx stays null and later method calls throw
      // InvalidActiveXStateException instead of reaching the control.
      try
      {
        // Cast GetOcx() to the correct interface and stor in ocx;
        ocx = ((P2PControlLib.IP2PControl)(this.GetOcx()));
      }
      catch (System.Exception)
      {
      }
    }
    
    internal void RaiseOnP2PError(object sender, _IP2PControlEvents_P2PErrorEvent e)
    {
      // The null check skips the call when nobody has subscribed; handlers run on whatever thread
      // the COM callback arrives on.
      if ((_IP2PControlEvents_P2PErrorEvent != null))
      {
        _IP2PControlEvents_P2PErrorEvent(sender, e);
      }
    }
    
    internal void RaiseOnMemberChange(object sender, _IP2PControlEvents_MemberChangeEvent e)
    {
      if ((_IP2PControlEvents_MemberChangeEvent != null))
      {
        _IP2PControlEvents_MemberChangeEvent(sender, e);
      }
    }
  }
  
  // Delegate declaration.
  public delegate void _IP2PControlEvents_P2PErrorEventHandler(object sender, _IP2PControlEvents_P2PErrorEvent e);
  
  // Delegate declaration.
  public delegate void _IP2PControlEvents_MemberChangeEventHandler(object sender, _IP2PControlEvents_MemberChangeEvent e);
  
  // "Systemized" event handler.
  public class _IP2PControlEvents_P2PErrorEvent
  {
    
    /// <summary>
    /// Reason code copied unchanged from the control's P2PError callback.
    /// </summary>
    public uint ulReason;
    
    public _IP2PControlEvents_P2PErrorEvent(uint ulReason)
    {
      this.ulReason = ulReason;
    }
  }
  
  // "Systemized" event handler.
  public class _IP2PControlEvents_MemberChangeEvent
  {
    
    /// <summary>
    /// These three fields are copied unchanged from the MemberChange callback arguments.
    /// </summary>
    public bool fAdded;
    
    public string lpUserName;
    
    public string lpHostName;
    
    public _IP2PControlEvents_MemberChangeEvent(bool fAdded, string lpUserName, string lpHostName)
    {
      this.fAdded = fAdded;
      this.lpUserName = lpUserName;
      this.lpHostName = lpHostName;
    }
  }
  
  // Proxy class for handling events.
  [ClassInterface(ClassInterfaceType.None)]
  public class AxP2PControlEventMulticaster : P2PControlLib._IP2PControlEvents
  {
    
    /// <summary>
    /// The hosting control whose Raise methods each callback forwards to.
    /// </summary>
    private AxP2PControl parent;

    public AxP2PControlEventMulticaster(AxP2PControl parent)
    {
      this.parent = parent;
    }

    /// <summary>
    /// Called by COM through the connection point; it wraps the reason code and passes the parent
    /// as sender, so subscribers see the hosting control rather than this proxy.
    /// </summary>
    public virtual void P2PError(uint ulReason)
    {
      _IP2PControlEvents_P2PErrorEvent e = new _IP2PControlEvents_P2PErrorEvent(ulReason);
      parent.RaiseOnP2PError(parent, e);
    }
    
    /// <summary>
    /// Same pattern as P2PError: wraps the three arguments and hands them to the parent's
    /// MemberChange handlers.
    /// </summary>
    public virtual void MemberChange(bool fAdded, string lpUserName, string lpHostName)
    {
      _IP2PControlEvents_MemberChangeEvent e = new _IP2PControlEvents_MemberChangeEvent(fAdded, lpUserName, lpHostName);
      parent.RaiseOnMemberChange(parent, e);
    }
  }
}
