/*
 * Connects .NET delegates to the COM connection-point events of one command-button source object.
 * The constructor stores the source's connection-point container. The first add call runs Init,
 * which finds the connection point and creates the helper list. Each add creates a new sink
 * helper, advises it, and keeps it with its cookie and one delegate. Each remove finds the first
 * helper holding an equal delegate and unadvises it; if that was the last helper, it releases the
 * connection point so a later add starts over through Init. All add, remove and Dispose calls run
 * under a monitor lock on this instance.
 */
namespace Access {
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;
    using System.Collections;
    using System.Threading;
    internal sealed partial class _CommandButtonEvents_EventProvider : _CommandButtonEvents_Event, System.IDisposable {
        
        /// <summary>
        /// Set once by the constructor and read only by Init. It survives resets of the other two
        /// fields, so Init can run again after the last handler is removed or after Dispose.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper for each successful add, in the order they were added. It is null
        /// until the first add, and null again after the last helper is removed or Dispose runs. It
        /// is set and cleared together with m_ConnectionPoint.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means nothing is connected. The add methods test it to decide whether Init must
        /// run, and Dispose tests it to decide whether there is anything to unadvise.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for a fixed interface id and starts an empty helper list.
        /// It is called only from the add methods, under the lock, and only while m_ConnectionPoint
        /// is null, so it never replaces a live connection point.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // The interface id is built from a fixed 16-byte table and passed by reference, as
            // FindConnectionPoint requires. Changing any byte selects a different connection
            // point.
            System.Guid iid = new System.Guid(new byte[] {
                        69,
                        67,
                        158,
                        188,
                        55,
                        240,
                        205,
                        17,
                        135,
                        1,
                        0,
                        170,
                        0,
                        63,
                        15,
                        7});
            // A failing HRESULT from the container surfaces as an exception. Both fields stay
            // unset, the calling add method's finally block releases the lock, and the next add
            // tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref iid, out pConnectionPoint);
            this.m_ConnectionPoint = pConnectionPoint;
            // The list is created only after the lookup returns, so the list and the connection
            // point appear together.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }

