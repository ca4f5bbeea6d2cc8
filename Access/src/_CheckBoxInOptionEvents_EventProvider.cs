/*
 * Turns .NET event subscriptions into COM connection-point advises for the check-box-in-option
 * events. The constructor only keeps the container object. The first add_ call runs Init, which
 * looks up the connection point for a fixed interface id and creates the sink list. Each add_
 * advises a fresh _CheckBoxInOptionEvents_SinkHelper, records its cookie, sets that event's
 * delegate on it and lists it. Each remove_ unadvises the first listed sink whose matching
 * delegate equals the handler and releases the connection point when the last sink goes; Dispose
 * unadvises all remaining sinks at once. Every member except the constructor locks on the
 * instance.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Access
{

  internal sealed class _CheckBoxInOptionEvents_EventProvider : _CheckBoxInOptionEvents_Event, IDisposable
  {
    /// <summary>
    /// Cast from the constructor argument and used only by Init to find the connection point; an
    /// object that is not a connection point container fails the cast at construction.
    /// </summary>
    private IConnectionPointContainer m_ConnectionPointContainer;
    /// <summary>
    /// Holds one entry per add_ call, in subscription order. It is null before the first add_ and
    /// again after the last sink is removed or after Dispose.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;
    /// <summary>
    /// Null means not connected. The add_ methods test it to decide whether Init must run, and
    /// remove_ and Dispose set it back to null after releasing it.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;

    /// <summary>
    /// Runs only from the add_ methods, under their lock and only while the connection point is
    /// null, which is also when the sink list is null, so replacing the list drops nothing.
    /// </summary>
    private void Init()
    {
      IConnectionPoint pCP = null;
      // The interface id is built from a fixed 16-byte array naming the event interface the
      // container is asked for.
      Guid riid = new Guid(new byte[] { 93, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });
      // The connection point comes back through pCP and becomes the single m_ConnectionPoint
      // shared by every later advise.
      this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
      this.m_ConnectionPoint = pCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    /// <summary>
    /// A new sink is made per subscription, so adding the same handler twice advises two sinks and
    /// yields two callbacks per event.
    /// </summary>
    public void add_GotFocus(_CheckBoxInOptionEvents_GotFocusEventHandler handler)
    {
      // Locking on the instance serialises adds, removes and Dispose so the list and the
      // connection point always change together.
      lock (this)
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _CheckBoxInOptionEvents_SinkHelper optionEventsSinkHelper = new _CheckBoxInOptionEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(optionEventsSinkHelper, out pdwCookie);
        // The cookie must be stored on the sink because remove_ and Dispose pass it to Unadvise.
        optionEventsSinkHelper.m_dwCookie = pdwCookie;
        optionEventsSinkHelper.m_GotFocusDelegate = handler;
        // The list keeps the sink reachable; remove_ scans it by position.
        this.m_aEventSinkHelpers.Add(optionEventsSinkHelper);
      }
    }

    /// <summary>
    /// Removes at most one subscription: the first sink, in add order, whose GotFocus delegate
    /// equals the handler. An unknown handler or a provider that was never connected leaves
    /// everything unchanged.
    /// </summary>
    public void remove_GotFocus(_CheckBoxInOptionEvents_GotFocusEventHandler handler)
    {
      lock (this)
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        // count is read before the removal and decides below whether this was the last sink.
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 >= count)
          return;
        do
        {
          _CheckBoxInOptionEvents_SinkHelper eventSinkHelper = (_CheckBoxInOptionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          // Delegate equality compares target and method, so a different delegate instance
          // wrapping the same method on the same object still matches. The null test skips sinks
          // whose GotFocus delegate was never set.
          if (eventSinkHelper.m_GotFocusDelegate != null && eventSinkHelper.m_GotFocusDelegate.Equals(handler))
          {
            // The sink leaves the list before Unadvise, and the loop breaks right after, so the
            // shifted indexes are never visited.
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
            // A count of 1 means the list held only this sink, so nothing stays advised: the
            // connection point's runtime wrapper is released and both fields are set to null, and
            // the next add_ runs Init again. For example, with two sinks the first removal (count
            // 2) keeps the connection and the second (count 1) releases it.
            if (count <= 1)
            {
              Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
            }
            break;
          }
          ++index;
        }
        while (index < count);
      }
    }

    /// <summary>
    /// Same steps as add_GotFocus, but only the LostFocus delegate is set on the new sink.
    /// </summary>
    public void add_LostFocus(_CheckBoxInOptionEvents_LostFocusEventHandler handler)
    {
      lock (this)
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _CheckBoxInOptionEvents_SinkHelper optionEventsSinkHelper = new _CheckBoxInOptionEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(optionEventsSinkHelper, out pdwCookie);
        optionEventsSinkHelper.m_dwCookie = pdwCookie;
        optionEventsSinkHelper.m_LostFocusDelegate = handler;
        this.m_aEventSinkHelpers.Add(optionEventsSinkHelper);
      }
    }

    /// <summary>
    /// Same scan as remove_GotFocus, matching on the LostFocus delegate.
    /// </summary>
    public void remove_LostFocus(_CheckBoxInOptionEvents_LostFocusEventHandler handler)
    {
      lock (this)
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 >= count)
          return;
        do
        {
          _CheckBoxInOptionEvents_SinkHelper eventSinkHelper = (_CheckBoxInOptionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_LostFocusDelegate != null && eventSinkHelper.m_LostFocusDelegate.Equals(handler))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
            if (count <= 1)
            {
              Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
            }
            break;
          }
          ++index;
        }
        while (index < count);
      }
    }

    /// <summary>
    /// MouseDown follows the same pattern of one new advised sink per call.
    /// </summary>
    public void add_MouseDown(_CheckBoxInOptionEvents_MouseDownEventHandler handler)
    {
      lock (this)
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _CheckBoxInOptionEvents_SinkHelper optionEventsSinkHelper = new _CheckBoxInOptionEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(optionEventsSinkHelper, out pdwCookie);
        optionEventsSinkHelper.m_dwCookie = pdwCookie;
        optionEventsSinkHelper.m_MouseDownDelegate = handler;
        this.m_aEventSinkHelpers.Add(optionEventsSinkHelper);
      }
    }

    /// <summary>
    /// Matches only sinks whose MouseDown delegate equals the handler; the other event kinds in the
    /// list are left alone.
    /// </summary>
    public void remove_MouseDown(_CheckBoxInOptionEvents_MouseDownEventHandler handler)
    {
      lock (this)
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 >= count)
          return;
        do
        {
          _CheckBoxInOptionEvents_SinkHelper eventSinkHelper = (_CheckBoxInOptionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_MouseDownDelegate != null && eventSinkHelper.m_MouseDownDelegate.Equals(handler))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
            if (count <= 1)
            {
              Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
            }
            break;
          }
          ++index;
        }
        while (index < count);
      }
    }

    /// <summary>
    /// MouseMove subscription, with the same lazy Init and a new sink per handler.
    /// </summary>
    public void add_MouseMove(_CheckBoxInOptionEvents_MouseMoveEventHandler handler)
    {
      lock (this)
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _CheckBoxInOptionEvents_SinkHelper optionEventsSinkHelper = new _CheckBoxInOptionEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(optionEventsSinkHelper, out pdwCookie);
        optionEventsSinkHelper.m_dwCookie = pdwCookie;
        optionEventsSinkHelper.m_MouseMoveDelegate = handler;
        this.m_aEventSinkHelpers.Add(optionEventsSinkHelper);
      }
    }

    /// <summary>
    /// Removing the last listed sink here also ends subscriptions for every other event kind, since
    /// they all share one connection point.
    /// </summary>
    public void remove_MouseMove(_CheckBoxInOptionEvents_MouseMoveEventHandler handler)
    {
      lock (this)
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 >= count)
          return;
        do
        {
          _CheckBoxInOptionEvents_SinkHelper eventSinkHelper = (_CheckBoxInOptionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_MouseMoveDelegate != null && eventSinkHelper.m_MouseMoveDelegate.Equals(handler))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
            if (count <= 1)
            {
              Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
            }
            break;
          }
          ++index;
        }
        while (index < count);
      }
    }

    /// <summary>
    /// MouseUp subscription, following the same steps.
    /// </summary>
    public void add_MouseUp(_CheckBoxInOptionEvents_MouseUpEventHandler handler)
    {
      lock (this)
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _CheckBoxInOptionEvents_SinkHelper optionEventsSinkHelper = new _CheckBoxInOptionEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(optionEventsSinkHelper, out pdwCookie);
        optionEventsSinkHelper.m_dwCookie = pdwCookie;
        optionEventsSinkHelper.m_MouseUpDelegate = handler;
        this.m_aEventSinkHelpers.Add(optionEventsSinkHelper);
      }
    }

    /// <summary>
    /// Same first-match removal, keyed on the MouseUp delegate.
    /// </summary>
    public void remove_MouseUp(_CheckBoxInOptionEvents_MouseUpEventHandler handler)
    {
      lock (this)
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 >= count)
          return;
        do
        {
          _CheckBoxInOptionEvents_SinkHelper eventSinkHelper = (_CheckBoxInOptionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_MouseUpDelegate != null && eventSinkHelper.m_MouseUpDelegate.Equals(handler))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
            if (count <= 1)
            {
              Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
            }
            break;
          }
          ++index;
        }
        while (index < count);
      }
    }

    /// <summary>
    /// KeyDown subscription, with its own sink and cookie.
    /// </summary>
    public void add_KeyDown(_CheckBoxInOptionEvents_KeyDownEventHandler handler)
    {
      lock (this)
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _CheckBoxInOptionEvents_SinkHelper optionEventsSinkHelper = new _CheckBoxInOptionEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(optionEventsSinkHelper, out pdwCookie);
        optionEventsSinkHelper.m_dwCookie = pdwCookie;
        optionEventsSinkHelper.m_KeyDownDelegate = handler;
        this.m_aEventSinkHelpers.Add(optionEventsSinkHelper);
      }
    }

    /// <summary>
    /// Same first-match removal, keyed on the KeyDown delegate.
    /// </summary>
    public void remove_KeyDown(_CheckBoxInOptionEvents_KeyDownEventHandler handler)
    {
      lock (this)
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 >= count)
          return;
        do
        {
          _CheckBoxInOptionEvents_SinkHelper eventSinkHelper = (_CheckBoxInOptionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_KeyDownDelegate != null && eventSinkHelper.m_KeyDownDelegate.Equals(handler))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
            if (count <= 1)
            {
              Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
            }
            break;
          }
          ++index;
        }
        while (index < count);
      }
    }

    /// <summary>
    /// KeyPress subscription, following the same steps.
    /// </summary>
    public void add_KeyPress(_CheckBoxInOptionEvents_KeyPressEventHandler handler)
    {
      lock (this)
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _CheckBoxInOptionEvents_SinkHelper optionEventsSinkHelper = new _CheckBoxInOptionEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(optionEventsSinkHelper, out pdwCookie);
        optionEventsSinkHelper.m_dwCookie = pdwCookie;
        optionEventsSinkHelper.m_KeyPressDelegate = handler;
        this.m_aEventSinkHelpers.Add(optionEventsSinkHelper);
      }
    }

    /// <summary>
    /// Same first-match removal, keyed on the KeyPress delegate.
    /// </summary>
    public void remove_KeyPress(_CheckBoxInOptionEvents_KeyPressEventHandler handler)
    {
      lock (this)
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 >= count)
          return;
        do
        {
          _CheckBoxInOptionEvents_SinkHelper eventSinkHelper = (_CheckBoxInOptionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_KeyPressDelegate != null && eventSinkHelper.m_KeyPressDelegate.Equals(handler))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
            if (count <= 1)
            {
              Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
            }
            break;
          }
          ++index;
        }
        while (index < count);
      }
    }

    /// <summary>
    /// KeyUp subscription, following the same steps.
    /// </summary>
    public void add_KeyUp(_CheckBoxInOptionEvents_KeyUpEventHandler handler)
    {
      lock (this)
      {
        if (this.m_ConnectionPoint == null)
          this.Init();
        _CheckBoxInOptionEvents_SinkHelper optionEventsSinkHelper = new _CheckBoxInOptionEvents_SinkHelper();
        int pdwCookie = 0;
        this.m_ConnectionPoint.Advise(optionEventsSinkHelper, out pdwCookie);
        optionEventsSinkHelper.m_dwCookie = pdwCookie;
        optionEventsSinkHelper.m_KeyUpDelegate = handler;
        this.m_aEventSinkHelpers.Add(optionEventsSinkHelper);
      }
    }

    /// <summary>
    /// Same first-match removal, keyed on the KeyUp delegate.
    /// </summary>
    public void remove_KeyUp(_CheckBoxInOptionEvents_KeyUpEventHandler handler)
    {
      lock (this)
      {
        if (this.m_aEventSinkHelpers == null)
          return;
        int count = this.m_aEventSinkHelpers.Count;
        int index = 0;
        if (0 >= count)
          return;
        do
        {
          _CheckBoxInOptionEvents_SinkHelper eventSinkHelper = (_CheckBoxInOptionEvents_SinkHelper) this.m_aEventSinkHelpers[index];
          if (eventSinkHelper.m_KeyUpDelegate != null && eventSinkHelper.m_KeyUpDelegate.Equals(handler))
          {
            this.m_aEventSinkHelpers.RemoveAt(index);
            this.m_ConnectionPoint.Unadvise(eventSinkHelper.m_dwCookie);
            if (count <= 1)
            {
              Marshal.ReleaseComObject(this.m_ConnectionPoint);
              this.m_ConnectionPoint = null;
              this.m_aEventSinkHelpers = null;
            }
            break;
          }
          ++index;
        }
        while (index < count);
      }
    }

    /// <summary>
    /// Nothing is looked up or advised here; that waits for the first add_ call.
    /// </summary>
    public _CheckBoxInOptionEvents_EventProvider(object pContainer)
    {
      this.m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
    }

    public void Dispose()
    {
      lock (this)
      {
        // A null connection point means never connected or already torn down, so a repeated
        // Dispose does nothing inside the lock.
        if (this.m_ConnectionPoint != null)
        {
          // Each remaining sink is unadvised with its own cookie while the shared connection point
          // is still held; only then is the connection point released.
          foreach (_CheckBoxInOptionEvents_SinkHelper helper in this.m_aEventSinkHelpers)
          {
            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
          }
          Marshal.ReleaseComObject(this.m_ConnectionPoint);
          this.m_ConnectionPoint = null;
          this.m_aEventSinkHelpers = null;
        }
      }
      // Finalization is suppressed whether or not anything was connected.
      GC.SuppressFinalize(this);
    }
  }
}
