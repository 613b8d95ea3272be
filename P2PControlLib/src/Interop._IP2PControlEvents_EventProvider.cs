/*
 * Bridges .NET event subscription to a COM connection point. The constructor casts its argument to
 * a connection point container. The first add of either event calls Init, which looks up one
 * connection point by interface id and creates the sink list. Each add advises a new sink helper
 * holding that one handler and its cookie, and each remove unadvises the first helper whose
 * delegate equals the handler. Removing the last helper releases the connection point and sets
 * both fields back to null, so a later add runs Init again. Every add and remove locks on the
 * provider itself.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace P2PControlLib {
  internal sealed partial class _IP2PControlEvents_EventProvider : _IP2PControlEvents_Event, IDisposable {
    private IConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Needs m_ConnectionPointContainer to be set by the constructor; m_ConnectionPoint takes
    /// whatever FindConnectionPoint returns for this id.
    /// </summary>
    private void Init() {
      IConnectionPoint ppCP = null;
      Guid riid = new Guid(new byte[16]{
        255, 203, 72, 109, 118, 21, 135, 69, 167, 85, 12, 177, 95, 197, 185, 28
      });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
      this.m_ConnectionPoint = ppCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public void add_P2PError(_IP2PControlEvents_P2PErrorEventHandler handler) {
      Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _IP2PControlEvents_SinkHelper controlEventsSinkHelper = new _IP2PControlEvents_SinkHelper();
        int pdwCookie = 0;
        // Advise registers the helper with the COM source and returns the cookie that Unadvise
        // needs later, so the cookie is stored on the helper before the helper is added to the
        // list.
        this.m_ConnectionPoint.Advise(controlEventsSinkHelper, out pdwCookie);
        controlEventsSinkHelper.m_dwCookie = pdwCookie;
        controlEventsSinkHelper.m_P2PErrorDelegate = handler;
        this.m_aEventSinkHelpers.Add(controlEventsSinkHelper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }

    public void remove_P2PError(_IP2PControlEvents_P2PErrorEventHandler handler) {
      Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        for (int index = 0; index < count; ++index)
        {
          _IP2PControlEvents_SinkHelper eventSinkHelper = (_IP2PControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_P2PErrorDelegate != null)
          {
            if (eventSinkHelper.m_P2PErrorDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              // count holds the list size from before RemoveAt. Removing the only helper (count 1)
              // releases the connection point and nulls both fields; with 3 helpers, the point
              // stays advised for the remaining 2.
              if (count <= 1)
              {
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
                break;
              }
              break;
            }
          }
        }
      }
      finally
      {
        Monitor.Exit(this);
      }
    }

    public void add_MemberChange(_IP2PControlEvents_MemberChangeEventHandler handler) {
      Monitor.Enter(this);
      try
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _IP2PControlEvents_SinkHelper controlEventsSinkHelper = new _IP2PControlEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(controlEventsSinkHelper, out pdwCookie);
        controlEventsSinkHelper.m_dwCookie = pdwCookie;
        controlEventsSinkHelper.m_MemberChangeDelegate = handler;
        this.m_aEventSinkHelpers.Add(controlEventsSinkHelper);
      }
      finally
      {
        Monitor.Exit(this);
      }
    }

    public void remove_MemberChange(_IP2PControlEvents_MemberChangeEventHandler handler) {
      Monitor.Enter(this);
      try
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        // Each call removes only the first matching helper, even if the same handler was added
        // more than once.
        for (int index = 0; index < count; ++index)
        {
          _IP2PControlEvents_SinkHelper eventSinkHelper = (_IP2PControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_MemberChangeDelegate != null)
          {
            if (eventSinkHelper.m_MemberChangeDelegate.Equals(handler))
            {
              this.m_aEventSinkHelpers.RemoveAt(index);
              this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
              if (count <= 1)
              {
                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
                break;
              }
              break;
            }
          }
        }
      }
      finally
      {
        Monitor.Exit(this);
      }
    }

    public _IP2PControlEvents_EventProvider(object connectionPointContainer) {
      // The cast throws InvalidCastException if the object does not implement
      // IConnectionPointContainer; nothing is looked up until the first add.
      this.m_ConnectionPointContainer = (IConnectionPointContainer) connectionPointContainer;
    }

    public void Dispose() {
      this.Cleanup();
      GC.SuppressFinalize(this);
    }
  }
}
