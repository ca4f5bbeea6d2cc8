/*
 * Bridges COM connection-point events from a combo box object to .NET handler registration for
 * sixteen events, BeforeUpdate through KeyUp. The constructor keeps the event source's connection
 * point container. The first add of any handler calls Init, which looks up one connection point by
 * interface ID and creates the helper list. Each add creates a separate sink helper holding a
 * single delegate, advises it, and stores it with its cookie. Each remove unadvises the first
 * helper holding an equal delegate, and when the last helper goes the connection point is released
 * so a later add initialises again. All of this state is guarded by locking on the instance, and
 * Dispose unadvises every remaining helper.
 */
namespace Access
{
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;

    internal sealed partial class _ComboBoxEvents_EventProvider : _ComboBoxEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Container taken from the event source in the constructor. It is never cleared, so Init
        /// can run again after the connection point has been released by a remove or by Dispose.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// Storage for registered event handlers.
        /// </summary>
        ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Cache for the IConnectionPoint.
        /// </summary>
        IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point and starts an empty helper list. Every add calls it
        /// whenever m_ConnectionPoint is null: before the first add, after the last handler is
        /// removed, and after Dispose. Callers already hold the instance lock, so two threads
        /// cannot initialise at once.
        /// </summary>
        private void Init()
        {
            IConnectionPoint instance = null;
            // Interface ID built from sixteen raw bytes; it selects which of the container's
            // connection points this provider uses for every event.
            Guid tmp = new Guid(
                new System.Byte[] {
                    76, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170,
                    0, 63, 15, 7
                }
            );

            // Asks the container for the connection point of that interface. The result is cached
            // in the field below so later adds reuse it instead of searching again.
            m_ConnectionPointContainer.FindConnectionPoint(ref tmp, out instance);

            m_ConnectionPoint = instance;
            // The list is created only here, and the remove paths and Dispose clear it together
            // with m_ConnectionPoint, so the two fields are set and cleared as a pair.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Registers a BeforeUpdate handler by giving it its own sink helper and its own advise
        /// connection, so N handlers mean N cookies held by the COM source. Adding the same
        /// delegate twice creates two helpers, and each needs its own remove.
        /// </summary>
        public void add_BeforeUpdate(_ComboBoxEvents_BeforeUpdateEventHandler handler)
        {
            lock (this)
            {
                // The connection point is looked up only once a handler is actually attached, and
                // again after everything was removed.
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                // A fresh helper per handler; only its BeforeUpdate delegate field is assigned
                // here, which is what lets remove tell helpers of different events apart.
                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                // Advise hands the helper to the COM source and returns the cookie that identifies
                // this one connection; Unadvise later needs exactly this value. If Advise throws,
                // the helper is never added to the list.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_BeforeUpdateDelegate = handler;
                // Stored in the shared list alongside helpers for every other event kind; remove
                // and Dispose walk this list to find cookies.
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Detaches one BeforeUpdate registration: the first helper, in add order, whose delegate
        /// equals the given one. Delegate equality compares target and method, so a new delegate
        /// built from the same method and object still matches. If nothing matches, or nothing was
        /// ever added, the call does nothing.
        /// </summary>
        public void remove_BeforeUpdate(_ComboBoxEvents_BeforeUpdateEventHandler handler)
        {
            lock (this)
            {
                // Null when no add has happened yet, after the last helper was removed, or after
                // Dispose; removing then is a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // count is the size before any removal. The loop breaks right after removing,
                    // so the indices shifted by RemoveAt are never read.
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Helpers registered for other events have a null BeforeUpdate field
                            // and are skipped. A null handler never matches, and a helper added
                            // with a null handler is skipped by every remove, so only Dispose
                            // unadvises it.
                            if (helper.m_BeforeUpdateDelegate != null && helper.m_BeforeUpdateDelegate.Equals(handler))
                            {
                                // Taken out of the list first, then its connection is dropped on
                                // the COM side using the cookie saved at add time.
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // A match means count was at least 1, so count <= 1 means the list
                                // is now empty. Example: one BeforeUpdate and one Click handler
                                // give count 2 here and the connection point stays; removing the
                                // Click afterwards sees count 1 and releases it.
                                if (count <= 1)
                                {
                                    // Releases the cached runtime wrapper for the connection
                                    // point; clearing both fields afterwards makes the next add
                                    // run Init again.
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
        }

        /// <summary>
        /// Same registration pattern for AfterUpdate. Example: attaching two AfterUpdate handlers
        /// and one Change handler leaves three helpers and three advise connections on the one
        /// cached connection point.
        /// </summary>
        public void add_AfterUpdate(_ComboBoxEvents_AfterUpdateEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the AfterUpdate field is set, so this helper is found by remove_AfterUpdate
                // and by no other remove method.
                helper.m_AfterUpdateDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one AfterUpdate registration; other AfterUpdate duplicates and helpers of other
        /// events keep their connections.
        /// </summary>
        public void remove_AfterUpdate(_ComboBoxEvents_AfterUpdateEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_AfterUpdateDelegate != null && helper.m_AfterUpdateDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The connection point is shared by all event kinds, so it is
                                // released only when this removal empties the whole list, not when
                                // the last AfterUpdate handler goes.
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
        }

        /// <summary>
        /// Adds a Change handler. The lock on the instance serialises adds, removes and Dispose, so
        /// the list and connection point always change together; a thread attaching Change waits
        /// while another is removing.
        /// </summary>
        public void add_Change(_ComboBoxEvents_ChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ChangeDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one Change registration. Example: the list holds A (Click), B (Change, f) and C
        /// (Change, f); remove_Change(f) skips A because its Change field is null, removes B at
        /// index 1 and stops, and C stays connected until a second remove.
        /// </summary>
        public void remove_Change(_ComboBoxEvents_ChangeEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_ChangeDelegate != null && helper.m_ChangeDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a NotInList handler with its own helper; the cookie is stored on the helper before
        /// the helper enters the list, so every listed helper carries a valid cookie.
        /// </summary>
        public void add_NotInList(_ComboBoxEvents_NotInListEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_NotInListDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first NotInList helper whose delegate equals the handler. When nothing is
        /// registered at all, m_aEventSinkHelpers is null and the method returns at once.
        /// </summary>
        public void remove_NotInList(_ComboBoxEvents_NotInListEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_NotInListDelegate != null && helper.m_NotInListDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Uses the cookie recorded by add_NotInList for this exact helper,
                                // so only this one connection is dropped.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds an Enter handler. If no handler is currently attached, this call runs Init first,
        /// creating the connection point and a new list.
        /// </summary>
        public void add_Enter(_ComboBoxEvents_EnterEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EnterDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one Enter registration; with count 0 there is nothing to scan, which can only be
        /// reached between Init and the first successful Add.
        /// </summary>
        public void remove_Enter(_ComboBoxEvents_EnterEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_EnterDelegate != null && helper.m_EnterDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds an Exit handler; one helper and one advise connection per call, regardless of how
        /// many Exit handlers already exist.
        /// </summary>
        public void add_Exit(_ComboBoxEvents_ExitEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ExitDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one Exit registration. Example: three helpers with one Exit among them gives
        /// count 3, so after removal the connection point stays for the other two.
        /// </summary>
        public void remove_Exit(_ComboBoxEvents_ExitEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_ExitDelegate != null && helper.m_ExitDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a GotFocus handler by the same create, advise, record cookie, store sequence; the
        /// order keeps the cookie on the helper before any remove can see it.
        /// </summary>
        public void add_GotFocus(_ComboBoxEvents_GotFocusEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GotFocusDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one GotFocus registration; a handler that was never added, or was already
        /// removed, leaves the list unchanged.
        /// </summary>
        public void remove_GotFocus(_ComboBoxEvents_GotFocusEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_GotFocusDelegate != null && helper.m_GotFocusDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a LostFocus handler with its own helper and connection.
        /// </summary>
        public void add_LostFocus(_ComboBoxEvents_LostFocusEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_LostFocusDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one LostFocus registration. Example: a single LostFocus helper gives count 1, so
        /// after its Unadvise the connection point is released and both fields become null.
        /// </summary>
        public void remove_LostFocus(_ComboBoxEvents_LostFocusEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_LostFocusDelegate != null && helper.m_LostFocusDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a Click handler. A second add of the same Click delegate advises a second helper,
        /// so that delegate is registered twice.
        /// </summary>
        public void add_Click(_ComboBoxEvents_ClickEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ClickDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one Click registration; after two adds of the same delegate, two removes are
        /// needed before neither helper remains.
        /// </summary>
        public void remove_Click(_ComboBoxEvents_ClickEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_ClickDelegate != null && helper.m_ClickDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a DblClick handler with its own helper and cookie.
        /// </summary>
        public void add_DblClick(_ComboBoxEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DblClickDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one DblClick registration; Unadvise runs with the lock held, so no add can use
        /// the connection point while it may be about to be released.
        /// </summary>
        public void remove_DblClick(_ComboBoxEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_DblClickDelegate != null && helper.m_DblClickDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a MouseDown handler with its own helper and cookie.
        /// </summary>
        public void add_MouseDown(_ComboBoxEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes the first MouseDown helper holding an equal delegate; other MouseDown helpers
        /// later in the list are not examined.
        /// </summary>
        public void remove_MouseDown(_ComboBoxEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_MouseDownDelegate != null && helper.m_MouseDownDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a MouseMove handler with its own helper and cookie.
        /// </summary>
        public void add_MouseMove(_ComboBoxEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one MouseMove registration; helpers of all other kinds are skipped by the null
        /// check on the MouseMove field.
        /// </summary>
        public void remove_MouseMove(_ComboBoxEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_MouseMoveDelegate != null && helper.m_MouseMoveDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a MouseUp handler with its own helper and cookie.
        /// </summary>
        public void add_MouseUp(_ComboBoxEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one MouseUp registration, releasing the connection point if it was the only
        /// helper left.
        /// </summary>
        public void remove_MouseUp(_ComboBoxEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_MouseUpDelegate != null && helper.m_MouseUpDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a KeyDown handler with its own helper and cookie.
        /// </summary>
        public void add_KeyDown(_ComboBoxEvents_KeyDownEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one KeyDown registration in the same way as the other remove methods.
        /// </summary>
        public void remove_KeyDown(_ComboBoxEvents_KeyDownEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_KeyDownDelegate != null && helper.m_KeyDownDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a KeyPress handler with its own helper and cookie.
        /// </summary>
        public void add_KeyPress(_ComboBoxEvents_KeyPressEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one KeyPress registration; a null list or no equal delegate leaves everything as
        /// it was.
        /// </summary>
        public void remove_KeyPress(_ComboBoxEvents_KeyPressEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_KeyPressDelegate != null && helper.m_KeyPressDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Adds a KeyUp handler with its own helper and cookie.
        /// </summary>
        public void add_KeyUp(_ComboBoxEvents_KeyUpEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }

                _ComboBoxEvents_SinkHelper helper = new _ComboBoxEvents_SinkHelper();

                int cookie = 0;
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(helper);
            }
        }

        /// <summary>
        /// Removes one KeyUp registration, the last of the sixteen add and remove pairs that share
        /// one list and one connection point.
        /// </summary>
        public void remove_KeyUp(_ComboBoxEvents_KeyUpEventHandler handler)
        {
            lock (this)
            {
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count, i = 0;
                    if (0 < count)
                    {
                        for (_ComboBoxEvents_SinkHelper helper; i < count; i++)
                        {
                            helper = (_ComboBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (helper.m_KeyUpDelegate != null && helper.m_KeyUpDelegate.Equals(handler))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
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
        }

        /// <summary>
        /// Casting a COM object to IConnectionPointContainer makes the runtime query it for that
        /// interface; an object without it throws InvalidCastException here. No connection is made
        /// until the first add.
        /// </summary>
        public _ComboBoxEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Unadvises every remaining helper of every event kind, releases the connection point and
        /// clears both fields. When nothing was added, or every handler was already removed, only
        /// SuppressFinalize runs. The container stays set, so a later add would connect again.
        /// </summary>
        public void Dispose() {
            lock (this) {
                if (m_ConnectionPoint != null) {
                    // The list is created and cleared together with the connection point, so it is
                    // non-null here.
                    foreach (_ComboBoxEvents_SinkHelper helper in m_aEventSinkHelpers) {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Released only after all cookies are unadvised, since each Unadvise goes
                    // through this connection point.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock, after cleanup, and tells the runtime not to run a finalizer
            // for this instance.
            System.GC.SuppressFinalize(this);
        }
    }
}
