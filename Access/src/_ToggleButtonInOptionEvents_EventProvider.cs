/*
 * Lets managed code subscribe handlers to _ToggleButtonInOptionEvents notifications raised by a
 * COM object. The constructor keeps the object's IConnectionPointContainer, and the first add_
 * call runs Init, which looks up the connection point and creates the list of sinks. Each add_
 * call builds a new _ToggleButtonInOptionEvents_SinkHelper, advises it on the connection point,
 * stores the returned cookie and the handler in it, and appends it to the list. The matching
 * remove_ call finds that sink and unadvises it, and if it was the last sink it also releases the
 * connection point. The add_ methods, the remove_ methods and Dispose all lock the provider
 * instance itself, so their steps never interleave.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Access
{
    internal sealed partial class _ToggleButtonInOptionEvents_EventProvider : System.IDisposable, Access._ToggleButtonInOptionEvents_Event
    {
        /// <summary>
        /// Set by the constructor and never cleared, so after the connection point is released,
        /// Init can look it up again from here.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink per successful add_ call, in subscription order. It is null until Init
        /// runs and is set back to null whenever the connection point is released.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Also serves as the setup flag: null means Init has not run or everything was released,
        /// and every add_ call checks it before using the list.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Only the add_ methods call Init, and they hold the lock when they do. It asks the
        /// container for the connection point whose interface ID is built from the byte array
        /// below, then creates an empty sink list.
        /// </summary>
        void Init()
        {
            IConnectionPoint ConnectionPoint = null;
            byte[] GuidBytes = new byte[] { 95, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 };
            Guid TmpGuid = new Guid(GuidBytes);
            // If FindConnectionPoint throws, the field assignment below is skipped and
            // m_ConnectionPoint stays null, so the next add_ call runs Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref TmpGuid, out ConnectionPoint);
            m_ConnectionPoint = ConnectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Every call creates its own sink and connection, even for a handler that was already
        /// added. Adding the same delegate twice therefore gives two sinks and two cookies, and it
        /// takes two remove_GotFocus calls to undo.
        /// </summary>
        public void add_GotFocus(_ToggleButtonInOptionEvents_GotFocusEventHandler handler)
        {
            _ToggleButtonInOptionEvents_SinkHelper EventSink;
            int iCookie;
            // Monitor.Enter on this takes the same lock that Dispose takes with lock (this), and
            // the finally block releases it even when Advise throws.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Only the first add_ call, or the first one after everything was released,
                // performs the connection point lookup.
                if (m_ConnectionPoint == null) Init();
                EventSink = new _ToggleButtonInOptionEvents_SinkHelper();
                // Advise hands the sink to the COM object and returns a cookie that identifies
                // this connection. Unadvise later needs exactly that cookie.
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                // The handler and cookie are stored, and the sink is listed, only after Advise
                // succeeds, so a throwing Advise leaves the list unchanged.
                EventSink.m_GotFocusDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes the first sink, in subscription order, whose GotFocus delegate equals handler
        /// according to Delegate.Equals, which compares target and method. A handler that was never
        /// added matches nothing, and the call then does nothing; so does any call made while the
        /// list is null.
        /// </summary>
        public void remove_GotFocus(_ToggleButtonInOptionEvents_GotFocusEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    // iCount is read before the loop. It never goes stale, because the loop breaks
                    // right after the single RemoveAt.
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _ToggleButtonInOptionEvents_SinkHelper EventSink;
                        EventSink = (_ToggleButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        // The null test keeps Equals from being called on an empty field, so only
                        // a sink whose GotFocus delegate is set can match.
                        if (EventSink.m_GotFocusDelegate != null && EventSink.m_GotFocusDelegate.Equals(handler))
                        {
                            // Example: with sinks [A, B, C] and handler matching B at i = 1, the
                            // list becomes [A, C] and B's cookie is unadvised. Because iCount was
                            // 3, the connection point stays.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            // iCount is the count before removal, so a value of 1 means the list
                            // is now empty. The connection point is then released and both fields
                            // are nulled, so the next add_ call runs Init again.
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same steps as add_GotFocus, except that the handler goes into the sink's LostFocus
        /// field, which is the field remove_LostFocus later compares.
        /// </summary>
        public void add_LostFocus(_ToggleButtonInOptionEvents_LostFocusEventHandler handler)
        {
            _ToggleButtonInOptionEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _ToggleButtonInOptionEvents_SinkHelper();
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                EventSink.m_LostFocusDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Mirrors remove_GotFocus, comparing the LostFocus field instead. The last-sink check
        /// counts sinks of every event kind, not only LostFocus ones.
        /// </summary>
        public void remove_LostFocus(_ToggleButtonInOptionEvents_LostFocusEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _ToggleButtonInOptionEvents_SinkHelper EventSink;
                        EventSink = (_ToggleButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSink.m_LostFocusDelegate != null && EventSink.m_LostFocusDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            // Example: one GotFocus sink and one LostFocus sink give iCount = 2,
                            // so removing the LostFocus sink keeps the connection point for the
                            // GotFocus sink.
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the handler in the new sink's MouseDown field after Advise. The connection point
        /// and the list are shared with every other event kind.
        /// </summary>
        public void add_MouseDown(_ToggleButtonInOptionEvents_MouseDownEventHandler handler)
        {
            _ToggleButtonInOptionEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _ToggleButtonInOptionEvents_SinkHelper();
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                EventSink.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Compares only the MouseDown field. Removing a handler here leaves handlers for other
        /// events in place, along with any duplicate MouseDown sinks after the first.
        /// </summary>
        public void remove_MouseDown(_ToggleButtonInOptionEvents_MouseDownEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _ToggleButtonInOptionEvents_SinkHelper EventSink;
                        EventSink = (_ToggleButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSink.m_MouseDownDelegate != null && EventSink.m_MouseDownDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same pattern as the other add_ methods, with the handler kept in the sink's MouseMove
        /// field.
        /// </summary>
        public void add_MouseMove(_ToggleButtonInOptionEvents_MouseMoveEventHandler handler)
        {
            _ToggleButtonInOptionEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _ToggleButtonInOptionEvents_SinkHelper();
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                EventSink.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Removes at most one MouseMove sink per call. Since every remove loop breaks on its first
        /// match, a handler added three times needs three calls.
        /// </summary>
        public void remove_MouseMove(_ToggleButtonInOptionEvents_MouseMoveEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _ToggleButtonInOptionEvents_SinkHelper EventSink;
                        EventSink = (_ToggleButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSink.m_MouseMoveDelegate != null && EventSink.m_MouseMoveDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Each subscription gets its own Advise call and cookie; no sink is reused between
        /// handlers.
        /// </summary>
        public void add_MouseUp(_ToggleButtonInOptionEvents_MouseUpEventHandler handler)
        {
            _ToggleButtonInOptionEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _ToggleButtonInOptionEvents_SinkHelper();
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                EventSink.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same search and release rules as remove_GotFocus, comparing the MouseUp field.
        /// </summary>
        public void remove_MouseUp(_ToggleButtonInOptionEvents_MouseUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _ToggleButtonInOptionEvents_SinkHelper EventSink;
                        EventSink = (_ToggleButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSink.m_MouseUpDelegate != null && EventSink.m_MouseUpDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The handler goes into the KeyDown field of a fresh sink. The lock keeps a concurrent
        /// remove_ call or Dispose from working on the list while it changes.
        /// </summary>
        public void add_KeyDown(_ToggleButtonInOptionEvents_KeyDownEventHandler handler)
        {
            _ToggleButtonInOptionEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _ToggleButtonInOptionEvents_SinkHelper();
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                EventSink.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Compares the KeyDown field. When no sink matches, the loop ends without touching the
        /// list or the connection point.
        /// </summary>
        public void remove_KeyDown(_ToggleButtonInOptionEvents_KeyDownEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _ToggleButtonInOptionEvents_SinkHelper EventSink;
                        EventSink = (_ToggleButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSink.m_KeyDownDelegate != null && EventSink.m_KeyDownDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// KeyPress subscriptions follow the same order as the others: Init if needed, then Advise,
        /// store, and append.
        /// </summary>
        public void add_KeyPress(_ToggleButtonInOptionEvents_KeyPressEventHandler handler)
        {
            _ToggleButtonInOptionEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _ToggleButtonInOptionEvents_SinkHelper();
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                EventSink.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Unsubscribes by the KeyPress field, and releases the connection point only when this was
        /// the last sink of any kind.
        /// </summary>
        public void remove_KeyPress(_ToggleButtonInOptionEvents_KeyPressEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _ToggleButtonInOptionEvents_SinkHelper EventSink;
                        EventSink = (_ToggleButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSink.m_KeyPressDelegate != null && EventSink.m_KeyPressDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The handler is kept in the KeyUp field.
        /// </summary>
        public void add_KeyUp(_ToggleButtonInOptionEvents_KeyUpEventHandler handler)
        {
            _ToggleButtonInOptionEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _ToggleButtonInOptionEvents_SinkHelper();
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                EventSink.m_KeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Like every remove_ method, this does nothing while the list is null, which is the state
        /// before the first add_ call and after Dispose.
        /// </summary>
        public void remove_KeyUp(_ToggleButtonInOptionEvents_KeyUpEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _ToggleButtonInOptionEvents_SinkHelper EventSink;
                        EventSink = (_ToggleButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSink.m_KeyUpDelegate != null && EventSink.m_KeyUpDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Only casts and stores the container; no connection call is made until the first add_
        /// call. An object that does not implement IConnectionPointContainer makes the cast throw
        /// InvalidCastException here. A null argument is stored as is and fails later, when Init
        /// calls FindConnectionPoint.
        /// </summary>
        public _ToggleButtonInOptionEvents_EventProvider(object RCWIConnectionPointContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWIConnectionPointContainer;
        }

        /// <summary>
        /// Unadvises every remaining sink by its cookie, releases the connection point and drops
        /// the list, all under the same lock as the add_ and remove_ methods. When nothing is
        /// connected it only suppresses finalization, so a second call finds nothing to do. The
        /// container is kept, so a later add_ call reconnects through Init.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    // Sinks of every event kind are in this one list, so a single pass disconnects
                    // them all.
                    foreach (_ToggleButtonInOptionEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and only tells the runtime not to call a finalizer for this
            // instance.
            System.GC.SuppressFinalize(this);
        }
    }
}
