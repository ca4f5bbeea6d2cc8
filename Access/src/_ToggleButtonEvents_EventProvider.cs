/*
 * Connects the ToggleButton COM events to .NET handlers. Each add_ call wraps one handler in a new
 * _ToggleButtonEvents_SinkHelper, advises it to the control's connection point and records it.
 * Each remove_ call unadvises the first helper holding an equal handler. The first add looks up
 * the connection point from the container given to the constructor. The last remove, or Dispose,
 * releases it, so a later add looks it up again. Every add, remove and Dispose holds the monitor
 * on this instance, so none of them run at the same time.
 */
namespace Access
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Threading;

    internal sealed partial class _ToggleButtonEvents_EventProvider : _ToggleButtonEvents_Event, IDisposable
    {
        /// <summary>
        /// Source of the connection point, cast from the constructor argument. It is kept for the
        /// provider's lifetime so Init can look the connection point up again after a release.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

        /// <summary>
        /// One sink helper per successful add, in add order, across all event types. Null before
        /// the first add and after the last remove or Dispose; it is set in Init and cleared
        /// together with m_ConnectionPoint.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;

        /// <summary>
        /// Null means not yet looked up or already released; every add checks this field to decide
        /// whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point and starts an empty helper list. Callers run it under the
        /// instance lock and only while m_ConnectionPoint is null, so it runs again only after the
        /// previous connection point has been released.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint point = null;
            // These 16 bytes form the interface ID passed to FindConnectionPoint. Helpers are
            // advised to whatever connection point this ID selects, so it has to name the
            // interface the sink helpers implement.
            Guid riid = new Guid(new byte[] { 
                0x4f, 0x43, 0x9e, 188, 0x37, 240, 0xcd, 0x11, 0x87, 1, 0, 170, 0, 0x3f, 15, 7
             });
            // A failure here surfaces as an exception and leaves both fields unchanged; the
            // caller's finally block still releases the lock.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out point);
            this.m_ConnectionPoint = point;
            // The list is created only after the connection point is stored, so a failed lookup
            // leaves no list behind and the remove_ methods keep treating the provider as
            // unconnected.
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Registers an AfterUpdate handler by advising a fresh sink helper. Adding the same
        /// handler twice creates two helpers with separate cookies, and each then needs its own
        /// remove.
        /// </summary>
        public void add_AfterUpdate(_ToggleButtonEvents_AfterUpdateEventHandler handler)
        {
            // Monitor.Enter with a ref flag sets lockTaken only once the lock is held, so the
            // finally block releases the lock only when it was actually taken.
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // On the first add to a fresh or emptied provider, the connection point must be
                // looked up before anything can be advised.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Each helper created here gets exactly one delegate assigned; the remove_ methods
                // rely on this to tell apart helpers for different events.
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise hands the helper to the COM source and returns the cookie for this
                // registration. If it throws, the helper is never listed.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                // The cookie must be on the helper before it is listed, because the remove_
                // methods and Dispose read it from there when calling Unadvise.
                helper.m_dwCookie = pdwCookie;
                helper.m_AfterUpdateDelegate = handler;
                // Listing the helper is the last step, so the add path only ever lists helpers
                // whose Advise succeeded.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same sequence as add_AfterUpdate, storing the handler in the BeforeUpdate slot. The
        /// helper list is shared, so BeforeUpdate handlers also keep the connection point alive for
        /// every other event.
        /// </summary>
        public void add_BeforeUpdate(_ToggleButtonEvents_BeforeUpdateEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // Init may already have run for another event; one connection point serves all
                // events of this provider.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_BeforeUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Wraps a Click handler the same way. A null handler is accepted and still advised, but no
        /// remove_Click call can match it later, because removal skips helpers whose Click delegate
        /// is null.
        /// </summary>
        public void add_Click(_ToggleButtonEvents_ClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                // Example: after add_AfterUpdate and then add_Click, the list holds two helpers
                // advised to the same connection point, each with its own cookie.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same add sequence for DblClick. The monitor taken here is the one Dispose takes with
        /// lock (this), so an add cannot interleave with a Dispose in progress.
        /// </summary>
        public void add_DblClick(_ToggleButtonEvents_DblClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                // If Advise throws here after Init succeeded, the connection point stays held
                // along with any helpers already listed, and a later add reuses it.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an Enter handler. Like every add, it allocates a new helper rather than
        /// reusing one, so helpers and cookies grow by one per call.
        /// </summary>
        public void add_Enter(_ToggleButtonEvents_EnterEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                // Advise runs while the instance lock is held, so another thread's add, remove or
                // Dispose on this provider waits until it returns.
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_EnterDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an Exit handler with the standard sequence: lock, Init if needed, new helper,
        /// Advise, store cookie and delegate, list, unlock.
        /// </summary>
        public void add_Exit(_ToggleButtonEvents_ExitEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    // After Dispose or after the last remove, m_ConnectionPoint is null again, so
                    // this call reconnects through the container kept from the constructor.
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_ExitDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// GotFocus handlers follow the same path. Removing one later unadvises only its own helper
        /// and leaves handlers for other events connected.
        /// </summary>
        public void add_GotFocus(_ToggleButtonEvents_GotFocusEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                // Example: if Advise returns 5, helper.m_dwCookie becomes 5, and remove_GotFocus
                // or Dispose later passes 5 to Unadvise.
                helper.m_dwCookie = pdwCookie;
                helper.m_GotFocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// KeyDown handlers use the same path. Because each add appends while holding the lock, the
        /// list order is the order in which adds completed.
        /// </summary>
        public void add_KeyDown(_ToggleButtonEvents_KeyDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                // Only the KeyDown slot is set; this provider never assigns this helper's other
                // delegate slots.
                helper.m_KeyDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// KeyPress registration. The helper stays advised until a matching remove_KeyPress or
        /// Dispose unadvises it.
        /// </summary>
        public void add_KeyPress(_ToggleButtonEvents_KeyPressEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_KeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// KeyUp registration, the same shape as the other adds. A change to the add sequence has
        /// to be repeated in all of them to keep the list and cookies consistent.
        /// </summary>
        public void add_KeyUp(_ToggleButtonEvents_KeyUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_KeyUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// LostFocus registration. If the lookup in Init throws, the exception reaches the caller
        /// and nothing is listed or advised.
        /// </summary>
        public void add_LostFocus(_ToggleButtonEvents_LostFocusEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_LostFocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// MouseDown registration. The delegate is stored as given, so remove_MouseDown must
        /// receive an equal delegate to detach it.
        /// </summary>
        public void add_MouseDown(_ToggleButtonEvents_MouseDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// MouseMove registration. As with every event, each handler adds one connection on the
        /// control's connection point.
        /// </summary>
        public void add_MouseMove(_ToggleButtonEvents_MouseMoveEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// MouseUp registration, the last of the add methods. It shares Init and the helper list
        /// with all the others.
        /// </summary>
        public void add_MouseUp(_ToggleButtonEvents_MouseUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                _ToggleButtonEvents_SinkHelper helper = new _ToggleButtonEvents_SinkHelper();
                int pdwCookie = 0;
                this.m_ConnectionPoint.Advise(helper, out pdwCookie);
                helper.m_dwCookie = pdwCookie;
                helper.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Only stores the container; nothing is looked up or advised until the first add.
        /// </summary>
        public _ToggleButtonEvents_EventProvider(object pContainer)
        {
            // The cast throws InvalidCastException when the object does not support
            // IConnectionPointContainer. A null argument passes the cast and fails only when Init
            // calls FindConnectionPoint.
            this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) pContainer;
        }

        /// <summary>
        /// Unadvises every listed helper, releases the connection point and clears both fields. If
        /// nothing was connected, or Dispose already ran, m_ConnectionPoint is null and only
        /// SuppressFinalize runs. The container is kept, so a later add reconnects.
        /// </summary>
        public void Dispose()
        {
            // Takes the same monitor as the add and remove methods, so the list cannot change
            // while it is being walked.
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Helpers are unadvised in add order with their stored cookies. If an Unadvise
                    // throws, the loop stops and the connection point is neither released nor
                    // cleared.
                    foreach (_ToggleButtonEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // ReleaseComObject drops this runtime wrapper's reference to the connection
                    // point. The field is then nulled so no later call uses the released wrapper.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // A null list makes every remove_ method a no-op until an add runs Init again.
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and only tells the runtime not to run a finalizer for this
            // instance.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Detaches the first helper whose AfterUpdate delegate equals handler. If the handler was
        /// added twice, one call removes only one registration; an unknown handler changes nothing.
        /// </summary>
        public void remove_AfterUpdate(_ToggleButtonEvents_AfterUpdateEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // The list is null when nothing was added, after the last remove, or after
                // Dispose; the call then returns without touching the connection point.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is read before any removal, so it still includes the helper about to
                    // be removed.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Helpers for other events have a null AfterUpdate delegate; the null
                            // check skips them and keeps Equals from being called on null.
                            if ((helper.m_AfterUpdateDelegate != null) && helper.m_AfterUpdateDelegate.Equals(handler))
                            {
                                // The helper leaves the list before Unadvise, so if Unadvise
                                // throws, Dispose will not try to unadvise it again.
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count <= 1 means the helper just removed was the only one, for
                                // any event. Example: with list [Click, AfterUpdate], removing
                                // AfterUpdate sees count 2 and keeps the connection; a later
                                // remove_Click sees count 1 and releases it.
                                if (count <= 1)
                                {
                                    // With no helpers left, the connection point is released and
                                    // both fields are nulled. This returns the provider to its
                                    // state before Init, so the next add looks it up again.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed; a duplicate registration of the
                                // same handler stays advised.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same scan as remove_AfterUpdate, matching on the BeforeUpdate delegate only.
        /// </summary>
        public void remove_BeforeUpdate(_ToggleButtonEvents_BeforeUpdateEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    // Worked case: two adds of h give [h, h]. The first call removes index 0 with
                    // count 2 and keeps the connection. The second call removes the remaining
                    // helper with count 1 and releases it.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_BeforeUpdateDelegate != null) && helper.m_BeforeUpdateDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one Click handler. A null handler never matches, because helpers with a null
        /// Click delegate are skipped before Equals is called.
        /// </summary>
        public void remove_Click(_ToggleButtonEvents_ClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            // Delegate Equals compares target and method (and for multicast, the
                            // whole invocation list). A newly created delegate for the same method
                            // and instance therefore still matches.
                            if ((helper.m_ClickDelegate != null) && helper.m_ClickDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one DblClick handler with the same first-match scan. The lock stops a
        /// concurrent add from appending while indices are being read.
        /// </summary>
        public void remove_DblClick(_ToggleButtonEvents_DblClickEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    // The list can exist yet be empty when Init ran but the following Advise
                    // threw; the 0 < count guard skips the do-while in that case.
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_DblClickDelegate != null) && helper.m_DblClickDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one Enter handler. The index advances only on a miss and the loop exits right
        /// after a hit, so at most one helper is removed per call.
        /// </summary>
        public void remove_Enter(_ToggleButtonEvents_EnterEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            // The ArrayList holds plain objects, so each entry is cast back to the
                            // helper type that the add methods put in.
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_EnterDelegate != null) && helper.m_EnterDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one Exit handler. If the handler was never added, the loop visits every helper
        /// and returns with the list and connection unchanged.
        /// </summary>
        public void remove_Exit(_ToggleButtonEvents_ExitEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_ExitDelegate != null) && helper.m_ExitDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie stored by add_Exit selects which connection to drop;
                                // the other helpers' connections stay in place.
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one GotFocus handler. Handlers for other events are unaffected unless this was
        /// the last helper overall, in which case the shared connection point is released.
        /// </summary>
        public void remove_GotFocus(_ToggleButtonEvents_GotFocusEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_GotFocusDelegate != null) && helper.m_GotFocusDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: with list [GotFocus], count 1 and a match at index 0,
                                // RemoveAt empties the list, Unadvise runs, then count 1 <= 1
                                // triggers the release.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one KeyDown handler with the same scan and release rule as the other remove
        /// methods.
        /// </summary>
        public void remove_KeyDown(_ToggleButtonEvents_KeyDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            // Worked case: with list [Click, KeyDown] and count 2, index 0 has a
                            // null KeyDown delegate and is skipped. Index 1 matches, RemoveAt(1)
                            // and Unadvise run, and count 2 keeps the connection.
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_KeyDownDelegate != null) && helper.m_KeyDownDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one KeyPress handler. Exceptions from Unadvise or ReleaseComObject propagate
        /// after the finally block releases the lock.
        /// </summary>
        public void remove_KeyPress(_ToggleButtonEvents_KeyPressEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_KeyPressDelegate != null) && helper.m_KeyPressDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Releasing only when the list empties keeps the single
                                    // connection point alive while any event still has a handler.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one KeyUp handler; a call after Dispose finds a null list and does nothing.
        /// </summary>
        public void remove_KeyUp(_ToggleButtonEvents_KeyUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_KeyUpDelegate != null) && helper.m_KeyUpDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // The break is also needed because RemoveAt shifted later entries
                                // down. Scanning on up to the original count would run past the
                                // end of the list.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one LostFocus handler; the search is linear in the number of helpers across all
        /// events.
        /// </summary>
        public void remove_LostFocus(_ToggleButtonEvents_LostFocusEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_LostFocusDelegate != null) && helper.m_LostFocusDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one MouseDown handler. Removal goes by delegate equality, so equal delegates
        /// added twice cannot be told apart, and the earlier-added helper is removed first.
        /// </summary>
        public void remove_MouseDown(_ToggleButtonEvents_MouseDownEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseDownDelegate != null) && helper.m_MouseDownDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one MouseMove handler. Like all removes, it leaves m_ConnectionPointContainer
        /// alone, so a later add can reconnect.
        /// </summary>
        public void remove_MouseMove(_ToggleButtonEvents_MouseMoveEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseMoveDelegate != null) && helper.m_MouseMoveDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Detaches one MouseUp handler, the last of the remove methods. All of them must keep the
        /// same order of RemoveAt, Unadvise and release so the list, cookies and connection point
        /// stay in step.
        /// </summary>
        public void remove_MouseUp(_ToggleButtonEvents_MouseUpEventHandler handler)
        {
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    int count = this.m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _ToggleButtonEvents_SinkHelper helper = (_ToggleButtonEvents_SinkHelper) this.m_aEventSinkHelpers[index];
                            if ((helper.m_MouseUpDelegate != null) && helper.m_MouseUpDelegate.Equals(handler))
                            {
                                this.m_aEventSinkHelpers.RemoveAt(index);
                                this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // This is the same teardown Dispose performs: release the
                                    // wrapper, then null both fields.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
            finally
            {
                // The lock is released whether the scan matched, missed or threw, as long as it
                // was acquired.
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }
    }
}
