/*
 * Connects managed handlers for Click, DblClick, MouseDown, MouseMove and MouseUp to a COM
 * object's connection point. Each add call creates its own sink helper, registers it with Advise,
 * and keeps it in a shared list together with its cookie. A remove call finds the first sink
 * holding an equal delegate, unregisters it, and releases the connection point once the last sink
 * is gone. The connection point is looked up lazily on the first add after construction or after
 * such a release. All add, remove and Dispose calls lock on this same instance, so changes to the
 * list and connection point are serialized.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Access
{
    internal sealed partial class _PageEvents_EventProvider : System.IDisposable, Access._PageEvents_Event
    {
        /// <summary>
        /// Comes from the object passed to the constructor and is only read in Init to look up the
        /// connection point.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add, in the order they were added. It is null
        /// before the first Init and again after the last sink is removed or Dispose runs.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sinks are currently advised, and both add and Dispose branch on that.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only from the add methods, under the lock, when m_ConnectionPoint is null.
        /// </summary>
        void Init()
        {
            IConnectionPoint ConnectionPoint = null;
            // The 16 bytes form the interface ID of the event interface to look up. Guid's
            // byte-array constructor reads them in its own field order.
            byte[] GuidBytes = new byte[] { 117, 233, 6, 59, 124, 228, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 };
            Guid TmpGuid = new Guid(GuidBytes);
            m_ConnectionPointContainer.FindConnectionPoint(ref TmpGuid, out ConnectionPoint);
            m_ConnectionPoint = ConnectionPoint;
            // Starts a fresh list each time, because a release in remove or Dispose leaves the old
            // list null.
            m_aEventSinkHelpers = new ArrayList();
        }

        public void add_Click(_PageEvents_ClickEventHandler handler)
        {
            _PageEvents_SinkHelper EventSink;
            int iCookie;
            // Uses the same monitor as the other add and remove methods and the lock in Dispose.
            System.Threading.Monitor.Enter(this);
            try
            {
                // Covers the first add and the first add after the connection point was released.
                if (m_ConnectionPoint == null) Init();
                EventSink = new _PageEvents_SinkHelper();
                // Registers a brand-new sink even if the same handler was added before, so adding
                // one handler twice gives two sinks and two cookies.
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                // The cookie is kept on the sink so that remove or Dispose can pass it to Unadvise
                // later.
                EventSink.m_dwCookie = iCookie;
                EventSink.m_ClickDelegate = handler;
                // If Advise throws, this line is never reached and the finally block still
                // releases the lock.
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Does nothing when the list is null or when no sink's Click delegate equals the handler.
        /// Delegate Equals compares target and method, so an equivalent new delegate also matches.
        /// </summary>
        public void remove_Click(_PageEvents_ClickEventHandler handler)
        {
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_aEventSinkHelpers != null)
                {
                    int iCount, i;
                    // Holds the count from before any removal, which the release check below
                    // relies on.
                    iCount = m_aEventSinkHelpers.Count;
                    for (i = 0; i < iCount; i++)
                    {
                        _PageEvents_SinkHelper EventSink;
                        EventSink = (_PageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        // Sinks created for other events have a null Click delegate and are
                        // skipped.
                        if (EventSink.m_ClickDelegate != null && EventSink.m_ClickDelegate.Equals(handler))
                        {
                            // Only the first match is removed, so a handler added twice needs two
                            // remove calls.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(EventSink.m_dwCookie);
                            // The check uses the count from before removal. With 2 sinks, iCount
                            // is 2 and the connection point stays. On the next removal iCount is
                            // 1, so it is released and the next add will run Init again.
                            if (iCount <= 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Leaving the loop here stops indexing into a list that has just
                            // shrunk or been set to null.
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
        /// Works like add_Click but fills only the DblClick delegate of its new sink.
        /// </summary>
        public void add_DblClick(_PageEvents_DblClickEventHandler handler)
        {
            _PageEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _PageEvents_SinkHelper();
                m_ConnectionPoint.Advise(EventSink, out iCookie);
                EventSink.m_dwCookie = iCookie;
                EventSink.m_DblClickDelegate = handler;
                m_aEventSinkHelpers.Add(EventSink);
            }
            finally
            {
                System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Works like remove_Click but matches on each sink's DblClick delegate.
        /// </summary>
        public void remove_DblClick(_PageEvents_DblClickEventHandler handler)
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
                        _PageEvents_SinkHelper EventSink;
                        EventSink = (_PageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
                        if (EventSink.m_DblClickDelegate != null && EventSink.m_DblClickDelegate.Equals(handler))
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
        /// Works like add_Click but fills only the MouseDown delegate of its new sink.
        /// </summary>
        public void add_MouseDown(_PageEvents_MouseDownEventHandler handler)
        {
            _PageEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _PageEvents_SinkHelper();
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
        /// Works like remove_Click but matches on each sink's MouseDown delegate.
        /// </summary>
        public void remove_MouseDown(_PageEvents_MouseDownEventHandler handler)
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
                        _PageEvents_SinkHelper EventSink;
                        EventSink = (_PageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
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
        /// Works like add_Click but fills only the MouseMove delegate of its new sink.
        /// </summary>
        public void add_MouseMove(_PageEvents_MouseMoveEventHandler handler)
        {
            _PageEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _PageEvents_SinkHelper();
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
        /// Works like remove_Click but matches on each sink's MouseMove delegate.
        /// </summary>
        public void remove_MouseMove(_PageEvents_MouseMoveEventHandler handler)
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
                        _PageEvents_SinkHelper EventSink;
                        EventSink = (_PageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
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
        /// Works like add_Click but fills only the MouseUp delegate of its new sink.
        /// </summary>
        public void add_MouseUp(_PageEvents_MouseUpEventHandler handler)
        {
            _PageEvents_SinkHelper EventSink;
            int iCookie;
            System.Threading.Monitor.Enter(this);
            try
            {
                if (m_ConnectionPoint == null) Init();
                EventSink = new _PageEvents_SinkHelper();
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
        /// Works like remove_Click but matches on each sink's MouseUp delegate.
        /// </summary>
        public void remove_MouseUp(_PageEvents_MouseUpEventHandler handler)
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
                        _PageEvents_SinkHelper EventSink;
                        EventSink = (_PageEvents_SinkHelper)(m_aEventSinkHelpers[i]);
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
        /// The cast throws InvalidCastException at construction when the object does not implement
        /// IConnectionPointContainer. No connection point is looked up until the first add.
        /// </summary>
        public _PageEvents_EventProvider(object RCWIConnectionPointContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)RCWIConnectionPointContainer;
        }

        /// <summary>
        /// Takes the same lock as add and remove, so it cannot interleave with them. When nothing
        /// is advised, it only suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    // Unadvises every remaining sink whatever event it carries, using the cookies
                    // saved at add time.
                    foreach (_PageEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    // After this a later add would run Init and advise again.
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and on every call, including repeated Dispose calls.
            System.GC.SuppressFinalize(this);
        }
    }
}
