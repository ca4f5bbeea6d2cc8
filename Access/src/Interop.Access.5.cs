namespace Access
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Sink helper class for members of interface _ObjectFrameEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ObjectFrameEvents_SinkHelper : _ObjectFrameEvents
    {

        /// <summary>
        /// A helper is advised for a single handler, so at most one of these delegate fields is
        /// non-null; the others stay null from the constructor.
        /// </summary>
        public _ObjectFrameEvents_UpdatedEventHandler m_UpdatedDelegate;
        public _ObjectFrameEvents_EnterEventHandler m_EnterDelegate;
        public _ObjectFrameEvents_ExitEventHandler m_ExitDelegate;
        public _ObjectFrameEvents_GotFocusEventHandler m_GotFocusDelegate;
        public _ObjectFrameEvents_LostFocusEventHandler m_LostFocusDelegate;
        public _ObjectFrameEvents_ClickEventHandler m_ClickDelegate;
        public _ObjectFrameEvents_DblClickEventHandler m_DblClickDelegate;
        public _ObjectFrameEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _ObjectFrameEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _ObjectFrameEvents_MouseUpEventHandler m_MouseUpDelegate;
        /// <summary>
        /// Holds the value Advise returned; stays 0 until the provider's add stores it, and remove
        /// passes it to Unadvise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Wrapper for managed event UpdatedEventHandler
        /// </summary>
        public void Updated(ref short code)
        {
            // The source may call any method of the interface on every advised sink, so a helper
            // made for another event finds this delegate null and ignores the call.
            if (m_UpdatedDelegate != null)
            {
                // code is passed by reference, so a value the handler assigns goes back to the
                // source.
                m_UpdatedDelegate(ref code);
            }
        }

        /// <summary>
        /// Wrapper for managed event EnterEventHandler
        /// </summary>
        public void Enter()
        {
            if (m_EnterDelegate != null)
            {
                m_EnterDelegate();
            }
        }

        /// <summary>
        /// Wrapper for managed event ExitEventHandler
        /// </summary>
        public void Exit(ref short cancel)
        {
            if (m_ExitDelegate != null)
            {
                // The delegate takes cancel as out, so the handler must assign it and cannot read
                // the value the source passed in; whatever it assigns is what the source gets
                // back.
                m_ExitDelegate(out cancel);
            }
        }

        /// <summary>
        /// Wrapper for managed event GotFocusEventHandler
        /// </summary>
        public void GotFocus()
        {
            if (m_GotFocusDelegate != null)
            {
                m_GotFocusDelegate();
            }
        }

        /// <summary>
        /// Wrapper for managed event LostFocusEventHandler
        /// </summary>
        public void LostFocus()
        {
            if (m_LostFocusDelegate != null)
            {
                m_LostFocusDelegate();
            }
        }

        /// <summary>
        /// Wrapper for managed event ClickEventHandler
        /// </summary>
        public void Click()
        {
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
            }
        }

        /// <summary>
        /// Wrapper for managed event DblClickEventHandler
        /// </summary>
        public void DblClick(ref short cancel)
        {
            if (m_DblClickDelegate != null)
            {
                // As with Exit, the handler must assign cancel and never sees the incoming value.
                m_DblClickDelegate(out cancel);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseDownEventHandler
        /// </summary>
        public void MouseDown(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseDownDelegate != null)
            {
                // All four arguments are by reference; changes the handler makes are written back
                // to the source's arguments.
                m_MouseDownDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseMoveEventHandler
        /// </summary>
        public void MouseMove(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseUpEventHandler
        /// </summary>
        public void MouseUp(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Constructor for _ObjectFrameEvents_SinkHelper
        /// </summary>
        internal _ObjectFrameEvents_SinkHelper()
        {
            // Every delegate starts null, so the wrappers do nothing until the provider assigns
            // the one handler this helper serves.
            m_dwCookie = 0;
            m_UpdatedDelegate = null;
            m_EnterDelegate = null;
            m_ExitDelegate = null;
            m_GotFocusDelegate = null;
            m_LostFocusDelegate = null;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
        }

    }

    /// <summary>
    /// Implementation of all events in interface _ObjectFrameEvents_Event
    /// </summary>
    internal sealed partial class _ObjectFrameEvents_EventProvider : _ObjectFrameEvents_Event, IDisposable
    {

        /// <summary>
        /// Set only by the constructor; kept for the lifetime of the provider so Init can run again
        /// after a full release.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per attached handler, for all events of this provider mixed
        /// together; each helper has exactly one delegate field set.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null while no handler of any event is attached.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // IID of the source interface whose connection point is requested; the source hands
            // events only to sinks implementing that interface, here _ObjectFrameEvents.
            Guid eventsGuid = new Guid(new byte[] { 77, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });

            // A failing HRESULT surfaces as an exception, leaving m_ConnectionPoint null so the
            // next add tries the lookup again.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            // The list is created only after a connection point is found, so it is non-null
            // exactly while m_ConnectionPoint is.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Add- and remove-delegate methods for event Updated
        /// </summary>
        public event _ObjectFrameEvents_UpdatedEventHandler Updated
        {
            add
            {
                // Add and remove of all events lock the same provider, so the list and connection
                // point never change under a concurrent caller.
                lock (this)
                {
                    // The connection point is looked up lazily, on the first add after
                    // construction or after the last remove released it.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // Each add creates its own helper and connection; adding the same delegate
                    // twice gives two connections, and each needs its own remove.
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    // Advise runs before the helper is added to the list; if it throws, the helper
                    // is neither stored nor connected.
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // The sink is live from Advise onward, so an event raised before this
                    // assignment finds a null delegate and is skipped.
                    helper.m_UpdatedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    // Null when no handler is attached; removing then does nothing.
                    if (m_aEventSinkHelpers != null)
                    {
                        // The count is fixed before the loop and is reused below to detect removal
                        // of the last helper.
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Helpers attached for other events have a null Updated delegate and
                            // are skipped here. Equals is delegate equality (same target and
                            // method), and only the first matching helper is removed.
                            if (((helper.m_UpdatedDelegate != null) && helper.m_UpdatedDelegate.Equals(value)))
                            {
                                // The loop breaks right after removal, so the shifted indices of
                                // later items are never read.
                                m_aEventSinkHelpers.RemoveAt(i);
                                // The cookie Advise returned identifies this helper's own
                                // connection, so only this handler is detached.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Count was read before RemoveAt and includes helpers for every
                                // event, so this is true only when the removed helper was the last
                                // one of any kind.
                                if ((count > 1) == false)
                                {
                                    // Once no handlers remain, the connection point is released
                                    // and both fields are nulled, so the next add of any event
                                    // runs Init again.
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event Enter
        /// </summary>
        public event _ObjectFrameEvents_EnterEventHandler Enter
        {
            add
            {
                // Same attach steps as Updated: lazy Init, a new helper and connection per
                // handler, then the list entry.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_EnterDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only helpers carrying an Enter delegate can match; the first equal
                            // one is detached.
                            if (((helper.m_EnterDelegate != null) && helper.m_EnterDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // True only when this was the last helper of any event; the
                                // connection point is then released.
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event Exit
        /// </summary>
        public event _ObjectFrameEvents_ExitEventHandler Exit
        {
            add
            {
                // Same attach steps as Updated, storing the handler in the Exit field.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ExitDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches only helpers whose Exit delegate equals the value being
                            // removed.
                            if (((helper.m_ExitDelegate != null) && helper.m_ExitDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event GotFocus
        /// </summary>
        public event _ObjectFrameEvents_GotFocusEventHandler GotFocus
        {
            add
            {
                // Same attach steps as Updated, storing the handler in the GotFocus field.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_GotFocusDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches only helpers whose GotFocus delegate equals the value being
                            // removed.
                            if (((helper.m_GotFocusDelegate != null) && helper.m_GotFocusDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event LostFocus
        /// </summary>
        public event _ObjectFrameEvents_LostFocusEventHandler LostFocus
        {
            add
            {
                // Same attach steps as Updated, storing the handler in the LostFocus field.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_LostFocusDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches only helpers whose LostFocus delegate equals the value being
                            // removed.
                            if (((helper.m_LostFocusDelegate != null) && helper.m_LostFocusDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event Click
        /// </summary>
        public event _ObjectFrameEvents_ClickEventHandler Click
        {
            add
            {
                // Same attach steps as Updated, storing the handler in the Click field.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_ClickDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches only helpers whose Click delegate equals the value being
                            // removed.
                            if (((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event DblClick
        /// </summary>
        public event _ObjectFrameEvents_DblClickEventHandler DblClick
        {
            add
            {
                // Same attach steps as Updated, storing the handler in the DblClick field.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_DblClickDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches only helpers whose DblClick delegate equals the value being
                            // removed.
                            if (((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event MouseDown
        /// </summary>
        public event _ObjectFrameEvents_MouseDownEventHandler MouseDown
        {
            add
            {
                // Same attach steps as Updated, storing the handler in the MouseDown field.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_MouseDownDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches only helpers whose MouseDown delegate equals the value being
                            // removed.
                            if (((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event MouseMove
        /// </summary>
        public event _ObjectFrameEvents_MouseMoveEventHandler MouseMove
        {
            add
            {
                // Same attach steps as Updated, storing the handler in the MouseMove field.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_MouseMoveDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches only helpers whose MouseMove delegate equals the value being
                            // removed.
                            if (((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Add- and remove-delegate methods for event MouseUp
        /// </summary>
        public event _ObjectFrameEvents_MouseUpEventHandler MouseUp
        {
            add
            {
                // Same attach steps as Updated, storing the handler in the MouseUp field.
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    helper.m_MouseUpDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches only helpers whose MouseUp delegate equals the value being
                            // removed.
                            if (((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if ((count > 1) == false)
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
        }

        /// <summary>
        /// Constructor for _ObjectFrameEvents_EventProvider
        /// </summary>
        public _ObjectFrameEvents_EventProvider(object container)
        {
            // The cast throws if the object does not expose IConnectionPointContainer; no
            // connection is made until the first handler is added.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Implementation for IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_ObjectFrameEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Sink helper class for members of interface _PageBreakEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _PageBreakEvents_SinkHelper : _PageBreakEvents
    {

        /// <summary>
        /// This helper has no delegate fields or event methods; it carries only the connection
        /// cookie.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Constructor for _PageBreakEvents_SinkHelper
        /// </summary>
        internal _PageBreakEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }

    }

    /// <summary>
    /// Implementation of all events in interface _PageBreakEvents_Event
    /// </summary>
    internal sealed partial class _PageBreakEvents_EventProvider : _PageBreakEvents_Event, IDisposable
    {

        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Same lookup as the object frame provider, made against this interface's own IID.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            Guid eventsGuid = new Guid(new byte[] { 78, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });

            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = (IConnectionPoint)connectionPoint;
            // Created last, so the list exists only once the connection point has been found.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Constructor for _PageBreakEvents_EventProvider
        /// </summary>
        public _PageBreakEvents_EventProvider(object container)
        {
            // The cast throws if the object does not expose IConnectionPointContainer.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Implementation for IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }

    }

    /// <summary>
    /// Sink helper class for members of interface _SectionEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _SectionEvents_SinkHelper : _SectionEvents
    {

        /// <summary>
        /// As in the object frame helper, at most one of these is set per helper.
        /// </summary>
        public _SectionEvents_ClickEventHandler m_ClickDelegate;
        public _SectionEvents_DblClickEventHandler m_DblClickDelegate;
        public _SectionEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _SectionEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _SectionEvents_MouseUpEventHandler m_MouseUpDelegate;
        public int m_dwCookie;

        /// <summary>
        /// Wrapper for managed event ClickEventHandler
        /// </summary>
        public void Click()
        {
            // Helpers made for other section events keep this delegate null and ignore the call.
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
            }
        }

        /// <summary>
        /// Wrapper for managed event DblClickEventHandler
        /// </summary>
        public void DblClick(ref short cancel)
        {
            if (m_DblClickDelegate != null)
            {
                // The handler must assign cancel; the value the source passed in is not visible to
                // it.
                m_DblClickDelegate(out cancel);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseDownEventHandler
        /// </summary>
        public void MouseDown(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseDownDelegate != null)
            {
                // Arguments are by reference, so the handler's changes go back to the source.
                m_MouseDownDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseMoveEventHandler
        /// </summary>
        public void MouseMove(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseUpEventHandler
        /// </summary>
        public void MouseUp(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Constructor for _SectionEvents_SinkHelper
        /// </summary>
        internal _SectionEvents_SinkHelper()
        {
            // All delegates start null, so no wrapper does anything until one handler is assigned.
            m_dwCookie = 0;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
        }

    }

}
