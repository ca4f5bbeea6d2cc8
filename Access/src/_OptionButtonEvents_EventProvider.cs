/*
 * Subscribes managed delegates to a COM object's option-button events through the standard
 * connection-point protocol. The constructor only stores the event source. The first add_ call
 * locks the instance, runs Init to look up the connection point and create the helper list, then
 * advises a new sink helper that carries just that one delegate, and stores the helper with its
 * cookie. Each remove_ call unadvises the first helper holding an equal delegate. When that helper
 * was the last one, it also releases the connection point and nulls both fields, so the next add
 * starts over with Init. Dispose unadvises whatever helpers remain, and every one of these paths
 * locks on the instance's own monitor.
 */
namespace Access {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    
    
    internal sealed partial class _OptionButtonEvents_EventProvider : _OptionButtonEvents_Event, IDisposable {
        
        /// <summary>
        /// Event source cast once in the constructor. Init asks it for the connection point
        /// whenever m_ConnectionPoint is null, so the same container serves every reconnect for the
        /// life of the provider.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink helper per successful add, in the order they were added, each with its
        /// Advise cookie and one delegate slot assigned. It is null before the first add and again
        /// after the last remove or Dispose, and the remove methods treat null as meaning nothing
        /// is subscribed.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Set in Init together with the helper list and cleared together with it, so a null value
        /// here is what tells the add methods to connect again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the event interface identified by the GUID below and
        /// starts an empty helper list. Callers run it only under the instance lock and only when
        /// m_ConnectionPoint is null.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tempConnectionPoint = null;
            // The bytes are read in Guid(byte[]) field order and select which outgoing interface's
            // connection point is requested; every sink helper passed to Advise later must
            // implement that same interface for the connection point to accept it.
            System.Guid tmpGUID = new System.Guid(new System.Byte[] {
                        70,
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
            // If the lookup throws, neither field is assigned, so the exception leaves the calling
            // add method and a later add simply tries Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpGUID, out tempConnectionPoint);
            this.m_ConnectionPoint = tempConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Connects lazily on the first subscription of any event kind, then advises a new helper
        /// for this handler alone, so every handler gets its own COM subscription and cookie. For
        /// example, adding a Click handler and then a KeyUp handler makes two Advise calls and
        /// leaves two helpers in the list. Adding the same handler twice creates two helpers and
        /// takes two removes to undo.
        /// </summary>
        public void add_Click(_OptionButtonEvents_ClickEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            // Add, remove and Dispose all lock on this same instance (lock(this) in Dispose uses
            // the same monitor), so Init, Advise and list changes from different threads cannot
            // interleave.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                // If Advise throws, the helper never reaches the list and the finally block still
                // releases the lock.
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                // The cookie is stored on the helper because Unadvise, in the remove methods and
                // Dispose, needs it to end exactly this subscription.
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_ClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes only the first helper whose Click slot equals handler, where Delegate.Equals
        /// compares target and method. It then unadvises just that subscription. Nothing happens if
        /// no add ever ran, if the list was already released, or if no helper matches; helpers for
        /// other event kinds are skipped because their Click slot is null.
        /// </summary>
        public void remove_Click(_OptionButtonEvents_ClickEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    // tmp_count is the size before removal and decides whether other subscriptions
                    // remain. The loop never continues after a RemoveAt, so the index shift it
                    // causes does not matter.
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_ClickDelegate != null) 
                                    && tmp_sinkHelper.m_ClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            // Worked example: with helpers [Click, KeyUp], removing Click sees
                            // tmp_count 2, leaves [KeyUp] and keeps the connection point. Removing
                            // KeyUp afterwards sees tmp_count 1 and falls through to the release
                            // below.
                            if ((tmp_count > 1)) {
                                break;
                            }
                            // Releasing the wrapper and nulling both fields returns the provider
                            // to its constructed state, so a later add runs Init again and gets a
                            // new connection point.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same pattern as the Click subscription, but the handler goes into the helper's
        /// BeforeUpdate slot and no other slot is assigned here. The helper is advised for the
        /// whole event interface, yet it carries a handler for this one event only.
        /// </summary>
        public void add_BeforeUpdate(_OptionButtonEvents_BeforeUpdateEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_BeforeUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matching looks at the BeforeUpdate slot only, so a handler instance also subscribed to
        /// another event stays subscribed there. Each event kind has to be removed through its own
        /// remove method.
        /// </summary>
        public void remove_BeforeUpdate(_OptionButtonEvents_BeforeUpdateEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_BeforeUpdateDelegate != null) 
                                    && tmp_sinkHelper.m_BeforeUpdateDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            // A count above one means at least one helper of some event kind is
                            // still in the list after RemoveAt. For example, removing a
                            // BeforeUpdate helper from a list of three leaves two, and the
                            // connection point stays open.
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Whether to connect is decided by the null check on m_ConnectionPoint, not on the list.
        /// After the last remove or after Dispose both are null, so subscribing again reconnects
        /// from scratch.
        /// </summary>
        public void add_AfterUpdate(_OptionButtonEvents_AfterUpdateEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_AfterUpdateDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removing a handler that was never added, or removing after Dispose, finds either no
        /// match or a null list and returns without any COM call.
        /// </summary>
        public void remove_AfterUpdate(_OptionButtonEvents_AfterUpdateEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_AfterUpdateDelegate != null) 
                                    && tmp_sinkHelper.m_AfterUpdateDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            // The helper has already left the list when Unadvise runs. If Unadvise
                            // throws, the lock is still released by finally, and the connection
                            // point is neither released nor nulled even when this was the last
                            // helper.
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Each helper stays advised on the COM object until its cookie is unadvised, so every
        /// Enter subscription made here is ended only by remove_Enter or by Dispose.
        /// </summary>
        public void add_Enter(_OptionButtonEvents_EnterEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_EnterDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Enter(_OptionButtonEvents_EnterEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_EnterDelegate != null) 
                                    && tmp_sinkHelper.m_EnterDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
                                break;
                            }
                            // Reached only when the removed helper was the sole entry.
                            // ReleaseComObject drops this wrapper's reference to the connection
                            // point, and the nulling that follows keeps later calls from using the
                            // released wrapper.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Advise is called while the instance lock is held, so a concurrent remove or Dispose
        /// waits until this Exit helper is fully recorded with its cookie.
        /// </summary>
        public void add_Exit(_OptionButtonEvents_ExitEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_ExitDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Of two equal Exit handlers added separately, only the earlier helper is removed per
        /// call; for example, after two adds the list holds two matching helpers, and the first
        /// call leaves the second one advised.
        /// </summary>
        public void remove_Exit(_OptionButtonEvents_ExitEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_ExitDelegate != null) 
                                    && tmp_sinkHelper.m_ExitDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The helper is added to the list only after Advise succeeds and the cookie and GotFocus
        /// slot are set, so every listed helper can be unadvised by its cookie.
        /// </summary>
        public void add_GotFocus(_OptionButtonEvents_GotFocusEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_GotFocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Matching starts at index 0 each call, so removals of a GotFocus handler take the oldest
        /// matching subscription first.
        /// </summary>
        public void remove_GotFocus(_OptionButtonEvents_GotFocusEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_GotFocusDelegate != null) 
                                    && tmp_sinkHelper.m_GotFocusDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
                                break;
                            }
                            // Once released, any later remove finds m_aEventSinkHelpers null and
                            // does nothing until an add reconnects.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The LostFocus slot is set after Advise has already returned, and the helper is listed
        /// only once both steps have finished.
        /// </summary>
        public void add_LostFocus(_OptionButtonEvents_LostFocusEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_LostFocusDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A null handler matches nothing, since the test first requires the LostFocus slot to be
        /// non-null and then calls Equals with the null argument, which returns false.
        /// </summary>
        public void remove_LostFocus(_OptionButtonEvents_LostFocusEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_LostFocusDelegate != null) 
                                    && tmp_sinkHelper.m_LostFocusDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A new helper is built for every call, even when handlers for other events already exist,
        /// so the count of COM subscriptions equals the number of successful adds.
        /// </summary>
        public void add_DblClick(_OptionButtonEvents_DblClickEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_DblClickDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Finding a DblClick match ends the loop in either branch, so at most one subscription is
        /// removed per call.
        /// </summary>
        public void remove_DblClick(_OptionButtonEvents_DblClickEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_DblClickDelegate != null) 
                                    && tmp_sinkHelper.m_DblClickDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
                                break;
                            }
                            // The released connection point belonged to the last subscription of
                            // any kind, not just DblClick.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Works like the other add methods but fills the MouseDown slot, so only MouseDown events
        /// reach this handler through the new helper.
        /// </summary>
        public void add_MouseDown(_OptionButtonEvents_MouseDownEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_MouseDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The search stops at the old size tmp_count; since it breaks right after any RemoveAt, it
        /// never reads past the shrunken list.
        /// </summary>
        public void remove_MouseDown(_OptionButtonEvents_MouseDownEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_MouseDownDelegate != null) 
                                    && tmp_sinkHelper.m_MouseDownDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// MouseMove can be subscribed independently of MouseDown and MouseUp; each add creates a
        /// separate helper and cookie.
        /// </summary>
        public void add_MouseMove(_OptionButtonEvents_MouseMoveEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_MouseMoveDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// If the list holds only helpers for other events, the loop runs to tmp_count without a
        /// match and both fields keep their values.
        /// </summary>
        public void remove_MouseMove(_OptionButtonEvents_MouseMoveEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_MouseMoveDelegate != null) 
                                    && tmp_sinkHelper.m_MouseMoveDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The helper list grows by one here, and that count later decides, in the remove methods,
        /// when the connection point is released.
        /// </summary>
        public void add_MouseUp(_OptionButtonEvents_MouseUpEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_MouseUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// For example, with the list [MouseUp] alone, removing that MouseUp handler sees tmp_count
        /// 1, unadvises it, releases the connection point and leaves both fields null.
        /// </summary>
        public void remove_MouseUp(_OptionButtonEvents_MouseUpEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_MouseUpDelegate != null) 
                                    && tmp_sinkHelper.m_MouseUpDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Like every add method, this lazily calls Init, so KeyDown may be the first event that
        /// triggers the connection-point lookup.
        /// </summary>
        public void add_KeyDown(_OptionButtonEvents_KeyDownEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_KeyDownDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removing one KeyDown handler leaves any other KeyDown handlers, which have their own
        /// helpers, still subscribed.
        /// </summary>
        public void remove_KeyDown(_OptionButtonEvents_KeyDownEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_KeyDownDelegate != null) 
                                    && tmp_sinkHelper.m_KeyDownDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// After Advise returns, the cookie is stored before the KeyPress slot is filled; both are
        /// set before the helper enters the list.
        /// </summary>
        public void add_KeyPress(_OptionButtonEvents_KeyPressEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_KeyPressDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// A handler added for KeyPress is found here only through the KeyPress slot; passing it to
        /// another remove method leaves this subscription in place.
        /// </summary>
        public void remove_KeyPress(_OptionButtonEvents_KeyPressEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_KeyPressDelegate != null) 
                                    && tmp_sinkHelper.m_KeyPressDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The KeyUp slot is filled on a fresh helper, and only the list addition makes the
        /// subscription visible to the remove methods and Dispose.
        /// </summary>
        public void add_KeyUp(_OptionButtonEvents_KeyUpEventHandler handler) {
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            int tmp_cookie;
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                tmp_sinkHelper = new _OptionButtonEvents_SinkHelper();
                tmp_cookie = 0;
                this.m_ConnectionPoint.Advise(tmp_sinkHelper, out tmp_cookie);
                tmp_sinkHelper.m_dwCookie = tmp_cookie;
                tmp_sinkHelper.m_KeyUpDelegate = handler;
                this.m_aEventSinkHelpers.Add(tmp_sinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// When the removed KeyUp helper was the last entry, the release below also ends the
        /// provider's hold on the connection point.
        /// </summary>
        public void remove_KeyUp(_OptionButtonEvents_KeyUpEventHandler handler) {
            int tmp_count;
            int tmp_index;
            _OptionButtonEvents_SinkHelper tmp_sinkHelper;
            System.Threading.Monitor.Enter(this);
            try {
                if ((m_aEventSinkHelpers != null)) {
                    tmp_count = this.m_aEventSinkHelpers.Count;
                    tmp_index = 0;
                    for (
                    ; (tmp_index < tmp_count); 
                        tmp_index = (tmp_index + 1)) {
                        tmp_sinkHelper = ((_OptionButtonEvents_SinkHelper)(this.m_aEventSinkHelpers[tmp_index]));
                        if (((tmp_sinkHelper.m_KeyUpDelegate != null) 
                                    && tmp_sinkHelper.m_KeyUpDelegate.Equals(handler))) {
                            this.m_aEventSinkHelpers.RemoveAt(tmp_index);
                            this.m_ConnectionPoint.Unadvise(tmp_sinkHelper.m_dwCookie);
                            if ((tmp_count > 1)) {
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
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast accepts any object implementing IConnectionPointContainer; for a COM object it
        /// queries that interface and throws InvalidCastException if it is not supported. No COM
        /// call is made until the first add. A null container passes the cast and fails only when
        /// Init dereferences it.
        /// </summary>
        public _OptionButtonEvents_EventProvider(object container) {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Unadvises every remaining helper in list order, releases the connection point and nulls
        /// both fields, leaving the provider as if newly constructed. A later add would reconnect
        /// through the container it still holds. When nothing is connected, only the
        /// SuppressFinalize call has an effect.
        /// </summary>
        public void Dispose() {
            lock (this) {
                if (this.m_ConnectionPoint != null) {
                    // Iterating is safe here because nothing in the loop changes the list; it is
                    // dropped as a whole afterwards.
                    foreach (_OptionButtonEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock; calling Dispose again finds m_ConnectionPoint null and does
            // nothing further.
            System.GC.SuppressFinalize(this);
        }
    }
}
