/*
 * Bridges COM connection-point events from a palette button event source to .NET delegates. The
 * constructor keeps the source as an IConnectionPointContainer. The first add_ accessor calls
 * Init, which fetches one connection point and creates the helper list. Each add_ call creates a
 * new sink helper, advises it on that connection point, stores the returned cookie and one
 * delegate on it, and appends it to the list. Each remove_ call unadvises the first helper whose
 * matching delegate field equals the argument, and releases the connection point once the list is
 * empty. Every accessor and Dispose lock on the instance, and Dispose unadvises every remaining
 * helper.
 */
namespace Access
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;

    ////////////////////////////////////////////////////////////////////////
    // Event support helper classes
    ////////////////////////////////////////////////////////////////////////
    internal sealed partial class _PaletteButtonEvents_EventProvider : _PaletteButtonEvents_Event, IDisposable
    {
        /// <summary>
        /// Kept for the provider's whole lifetime, so Init can look the connection point up again
        /// after the last handler is removed or after Dispose. Nothing here releases it.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add_ call, in subscription order. It is null before
        /// the first add and again after the last removal or Dispose. It is non-null whenever
        /// m_ConnectionPoint is, because Init sets both and every path that clears one clears the
        /// other.
        /// </summary>
        ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. Each add_ accessor tests this field to decide whether Init
        /// must run first.
        /// </summary>
        System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Connects lazily. It asks the container for the connection point matching the interface
        /// ID built below, then starts an empty helper list. It is called only from add_ accessors,
        /// under the lock, while m_ConnectionPoint is null. At that point the list is also null, so
        /// no list holding advised helpers is ever replaced.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // Guid(byte[]) requires exactly 16 bytes. They form the interface ID handed to
            // FindConnectionPoint.
            Guid tempGuid = new Guid(new byte[] { 0xd0, 0xcc, 0x43, 0xa8, 0x2c, 0x6e, 0xcf, 0x11, 0xa2, 0x19, 0x00, 0xa0, 0xc9, 0x05, 0x42, 0xff });
            // The ID goes in by ref. The matching connection point comes back through the out
            // parameter and is then copied into the field.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // The list is created after the connection point is stored, so the add_ accessor that
            // called Init can advise and append straight away.
            m_aEventSinkHelpers = new ArrayList();
        }
        /// <summary>
        /// Subscribes one Click handler. Every call creates its own helper and its own advise, even
        /// when the same delegate is passed twice. Adding a delegate twice therefore needs two
        /// remove_Click calls to detach both.
        /// </summary>
        public void add_Click(_PaletteButtonEvents_ClickEventHandler NewDelegate)
        {
            // Locking on the instance keeps a concurrent add, remove or Dispose from seeing the
            // connection point and helper list half-updated.
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                // This is true before the first subscription to any event, and again after the
                // last handler was removed or Dispose ran.
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                // Advise registers the helper with the COM source and returns a cookie for that
                // registration. If Advise throws, the helper never gets its delegate and is never
                // appended, so the list still matches the advised registrations.
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                // The cookie is the only handle that removal and Dispose later use to unadvise
                // this helper.
                EventSinkHelper.m_dwCookie = tempCookie;
                // Only this helper's Click field is set; its other delegate fields stay null. That
                // lets every other remove_ accessor skip it through its own null check.
                EventSinkHelper.m_ClickDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Detaches the first helper whose Click delegate equals the argument. It does nothing if
        /// the list is null or no helper matches. A null argument never matches, because the stored
        /// delegate must be non-null and Delegate.Equals(null) is false.
        /// </summary>
        public void remove_Click(_PaletteButtonEvents_ClickEventHandler RemovingDelegate)
        {
            lock(this)
            {
                // The list is null when no handler is subscribed. This check keeps the loop and
                // Unadvise from running with no connection.
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    // Count is read before any removal, so Count == 1 below means the matched
                    // helper was the only one left. Example: with a Click and a KeyDown helper,
                    // removing Click sees Count 2 and keeps the connection. Removing KeyDown
                    // afterwards sees Count 1 and releases it.
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        // Delegate equality compares target and method, so a new delegate built
                        // from the same instance method matches the stored one.
                        if ((EventSinkHelper.m_ClickDelegate != null) && (EventSinkHelper.m_ClickDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            // The helper leaves the list before Unadvise. The break right after
                            // ends the loop, so the shifted indices and the now-stale Count are
                            // not used again.
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // The last subscription of any event is gone. The connection point
                            // wrapper is released and both fields are cleared, so the next add_
                            // accessor runs Init again.
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed per call.
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Follows the same steps as add_Click, but the handler goes into the helper's BeforeUpdate
        /// field.
        /// </summary>
        public void add_BeforeUpdate(_PaletteButtonEvents_BeforeUpdateEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_BeforeUpdateDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Matches only on the BeforeUpdate field. A helper created by another add_ accessor has a
        /// null BeforeUpdate field and is never removed here, even if it holds an equal delegate.
        /// </summary>
        public void remove_BeforeUpdate(_PaletteButtonEvents_BeforeUpdateEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_BeforeUpdateDelegate != null) && (EventSinkHelper.m_BeforeUpdateDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            // Count covers helpers of every event, not only BeforeUpdate ones. The
                            // connection therefore closes only when this was the very last helper
                            // of any kind.
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The connection is shared. Whichever event's add_ runs first triggers Init, and every
        /// later helper, for any event, is advised on that same connection point.
        /// </summary>
        public void add_AfterUpdate(_PaletteButtonEvents_AfterUpdateEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_AfterUpdateDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// The search runs in subscription order, so among several equal AfterUpdate delegates the
        /// earliest one added is detached first.
        /// </summary>
        public void remove_AfterUpdate(_PaletteButtonEvents_AfterUpdateEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_AfterUpdateDelegate != null) && (EventSinkHelper.m_AfterUpdateDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            // Unadvise uses the cookie saved on this helper when it was advised.
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Appends to the end of the list. The list length thus equals successful add_ calls across
        /// all events minus successful removals.
        /// </summary>
        public void add_Enter(_PaletteButtonEvents_EnterEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_EnterDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Removing an Enter handler can end the whole connection if it was the last remaining
        /// helper of any event.
        /// </summary>
        public void remove_Enter(_PaletteButtonEvents_EnterEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_EnterDelegate != null) && (EventSinkHelper.m_EnterDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// A null delegate is still advised and kept as a helper. No remove_ accessor can match it,
        /// since each requires a non-null stored delegate, so only Dispose unadvises it.
        /// </summary>
        public void add_Exit(_PaletteButtonEvents_ExitEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_ExitDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Helpers created for other events have a null Exit field. The null check skips them
        /// before Equals is reached.
        /// </summary>
        public void remove_Exit(_PaletteButtonEvents_ExitEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_ExitDelegate != null) && (EventSinkHelper.m_ExitDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Handlers are kept as separate helpers rather than combined into one multicast delegate.
        /// Each subscription therefore has its own cookie and can be unadvised on its own.
        /// </summary>
        public void add_GotFocus(_PaletteButtonEvents_GotFocusEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_GotFocusDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// If the argument is itself a multicast delegate, it matches only a stored delegate whose
        /// invocation list is equal.
        /// </summary>
        public void remove_GotFocus(_PaletteButtonEvents_GotFocusEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_GotFocusDelegate != null) && (EventSinkHelper.m_GotFocusDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each call advises once more on the shared connection point and adds one entry to the
        /// shared list.
        /// </summary>
        public void add_LostFocus(_PaletteButtonEvents_LostFocusEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_LostFocusDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Example: a match at index 0 of a two-entry list makes RemoveAt shift the other helper to
        /// index 0. The break keeps the loop from reading index 1, which no longer exists.
        /// </summary>
        public void remove_LostFocus(_PaletteButtonEvents_LostFocusEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_LostFocusDelegate != null) && (EventSinkHelper.m_LostFocusDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// If the connection point was released by the last removal or by Dispose, this call
        /// reconnects through Init.
        /// </summary>
        public void add_DblClick(_PaletteButtonEvents_DblClickEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_DblClickDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Called after Dispose, this finds a null list and returns without touching the released
        /// connection point.
        /// </summary>
        public void remove_DblClick(_PaletteButtonEvents_DblClickEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_DblClickDelegate != null) && (EventSinkHelper.m_DblClickDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reconnecting works because the container reference from the constructor is never
        /// cleared.
        /// </summary>
        public void add_MouseDown(_PaletteButtonEvents_MouseDownEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_MouseDownDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// A delegate that was never added, or was already removed, leaves the list and the
        /// connection unchanged.
        /// </summary>
        public void remove_MouseDown(_PaletteButtonEvents_MouseDownEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_MouseDownDelegate != null) && (EventSinkHelper.m_MouseDownDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Same advise-then-store sequence, using the helper's MouseMove field.
        /// </summary>
        public void add_MouseMove(_PaletteButtonEvents_MouseMoveEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_MouseMoveDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// If several helpers hold equal MouseMove delegates, each call detaches only the earliest
        /// one.
        /// </summary>
        public void remove_MouseMove(_PaletteButtonEvents_MouseMoveEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_MouseMoveDelegate != null) && (EventSinkHelper.m_MouseMoveDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The lock covers Init as well, so two threads adding at once cannot both find the
        /// connection point null and call Init twice.
        /// </summary>
        public void add_MouseUp(_PaletteButtonEvents_MouseUpEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_MouseUpDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Unadvise runs while the lock is held, so no add_ on another thread can re-run Init in
        /// between.
        /// </summary>
        public void remove_MouseUp(_PaletteButtonEvents_MouseUpEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_MouseUpDelegate != null) && (EventSinkHelper.m_MouseUpDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The helper is appended only after its cookie and delegate are set, so every listed
        /// helper can be unadvised.
        /// </summary>
        public void add_KeyDown(_PaletteButtonEvents_KeyDownEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_KeyDownDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Equals is called on the stored delegate rather than on the argument, which is why the
        /// argument may be null without throwing.
        /// </summary>
        public void remove_KeyDown(_PaletteButtonEvents_KeyDownEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_KeyDownDelegate != null) && (EventSinkHelper.m_KeyDownDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stores the handler in the helper's KeyPress field; the helper's other delegate fields
        /// stay null.
        /// </summary>
        public void add_KeyPress(_PaletteButtonEvents_KeyPressEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_KeyPressDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// After the release below, m_aEventSinkHelpers is null, so further remove_ calls exit at
        /// the null check.
        /// </summary>
        public void remove_KeyPress(_PaletteButtonEvents_KeyPressEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_KeyPressDelegate != null) && (EventSinkHelper.m_KeyPressDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Like the other add_ accessors, this never checks for an existing equal KeyUp delegate
        /// before advising again.
        /// </summary>
        public void add_KeyUp(_PaletteButtonEvents_KeyUpEventHandler NewDelegate)
        {
            lock(this)
            {
                _PaletteButtonEvents_SinkHelper EventSinkHelper;
                if (m_ConnectionPoint == null)
                    Init();
                EventSinkHelper = new _PaletteButtonEvents_SinkHelper();
                int tempCookie;
                m_ConnectionPoint.Advise(EventSinkHelper, out tempCookie);
                EventSinkHelper.m_dwCookie = tempCookie;
                EventSinkHelper.m_KeyUpDelegate = NewDelegate;
                m_aEventSinkHelpers.Add(EventSinkHelper);
            }
        }
        /// <summary>
        /// Removal goes by delegate equality, not by cookie. The caller must pass a delegate equal
        /// to the one added.
        /// </summary>
        public void remove_KeyUp(_PaletteButtonEvents_KeyUpEventHandler RemovingDelegate)
        {
            lock(this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int Count;
                    int Index;
                    _PaletteButtonEvents_SinkHelper EventSinkHelper;
                    Count = m_aEventSinkHelpers.Count;
                    for (Index = 0; Index < Count; Index ++)
                    {
                        EventSinkHelper = (_PaletteButtonEvents_SinkHelper) m_aEventSinkHelpers[Index];
                        if ((EventSinkHelper.m_KeyUpDelegate != null) && (EventSinkHelper.m_KeyUpDelegate.Equals((System.Delegate) RemovingDelegate)))
                        {
                            m_aEventSinkHelpers.RemoveAt(Index);
                            m_ConnectionPoint.Unadvise(EventSinkHelper.m_dwCookie);
                            if (Count == 1)
                            {
                                System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Stores the event source cast to IConnectionPointContainer. The cast throws
        /// InvalidCastException if the object does not implement that interface. No connection is
        /// made here; Init waits for the first add_ call.
        /// </summary>
        public _PaletteButtonEvents_EventProvider(object RCWofEventsSource)
        {
            m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) RCWofEventsSource;
        }
        /// <summary>
        /// Unadvises every remaining helper by its cookie, releases the connection point, and
        /// clears both fields. With no subscriptions it only suppresses finalization, and a second
        /// call finds the connection point null and does the same. The container is kept, so a
        /// later add_ call connects again.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    // Nothing inside this loop modifies the list, so enumerating it directly is
                    // valid.
                    foreach (_PaletteButtonEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Released only after every cookie has been unadvised, because each Unadvise
                    // is called through this same connection point.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock on every call, whether or not a connection existed.
            System.GC.SuppressFinalize (this);
        }
    }
}
