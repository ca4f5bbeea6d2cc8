/*
 * Connects COM connection-point events to .NET delegates for ten events that share one connection
 * point. The constructor only stores the container object. The first add accessor to run, for any
 * event, calls Init to look up the connection point. Every add accessor creates a new sink helper,
 * advises it, and stores the returned cookie and the delegate on the helper, which goes into a
 * list shared by all ten events. Remove accessors unadvise the first matching helper and release
 * the connection point once the list empties. Dispose unadvises whatever remains, and every path
 * locks on the provider instance.
 */
namespace Access
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Implementation of all events in interface _ObjectFrameEvents_Event
    /// </summary>
    internal sealed partial class _ObjectFrameEvents_EventProvider : _ObjectFrameEvents_Event, IDisposable
    {

        /// <summary>
        /// Set only by the constructor and read only by Init, so each re-initialization after a
        /// full unsubscribe or Dispose queries the same container again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one entry per successful add across all ten events, in subscription order. It is
        /// null before the first add, and again after the last helper is removed or Dispose runs,
        /// which is why the remove accessors test it for null.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means no sink is advised. Add accessors test this field, not the list, to decide
        /// whether Init must run first.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Runs under the instance lock, only from an add accessor that found m_ConnectionPoint
        /// null.
        /// </summary>
        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The interface identifier of the event source is built from a fixed 16-byte array
            // through the Guid(byte[]) constructor. FindConnectionPoint takes it by ref, hence the
            // local variable.
            Guid eventsGuid = new Guid(new byte[] { 77, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });

            // A failing HRESULT here surfaces as an exception through interop, leaving
            // m_ConnectionPoint null and the list unchanged, so the add accessor that called Init
            // also fails before advising anything.
            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            // A fresh list is created only when the connection point was null, and in that state
            // the old list is either null or empty, so no helper with a live cookie is lost.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Add- and remove-delegate methods for event Updated
        /// </summary>
        public event _ObjectFrameEvents_UpdatedEventHandler Updated
        {
            add
            {
                // All accessors and Dispose lock the same object, so adds, removes and Dispose on
                // any event run one at a time against the shared fields.
                lock (this)
                {
                    // True for the very first subscription and again after the last helper of any
                    // event was removed, because removal nulls the connection point.
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // Each add gets its own helper. Adding the same delegate twice therefore
                    // advises two sinks with two cookies, and two removes are needed to detach
                    // both.
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    // Unadvise later takes only this cookie, so it must be kept. If Advise throws,
                    // the helper never reaches the list and the remove accessors cannot see it.
                    m_ConnectionPoint.Advise(helper, out cookie);
                    helper.m_dwCookie = cookie;
                    // Only this event's delegate field is set on the helper, which lets each
                    // remove accessor pick out its own helpers from the shared list.
                    helper.m_UpdatedDelegate = value;
                    m_aEventSinkHelpers.Add(helper);
                }
            }
            remove
            {
                lock (this)
                {
                    // A null list means nothing is subscribed, so the call does nothing. Removing
                    // a delegate that was never added also ends without any change.
                    if (m_aEventSinkHelpers != null)
                    {
                        // count is read once before the loop. The loop breaks right after
                        // RemoveAt, so the shifted indices are never visited.
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Delegate equality compares targets and methods, so a separately
                            // created but equal handler still matches. The null check skips
                            // helpers that hold no Updated delegate.
                            if (((helper.m_UpdatedDelegate != null) && helper.m_UpdatedDelegate.Equals(value)))
                            {
                                // The helper leaves the list before Unadvise runs, using the
                                // cookie stored when it was added.
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before RemoveAt, so count <= 1 means the list
                                // is now empty for all events. Example: with one Click helper and
                                // one Updated helper, removing Updated sees count 2 and keeps the
                                // connection point; removing Click next sees count 1 and releases
                                // it.
                                if (count <= 1)
                                {
                                    // ReleaseComObject drops the runtime wrapper's reference to
                                    // the connection point. Nulling both fields returns the
                                    // provider to its initial state, so the next add runs Init
                                    // again.
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Only the first matching helper is removed, even if later entries
                                // hold an equal delegate.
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
            // Follows the Updated pattern. The handler travels on the helper's m_EnterDelegate
            // field.
            add
            {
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
                            // Matches only helpers created by the Enter add accessor, because no
                            // other accessor sets m_EnterDelegate.
                            if (((helper.m_EnterDelegate != null) && helper.m_EnterDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The shared count includes helpers of every event, so an Enter
                                // removal keeps the connection point while any other subscription
                                // remains.
                                if (count <= 1)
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
            // Each Exit subscription costs one Advise call and one list entry, even when sinks for
            // other events are already advised on the same connection point.
            add
            {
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
                            if (((helper.m_ExitDelegate != null) && helper.m_ExitDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The release happens only when this was the last helper of any
                                // kind, since all events share m_aEventSinkHelpers and
                                // m_ConnectionPoint.
                                if (count <= 1)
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
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    // A GotFocus helper has only m_GotFocusDelegate set, so no other event's
                    // remove accessor can match it.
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
                            if (((helper.m_GotFocusDelegate != null) && helper.m_GotFocusDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // The cookie read here is the one Advise returned when this helper
                                // was added.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    // The out cookie is copied onto the helper at once, where later removes and
                    // Dispose read it.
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
                    // After the last helper of any event is removed, the list is null and this
                    // accessor returns without searching.
                    if (m_aEventSinkHelpers != null)
                    {
                        for (int count = m_aEventSinkHelpers.Count, i = 0; i < count; i = (i + 1))
                        {
                            _ObjectFrameEvents_SinkHelper helper = (_ObjectFrameEvents_SinkHelper)m_aEventSinkHelpers[i];
                            if (((helper.m_LostFocusDelegate != null) && helper.m_LostFocusDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                lock (this)
                {
                    if (m_ConnectionPoint == null)
                    {
                        Init();
                    }
                    _ObjectFrameEvents_SinkHelper helper = new _ObjectFrameEvents_SinkHelper();
                    int cookie = 0;
                    // Advise registers the helper as the sink object, so the connection point
                    // holds a reference to it until Unadvise.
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
                            if (((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                // Unadvise runs before the release check, so the sink is detached
                                // even when the connection point stays alive for other helpers.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                    // Storing the delegate after Advise keeps the same order used by every other
                    // add accessor in this class.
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
                            // A DblClick handler equal to one stored on another event's helper
                            // does not match here, because only m_DblClickDelegate is compared.
                            if (((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                    // Builds a MouseDown subscription the same way; the helper list grows by one
                    // per call.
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
                            if (((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: a single MouseDown subscription gives count 1, so
                                // removing it releases the connection point and nulls the list.
                                if (count <= 1)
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
                    // Builds a MouseMove subscription with its own helper and cookie, independent
                    // of any MouseDown or MouseUp sinks.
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
                            if (((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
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
                    // Builds a MouseUp subscription; m_MouseUpDelegate is the only delegate field
                    // set on this helper.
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
                            if (((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(i);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // The loop ends after the first match, so each call removes at
                                // most one MouseUp subscription.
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
            // The explicit cast throws InvalidCastException when the object does not expose
            // IConnectionPointContainer. A null container passes the cast and fails only later,
            // when Init calls FindConnectionPoint. No connection is made until the first add.
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Implementation for IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            // Takes the same lock as the accessors, so the list cannot change while it is being
            // walked.
            lock (this)
            {
                // A null connection point means there is nothing to undo: either nothing was added
                // or the last helper was already removed, and in both cases the list is null as
                // well.
                if (m_ConnectionPoint != null)
                {
                    // Every remaining helper is unadvised by its cookie, whatever event it belongs
                    // to.
                    foreach (_ObjectFrameEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // The list entries are not removed one by one. The whole list is dropped
                    // together with the connection point.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    // Dispose leaves the same state as removing the last subscription, so a later
                    // add would call Init and subscribe again.
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs whether or not anything was released, after the lock has been left.
            System.GC.SuppressFinalize(this);
        }

    }
}