        /// <summary>
        /// Registers a handler for Click. Every call advises a separate sink, even for a delegate
        /// that is already registered. Adding the same delegate twice therefore leaves two advised
        /// sinks, and undoing it takes two removes.
        /// </summary>
        public void add_Click(_CommandButtonEvents_ClickEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            // lockTaken lets the finally block call Monitor.Exit only when Monitor.Enter actually
            // completed.
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                // Connects lazily: the first add, or the first add after the last remove or after
                // Dispose, does the lookup.
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                // Advise runs before the helper is stored anywhere. If it throws, the helper is
                // dropped and the list is left unchanged.
                this.m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie identifies this one advisement. The remove methods and Dispose pass
                // it back to Unadvise.
                helper.m_dwCookie = cookie;
                helper.m_ClickDelegate = handler;
                // Only helpers whose Advise succeeded reach the list, so every entry carries a
                // cookie returned by the source.
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first registration of handler for Click. Nothing changes for a handler that
        /// was never added, for a null handler, or for a call made before any add: either the list
        /// is null or no helper's delegate equals the handler.
        /// </summary>
        public void remove_Click(_CommandButtonEvents_ClickEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                // A null list means nothing is connected, so there is nothing to remove.
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    // count is read once before the loop. That is enough because the loop exits
                    // right after the single RemoveAt, before the shrunken list is indexed again.
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        // Delegate equality compares target and method, so a new delegate built
                        // from the same method and object still matches. Helpers registered for
                        // other events hold null here and are skipped.
                        if (((helper.m_ClickDelegate != null) 
                                    && helper.m_ClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the stored cookie stops the source calling this
                            // helper. The helper was already taken out of the list above.
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // count is the size before removal, so count > 1 means other helpers
                            // remain and the connection point stays. For example, with 3 helpers,
                            // removing one leaves 2 and the loop breaks here.
                            if ((count > 1)) {
                                break;
                            }
                            // Reached only when count was 1, so the list is now empty. The
                            // connection point is released and both fields are reset. For example,
                            // adding one handler and then removing it returns the provider to its
                            // just-constructed state, and the next add runs Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern as add_Click, but the delegate goes into m_EnterDelegate. Helpers for
        /// different events share the one connection point, and each keeps its own cookie.
        /// </summary>
        public void add_Enter(_CommandButtonEvents_EnterEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_EnterDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same as remove_Click, but matches on m_EnterDelegate. The last-helper check counts
        /// helpers of every event, so removing the only Enter handler keeps the connection point
        /// while handlers for other events remain.
        /// </summary>
        public void remove_Enter(_CommandButtonEvents_EnterEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_EnterDelegate != null) 
                                    && helper.m_EnterDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            // For example, with a Click helper and an Enter helper listed, count
                            // is 2. Removing the Enter one breaks here and leaves the Click helper
                            // connected.
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers an Exit handler. The lock covers Init, Advise and the list update together, so
        /// two concurrent adds cannot both run Init or interleave changes to the list.
        /// </summary>
        public void add_Exit(_CommandButtonEvents_ExitEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_ExitDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes only one matching helper per call. If the same Exit handler was added twice, the
        /// second registration stays advised until another remove.
        /// </summary>
        public void remove_Exit(_CommandButtonEvents_ExitEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_ExitDelegate != null) 
                                    && helper.m_ExitDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a GotFocus handler. Several adds for the same event each get their own helper
        /// and cookie; no multicast delegate is built here.
        /// </summary>
        public void add_GotFocus(_CommandButtonEvents_GotFocusEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_GotFocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// The search walks the list from the front, so the oldest registration of an equal
        /// delegate is removed first.
        /// </summary>
        public void remove_GotFocus(_CommandButtonEvents_GotFocusEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_GotFocusDelegate != null) 
                                    && helper.m_GotFocusDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a LostFocus handler. A null handler is still advised and listed, but no remove
        /// can match it, so its helper stays until Dispose.
        /// </summary>
        public void add_LostFocus(_CommandButtonEvents_LostFocusEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_LostFocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Runs under the same lock as the adds, so the list cannot change between finding the
        /// index and calling RemoveAt.
        /// </summary>
        public void remove_LostFocus(_CommandButtonEvents_LostFocusEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_LostFocusDelegate != null) 
                                    && helper.m_LostFocusDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a DblClick handler. The connection point is shared with every other event, so
        /// only the first add of any kind runs Init.
        /// </summary>
        public void add_DblClick(_CommandButtonEvents_DblClickEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same removal as remove_Click. After the final helper goes, the list is null, so a later
        /// remove for any event stops at the null-list check.
        /// </summary>
        public void remove_DblClick(_CommandButtonEvents_DblClickEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_DblClickDelegate != null) 
                                    && helper.m_DblClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a MouseDown handler. The cookie stored in the helper is always the one Advise
        /// returned, never the initial 0, because an exception from Advise skips the assignment.
        /// </summary>
        public void add_MouseDown(_CommandButtonEvents_MouseDownEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// For example, with the list [Click helper, MouseDown helper h], count is 2 and index 1
        /// matches. RemoveAt(1) and Unadvise with h's cookie run, then 2 &gt; 1 breaks the loop
        /// with the Click helper still connected.
        /// </summary>
        public void remove_MouseDown(_CommandButtonEvents_MouseDownEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_MouseDownDelegate != null) 
                                    && helper.m_MouseDownDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a MouseMove handler, with the same lazy Init and one advisement per call.
        /// </summary>
        public void add_MouseMove(_CommandButtonEvents_MouseMoveEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one MouseMove registration. An unmatched handler leaves both the list and the
        /// connection point untouched.
        /// </summary>
        public void remove_MouseMove(_CommandButtonEvents_MouseMoveEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_MouseMoveDelegate != null) 
                                    && helper.m_MouseMoveDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a MouseUp handler. If Init or Advise throws, the exception propagates after
        /// the finally block has released the lock.
        /// </summary>
        public void add_MouseUp(_CommandButtonEvents_MouseUpEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one MouseUp registration, and releases the connection point when the list held
        /// only that helper.
        /// </summary>
        public void remove_MouseUp(_CommandButtonEvents_MouseUpEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_MouseUpDelegate != null) 
                                    && helper.m_MouseUpDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a KeyDown handler in a helper of its own, advised separately from every other
        /// helper.
        /// </summary>
        public void add_KeyDown(_CommandButtonEvents_KeyDownEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first KeyDown helper whose delegate equals handler. Helpers for other events
        /// are never matched, even if they wrap the same method.
        /// </summary>
        public void remove_KeyDown(_CommandButtonEvents_KeyDownEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_KeyDownDelegate != null) 
                                    && helper.m_KeyDownDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a KeyPress handler. The helper list may already hold helpers for any mix of
        /// events.
        /// </summary>
        public void add_KeyPress(_CommandButtonEvents_KeyPressEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one KeyPress registration under the monitor lock and leaves the other helpers'
        /// cookies valid.
        /// </summary>
        public void remove_KeyPress(_CommandButtonEvents_KeyPressEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_KeyPressDelegate != null) 
                                    && helper.m_KeyPressDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a KeyUp handler, advising a new sink whose cookie is kept for the later remove
        /// or Dispose.
        /// </summary>
        public void add_KeyUp(_CommandButtonEvents_KeyUpEventHandler handler) {
            _CommandButtonEvents_SinkHelper helper;
            int cookie = 0;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                helper = new _CommandButtonEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                helper.m_KeyUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(helper);
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes one KeyUp registration. When it was the only helper of any kind, the provider
        /// disconnects completely.
        /// </summary>
        public void remove_KeyUp(_CommandButtonEvents_KeyUpEventHandler handler) {
            int count;
            int i;
            _CommandButtonEvents_SinkHelper helper;
            bool lockTaken = false;
            try {
                System.Threading.Monitor.Enter(this);
                lockTaken = true;
                if ((this.m_aEventSinkHelpers != null)) {
                    count = this.m_aEventSinkHelpers.Count;
                    for (i = 0; (i < count); i = (i + 1)) {
                        helper = ((_CommandButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[i]));
                        if (((helper.m_KeyUpDelegate != null) 
                                    && helper.m_KeyUpDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(i);
                            this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                            if ((count > 1)) {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                if (lockTaken) {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Casting a COM object to this interface queries it for IConnectionPointContainer and
        /// throws InvalidCastException if the object does not support it. A null container passes
        /// the cast and fails only at the first add, inside Init. No connection is made here.
        /// </summary>
        public _CommandButtonEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }

        /// <summary>
        /// Unadvises every remaining helper and releases the connection point. A second call, or a
        /// call on a provider with no handlers, finds m_ConnectionPoint null and skips that work.
        /// </summary>
        public void Dispose() {
            // lock(this) takes the same monitor the add and remove methods enter, so disposal
            // cannot interleave with them.
            lock (this) {
                if (this.m_ConnectionPoint != null) {
                    // Helpers of every event are unadvised through their own cookies. The list is
                    // not emptied entry by entry; it is dropped below.
                    foreach (_CommandButtonEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // After the release the provider is back in its constructed state, so an add
                    // after Dispose runs Init and connects again.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock, even when nothing was connected.
            System.GC.SuppressFinalize(this);
        }
    }
}
