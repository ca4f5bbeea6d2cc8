/*
 * Connects .NET handlers for five COM connection-point events (Updated, Enter, Exit, GotFocus and
 * LostFocus) to the COM object given to the constructor. Adding the first handler calls Init,
 * which finds the connection point. Each handler added after that gets its own sink helper,
 * advised separately and kept in one shared list with its cookie. Removing the last helper across
 * all five events, or calling Dispose, unadvises and releases the connection point and drops the
 * list, so a later add starts over through Init. Every accessor and Dispose lock this instance, so
 * they run one at a time.
 */
namespace Access {
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed class _CustomControlEvents_EventProvider : _CustomControlEvents_Event, IDisposable {
        /// <summary>
        /// Set once by the constructor and never cleared; Init asks it again for the connection
        /// point each time the previous one has been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler, for all five events together, in the order they
        /// were added; it is null before the first add and after release, and remove then does
        /// nothing.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null until the first add and again after release; add uses null as the signal to call
        /// Init, and Dispose uses it to decide whether anything is still advised.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs under the instance lock from an add accessor, and only while m_ConnectionPoint is
        /// null; the list is then also null, so replacing it with a new empty list discards no
        /// helpers.
        /// </summary>
        private void Init () {
            IConnectionPoint tmp;
            tmp = null;
            Guid g;
            // These 16 bytes build the interface identifier handed to FindConnectionPoint, in the
            // byte order the Guid byte-array constructor expects.
            byte[] tmp_arr = new byte[16];
            tmp_arr[0] = 82;
            tmp_arr[1] = 67;
            tmp_arr[2] = 158;
            tmp_arr[3] = 188;
            tmp_arr[4] = 55;
            tmp_arr[5] = 240;
            tmp_arr[6] = 205;
            tmp_arr[7] = 17;
            tmp_arr[8] = 135;
            tmp_arr[9] = 1;
            tmp_arr[10] = 0;
            tmp_arr[11] = 170;
            tmp_arr[12] = 0;
            tmp_arr[13] = 63;
            tmp_arr[14] = 15;
            tmp_arr[15] = 7;
            g = new Guid(tmp_arr);
            // The result goes through tmp and reaches the field only afterward, so if
            // FindConnectionPoint throws, both fields stay null and the next add retries Init.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref g, out tmp);
            this.m_ConnectionPoint = tmp;
            this.m_aEventSinkHelpers = new ArrayList();
        }
        
        /// <summary>
        /// Each handler added here becomes its own sink helper advised on the shared connection
        /// point; only the helper's Updated delegate is set, so remove accessors of the other
        /// events never match it.
        /// </summary>
        public event _CustomControlEvents_UpdatedEventHandler Updated {
            add {
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                int tmp_dwCookie;
                // Monitor.Enter sets this flag only once the lock is held, so the finally block
                // releases only a lock that was actually taken, even if Init or Advise throws.
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    // Null either before the first add or after the last remove or Dispose; in
                    // every case Init reconnects and starts a fresh helper list.
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    tmp_sinkHelper = new _CustomControlEvents_SinkHelper();
                    tmp_dwCookie = 0;
                    // Advise runs before the helper joins the list, so if it throws, the list
                    // never holds a helper without a cookie and the exception reaches the caller
                    // after the lock is released.
                    this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_dwCookie);
                    // The cookie is the only handle Unadvise accepts later, so remove and Dispose
                    // depend on it being stored here.
                    tmp_sinkHelper.m_dwCookie = tmp_dwCookie;
                    tmp_sinkHelper.m_UpdatedDelegate = value;
                    // Adding the same delegate twice makes two helpers and two advisements; each
                    // later remove takes out only the first match, so it takes two removes to
                    // detach both.
                    this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
            // Scans helpers in insertion order for the first whose Updated delegate equals value;
            // a value never added, or a call while the list is null, changes nothing.
            remove {
                int tmp_count;
                int tmp_index;
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_aEventSinkHelpers != null)) {
                        // This count covers helpers of all five events and is read before removal,
                        // so it decides whether the connection point survives.
                        tmp_count = this.m_aEventSinkHelpers.Count;
                        tmp_index = 0;
                        if ((0 < tmp_count)) {
                            do  {
                                tmp_sinkHelper = ((_CustomControlEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                                if (((tmp_sinkHelper.m_UpdatedDelegate != null) 
                                            && tmp_sinkHelper.m_UpdatedDelegate.Equals(value))) {
                                    // The helper leaves the list before Unadvise runs, so if
                                    // Unadvise throws, the list no longer refers to it.
                                    this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                                    this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                                    // Example: with three helpers, matching at index 1 leaves two
                                    // and keeps the connection point; with a single helper the
                                    // count is 1, this test fails, and the code below releases the
                                    // connection point.
                                    if ((tmp_count > 1)) {
                                        break;
                                    }
                                    // Unadvise above must come first because it needs the
                                    // connection point; after release both fields go null
                                    // together, which Init and Dispose rely on.
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                tmp_index = (tmp_index + 1);
                            }
                            while ((tmp_index < tmp_count));
                        }
                    }
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same add and remove scheme as Updated, with the handler stored in and matched by the
        /// helper's Enter delegate field.
        /// </summary>
        public event _CustomControlEvents_EnterEventHandler Enter {
            add {
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                int tmp_dwCookie;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    tmp_sinkHelper = new _CustomControlEvents_SinkHelper();
                    tmp_dwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_dwCookie);
                    tmp_sinkHelper.m_dwCookie = tmp_dwCookie;
                    // Only the Enter field is set, so this helper is matched solely by Enter's
                    // remove accessor.
                    tmp_sinkHelper.m_EnterDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
            remove {
                int tmp_count;
                int tmp_index;
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_aEventSinkHelpers != null)) {
                        tmp_count = this.m_aEventSinkHelpers.Count;
                        tmp_index = 0;
                        if ((0 < tmp_count)) {
                            do  {
                                tmp_sinkHelper = ((_CustomControlEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                                // Helpers added for other events have a null Enter field and are
                                // skipped by this test.
                                if (((tmp_sinkHelper.m_EnterDelegate != null) 
                                            && tmp_sinkHelper.m_EnterDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                                    this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                                    // The count spans all events, so removing an Enter handler
                                    // keeps the connection point while handlers for any other
                                    // event remain.
                                    if ((tmp_count > 1)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                tmp_index = (tmp_index + 1);
                            }
                            while ((tmp_index < tmp_count));
                        }
                    }
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same add and remove scheme as Updated, with the handler held in the helper's Exit
        /// delegate field.
        /// </summary>
        public event _CustomControlEvents_ExitEventHandler Exit {
            add {
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                int tmp_dwCookie;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    tmp_sinkHelper = new _CustomControlEvents_SinkHelper();
                    tmp_dwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_dwCookie);
                    tmp_sinkHelper.m_dwCookie = tmp_dwCookie;
                    tmp_sinkHelper.m_ExitDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
            remove {
                int tmp_count;
                int tmp_index;
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_aEventSinkHelpers != null)) {
                        tmp_count = this.m_aEventSinkHelpers.Count;
                        tmp_index = 0;
                        if ((0 < tmp_count)) {
                            do  {
                                tmp_sinkHelper = ((_CustomControlEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                                // Delegate equality compares target and method, so a new delegate
                                // built from the same method and target still removes the earlier
                                // registration.
                                if (((tmp_sinkHelper.m_ExitDelegate != null) 
                                            && tmp_sinkHelper.m_ExitDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                                    this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                                    // When this was the last helper overall, the code below
                                    // releases the connection point even if other events once had
                                    // handlers that were already removed.
                                    if ((tmp_count > 1)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                tmp_index = (tmp_index + 1);
                            }
                            while ((tmp_index < tmp_count));
                        }
                    }
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same add and remove scheme as Updated, with the handler held in the helper's GotFocus
        /// delegate field.
        /// </summary>
        public event _CustomControlEvents_GotFocusEventHandler GotFocus {
            add {
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                int tmp_dwCookie;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    tmp_sinkHelper = new _CustomControlEvents_SinkHelper();
                    tmp_dwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_dwCookie);
                    tmp_sinkHelper.m_dwCookie = tmp_dwCookie;
                    tmp_sinkHelper.m_GotFocusDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
            remove {
                int tmp_count;
                int tmp_index;
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_aEventSinkHelpers != null)) {
                        tmp_count = this.m_aEventSinkHelpers.Count;
                        tmp_index = 0;
                        if ((0 < tmp_count)) {
                            do  {
                                tmp_sinkHelper = ((_CustomControlEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                                // A helper added for GotFocus is found only here; removing an
                                // unknown delegate lets the loop reach the count and exit without
                                // changes.
                                if (((tmp_sinkHelper.m_GotFocusDelegate != null) 
                                            && tmp_sinkHelper.m_GotFocusDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                                    this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                                    if ((tmp_count > 1)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                tmp_index = (tmp_index + 1);
                            }
                            while ((tmp_index < tmp_count));
                        }
                    }
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// Same add and remove scheme as Updated, with the handler held in the helper's LostFocus
        /// delegate field.
        /// </summary>
        public event _CustomControlEvents_LostFocusEventHandler LostFocus {
            add {
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                int tmp_dwCookie;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_ConnectionPoint == null)) {
                        this.Init();
                    }
                    tmp_sinkHelper = new _CustomControlEvents_SinkHelper();
                    tmp_dwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_dwCookie);
                    tmp_sinkHelper.m_dwCookie = tmp_dwCookie;
                    tmp_sinkHelper.m_LostFocusDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
            remove {
                int tmp_count;
                int tmp_index;
                _CustomControlEvents_SinkHelper tmp_sinkHelper;
                bool tmp_lockTaken = default;
                try {
                    Monitor.Enter(this, ref tmp_lockTaken);
                    if ((this.m_aEventSinkHelpers != null)) {
                        tmp_count = this.m_aEventSinkHelpers.Count;
                        tmp_index = 0;
                        if ((0 < tmp_count)) {
                            do  {
                                tmp_sinkHelper = ((_CustomControlEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                                if (((tmp_sinkHelper.m_LostFocusDelegate != null) 
                                            && tmp_sinkHelper.m_LostFocusDelegate.Equals(value))) {
                                    this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                                    this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                                    // As in the other events, the connection point is kept while
                                    // at least one other helper remains in the shared list.
                                    if ((tmp_count > 1)) {
                                        break;
                                    }
                                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                    break;
                                }
                                tmp_index = (tmp_index + 1);
                            }
                            while ((tmp_index < tmp_count));
                        }
                    }
                }
                finally {
                    if (tmp_lockTaken) {
                        Monitor.Exit(this);
                    }
                }
            }
        }
        
        /// <summary>
        /// The explicit cast throws InvalidCastException when a does not support
        /// IConnectionPointContainer; no connection is made here, only when the first handler is
        /// added.
        /// </summary>
        public _CustomControlEvents_EventProvider(object a) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(a));
        }

        /// <summary>
        /// Unadvises the helpers still advised and releases the connection point, as removing the
        /// last handler does, then suppresses finalization.
        /// </summary>
        public void Dispose () {
            // Locks the same object as the event accessors, so Dispose cannot interleave with an
            // add or remove that is in progress.
            lock (this) {
                // A null connection point means nothing is advised (no handler was added, the last
                // one was removed, or Dispose already ran), so a repeated Dispose skips this
                // block.
                if (this.m_ConnectionPoint != null) {
                    // The list stays unchanged during the loop; each cookie is unadvised in
                    // insertion order, and the whole list is dropped only after every helper is
                    // done.
                    foreach (_CustomControlEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Leaves the instance in the same state as after the last remove, so a later
                    // add would call Init and connect again.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
