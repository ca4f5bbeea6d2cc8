/*
 * Connects .NET event subscriptions for text-box events to a COM connection point. Each add_ call
 * creates a sink helper, registers it with Advise, stores the returned cookie and the caller's
 * delegate in it, and appends it to one list shared by all event kinds. The connection point is
 * looked up from the container given to the constructor, the first time any handler is added. Each
 * remove_ call unadvises the first helper holding an equal delegate for its event, and releases
 * the connection point when that helper was the last of any kind. Dispose unadvises all remaining
 * helpers, and every method touching the shared fields locks on the instance.
 */
namespace Access
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _TextBoxEvents_EventProvider :
    Access._TextBoxEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor and kept for the object's lifetime. Init queries it whenever
        /// the connection point has to be acquired again, so reconnecting after the last removal or
        /// after Dispose goes through this same container.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add_ call, with helpers for all event kinds mixed
        /// in insertion order. It is null before the first add and again after the last removal or
        /// Dispose. It becomes null and non-null together with m_ConnectionPoint, which is what
        /// lets Dispose walk it without its own null check.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected. Every add_ method tests this field, not the list, to decide
        /// whether Init must run before Advise.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Called only under the instance lock, from an add_ method, when no connection point is
        /// held. It resolves the connection point for the event interface and starts a fresh empty
        /// helper list.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tempConnectionPoint = null;
            // Identifier of the outgoing event interface that the container is asked to supply a
            // connection point for.
            Guid tempGuid = new Guid(new byte[] { 64, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });
            // Through the ComTypes interface a failing result is raised as an exception. The two
            // fields below then keep their null values, and the add_ caller sees the exception
            // before anything is advised.
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            m_ConnectionPoint = tempConnectionPoint;
            // A new list is created on each reconnection. Helpers from an earlier connection were
            // already unadvised and dropped when the connection point was cleared, so none are
            // lost here.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Each call adds a separate subscription, even for a delegate that is already subscribed.
        /// Adding the same handler twice creates two helpers with two cookies, and detaching both
        /// then takes two remove_BeforeUpdate calls.
        /// </summary>
        public void add_BeforeUpdate(Access._TextBoxEvents_BeforeUpdateEventHandler handler)
        {
            // The instance lock serialises all add_, remove_ and Dispose calls. That way Init,
            // Advise and the list update happen as one step relative to any concurrent removal or
            // disposal.
            lock (this)
            {
                // Only the first subscription of any event kind triggers the lookup; later
                // subscriptions of every kind reuse the same connection point.
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                // Advise runs before the helper is stored. If it throws, the list stays unchanged
                // and the handler is simply not subscribed, although Init may already have
                // connected.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // The cookie is the only handle Unadvise accepts later. remove_ and Dispose both
                // read it back from the helper, so it must be recorded before the helper is
                // listed.
                sinkHelper.m_dwCookie = cookie;
                // This helper carries only the BeforeUpdate delegate set here. The remove_ methods
                // for other events test their own delegate field for null before comparing, so
                // they pass over it.
                sinkHelper.m_BeforeUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Removes at most one subscription: the first helper, in insertion order, whose
        /// BeforeUpdate delegate equals the handler. A handler that was never added, or a call made
        /// before any add or after Dispose, changes nothing.
        /// </summary>
        public void remove_BeforeUpdate(Access._TextBoxEvents_BeforeUpdateEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Count is read before RemoveAt, so it is the size before removal. Because the
                    // loop breaks right after a removal, the stale bound is never used to index
                    // past the shrunken list.
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Delegate equality matches the same method on the same target, so a newly
                        // created delegate for the same method and object still finds its helper.
                        if (sinkHelper.m_BeforeUpdateDelegate != null && sinkHelper.m_BeforeUpdateDelegate.Equals(handler))
                        {
                            // The helper leaves the list before Unadvise is called. If Unadvise
                            // throws, the helper is already gone and Dispose will not unadvise it
                            // again.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Because the list holds every event kind, count <= 1 means the
                            // removed helper was the last subscription of any kind. Example: with
                            // one Click and one Enter helper, removing Click sees count 2 and
                            // stays connected. Removing Enter afterwards sees count 1 and
                            // disconnects.
                            if (count <= 1)
                            {
                                // Releasing the wrapper and nulling both fields returns the
                                // provider to its unconnected state, so the next add_ call of any
                                // kind runs Init again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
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
        /// Same subscribe sequence as add_BeforeUpdate, with the handler stored in the helper's
        /// AfterUpdate slot. Each call performs its own Advise, so three subscriptions mean three
        /// registered sinks.
        /// </summary>
        public void add_AfterUpdate(Access._TextBoxEvents_AfterUpdateEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_AfterUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Matches only helpers whose AfterUpdate delegate is set. A helper created by another add_
        /// method with the same underlying method is never removed here.
        /// </summary>
        public void remove_AfterUpdate(Access._TextBoxEvents_AfterUpdateEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_AfterUpdateDelegate != null && sinkHelper.m_AfterUpdateDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // The threshold counts helpers of every event type, not just
                            // AfterUpdate ones. Removing the last AfterUpdate handler therefore
                            // keeps the connection open while any other handler remains.
                            if (count <= 1)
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
        }

        /// <summary>
        /// If another event kind is already subscribed, this reuses the existing connection point
        /// and only adds one more sink.
        /// </summary>
        public void add_Change(Access._TextBoxEvents_ChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ChangeDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// When two helpers hold equal Change delegates, only the earlier one in the list is
        /// unadvised by this call.
        /// </summary>
        public void remove_Change(Access._TextBoxEvents_ChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_ChangeDelegate != null && sinkHelper.m_ChangeDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            // The connection point is non-null here because the list is non-null
                            // only while connected. Unadvise receives the cookie saved when this
                            // helper was advised.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// Example: two add_Enter calls with the same handler produce list entries at positions 0
        /// and 1, each with its own cookie from Advise.
        /// </summary>
        public void add_Enter(Access._TextBoxEvents_EnterEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_EnterDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Continuing that example, one call unadvises the entry at position 0 and leaves the other
        /// subscribed. A second call removes the remaining one and disconnects if nothing else is
        /// listed.
        /// </summary>
        public void remove_Enter(Access._TextBoxEvents_EnterEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_EnterDelegate != null && sinkHelper.m_EnterDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// The new helper is appended at the end of the shared list, after any helpers already
        /// added for other events.
        /// </summary>
        public void add_Exit(Access._TextBoxEvents_ExitEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ExitDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Iterates in insertion order and stops at the first match, so the earliest Exit
        /// subscription equal to the handler is the one detached.
        /// </summary>
        public void remove_Exit(Access._TextBoxEvents_ExitEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_ExitDelegate != null && sinkHelper.m_ExitDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// If an earlier last removal or Dispose released the connection point, this call
        /// reconnects through Init and starts a new list before advising.
        /// </summary>
        public void add_GotFocus(Access._TextBoxEvents_GotFocusEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_GotFocusDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// A null handler never matches, because Equals on a stored delegate returns false for
        /// null, so passing null leaves every subscription in place.
        /// </summary>
        public void remove_GotFocus(Access._TextBoxEvents_GotFocusEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_GotFocusDelegate != null && sinkHelper.m_GotFocusDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        public void add_LostFocus(Access._TextBoxEvents_LostFocusEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_LostFocusDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// Only the list is checked for null, not the connection point. Both are cleared together,
        /// so a non-null list implies a live connection point for Unadvise.
        /// </summary>
        public void remove_LostFocus(Access._TextBoxEvents_LostFocusEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_LostFocusDelegate != null && sinkHelper.m_LostFocusDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// The delegate is stored only after Advise succeeds and the cookie is set, so a listed
        /// helper always has a cookie from a successful Advise.
        /// </summary>
        public void add_Click(Access._TextBoxEvents_ClickEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_Click(Access._TextBoxEvents_ClickEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_ClickDelegate != null && sinkHelper.m_ClickDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// Each DblClick subscription costs one Advise call on the COM side. Subscribing many
        /// delegates individually registers as many sinks.
        /// </summary>
        public void add_DblClick(Access._TextBoxEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DblClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_DblClick(Access._TextBoxEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_DblClickDelegate != null && sinkHelper.m_DblClickDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// Follows the same lock, connect, advise, record and append order as the other add_
        /// methods. Keeping that order is what lets remove_ and Dispose rely on each listed
        /// helper's cookie.
        /// </summary>
        public void add_MouseDown(Access._TextBoxEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_MouseDown(Access._TextBoxEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_MouseDownDelegate != null && sinkHelper.m_MouseDownDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// Subscriptions from all events share one connection point and one list, so this adds to
        /// the same count that every remove_ method tests.
        /// </summary>
        public void add_MouseMove(Access._TextBoxEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_MouseMove(Access._TextBoxEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_MouseMoveDelegate != null && sinkHelper.m_MouseMoveDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// After Dispose, calling this reconnects, because Dispose leaves m_ConnectionPoint null
        /// just as a last removal does.
        /// </summary>
        public void add_MouseUp(Access._TextBoxEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_MouseUp(Access._TextBoxEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_MouseUpDelegate != null && sinkHelper.m_MouseUpDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// KeyDown handlers are kept in their own delegate slot on a dedicated helper. That lets
        /// remove_KeyDown find them independently of the KeyPress and KeyUp helpers.
        /// </summary>
        public void add_KeyDown(Access._TextBoxEvents_KeyDownEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_KeyDown(Access._TextBoxEvents_KeyDownEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_KeyDownDelegate != null && sinkHelper.m_KeyDownDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// Adding a KeyPress handler while only KeyDown handlers exist reuses the connection and
        /// simply appends one more helper.
        /// </summary>
        public void add_KeyPress(Access._TextBoxEvents_KeyPressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        public void remove_KeyPress(Access._TextBoxEvents_KeyPressEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_KeyPressDelegate != null && sinkHelper.m_KeyPressDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// Like every add_ method, this needs a container that was given to the constructor and
        /// supports the event interface. Otherwise Init fails on the first subscription.
        /// </summary>
        public void add_KeyUp(Access._TextBoxEvents_KeyUpEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null) Init();

                _TextBoxEvents_SinkHelper sinkHelper = new _TextBoxEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_KeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }

        /// <summary>
        /// The last helper of any kind removed here, whether KeyUp or otherwise, triggers the same
        /// release of the connection point as in the other remove_ methods.
        /// </summary>
        public void remove_KeyUp(Access._TextBoxEvents_KeyUpEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    for (int i = 0; i < count; i++)
                    {
                        _TextBoxEvents_SinkHelper sinkHelper = (_TextBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                        if (sinkHelper.m_KeyUpDelegate != null && sinkHelper.m_KeyUpDelegate.Equals(handler))
                        {
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if (count <= 1)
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
        }

        /// <summary>
        /// The cast throws InvalidCastException if the object lacks IConnectionPointContainer,
        /// while a null argument passes the cast and fails only when Init first runs. Nothing is
        /// connected yet, because connecting waits for the first add_ call.
        /// </summary>
        public _TextBoxEvents_EventProvider(Object pContainer)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Detaches every remaining subscription regardless of event kind, then releases the
        /// connection point. A second call, or a call when nothing was ever added, finds
        /// m_ConnectionPoint null and does nothing inside the lock.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    // The list is not modified during this loop, so the enumeration is not
                    // disturbed. The whole list is dropped afterwards instead of being emptied
                    // item by item.
                    foreach (_TextBoxEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // After this the provider is in the same state as before the first add. A
                    // later add_ call would reconnect through the container still held in
                    // m_ConnectionPointContainer.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and regardless of whether anything was connected.
            GC.SuppressFinalize(this);
        }
    }
}
