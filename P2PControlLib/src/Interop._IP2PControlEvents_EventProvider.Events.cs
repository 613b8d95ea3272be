/*
 * Connects the .NET events of _IP2PControlEvents_Event to the COM component's connection point and
 * tears that link down when the provider is finalized.
 */
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Threading;

namespace P2PControlLib {
  internal sealed partial class _IP2PControlEvents_EventProvider {
    /// <summary>
    /// Explicit interface events forward subscribing and unsubscribing to the add_ and remove_
    /// methods for each event.
    /// </summary>
    event _IP2PControlEvents_P2PErrorEventHandler _IP2PControlEvents_Event.P2PError {
      add { this.add_P2PError(value); }
      remove { this.remove_P2PError(value); }
    }

    event _IP2PControlEvents_MemberChangeEventHandler _IP2PControlEvents_Event.MemberChange {
      add { this.add_MemberChange(value); }
      remove { this.remove_MemberChange(value); }
    }

    ~_IP2PControlEvents_EventProvider() {
      this.Cleanup();
    }

    /// <summary>
    /// Detaches every sink still advised and releases the connection point.
    /// </summary>
    private void Cleanup() {
      Monitor.Enter(this);
      try
      {
        // A null connection point means nothing is advised or Cleanup already ran; the finally
        // block still releases the lock.
        if (this.m_ConnectionPoint == null)
          return;
        foreach (_IP2PControlEvents_SinkHelper eventSinkHelper in this.m_aEventSinkHelpers)
          this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
        Marshal.ReleaseComObject(this.m_ConnectionPoint);
        // Clearing both fields makes a later Cleanup return at once.
        this.m_ConnectionPoint = null;
        this.m_aEventSinkHelpers = null;
      }
      finally
      {
        Monitor.Exit(this);
      }
    }
  }
}
