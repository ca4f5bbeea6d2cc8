/*
 * Bridges COM connection-point events from an option button to .NET delegates for focus, mouse and
 * key events. The constructor stores the container object, and the connection point is fetched
 * through Init only when the first handler is added. Each add call creates its own sink helper,
 * advises it on that connection point, and keeps it in a shared list. Each remove call unadvises
 * the first helper holding an equal delegate and releases the connection point once that helper
 * was the last one. Dispose unadvises whatever remains, and every one of these steps runs under a
 * lock on the provider instance.
 */
namespace Access {
    using System;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _OptionButtonInOptionEvents_EventProvider : _OptionButtonInOptionEvents_Event, IDisposable {
        
        /// <summary>
        /// Subscribes one handler by giving it its own sink helper, so the connection point calls
        /// back into that helper alone. Adding the same delegate twice advises two helpers and
        /// needs two removes. The helper goes into the list only after Advise returns, so if Advise
        /// throws, nothing is recorded.
        /// </summary>
        public void add_GotFocus(_OptionButtonInOptionEvents_GotFocusEventHandler handler) {
            lock(this) {
                // m_ConnectionPoint is null before the first add and again after the last remove
                // or Dispose. Init can therefore run more than once over the provider's life, each
                // time building a fresh empty list.
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                // Advise hands back the cookie that identifies this subscription. It is stored on
                // the helper because Unadvise in remove_GotFocus and Dispose needs it.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                // Only the GotFocus slot is filled, so the helper's other event methods find null
                // delegates and do nothing.
                sinkHelper.m_GotFocusDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Unsubscribes the first helper whose GotFocus delegate equals the handler, using delegate
        /// equality (same method and same target). Helpers added for other events have a null
        /// GotFocus slot and are skipped. If nothing matches, or no handler was ever added, nothing
        /// changes.
        /// </summary>
        public void remove_GotFocus(_OptionButtonInOptionEvents_GotFocusEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                // count is the size before removal. The loop breaks right after RemoveAt, so the
                // shortened list is never indexed with this stale bound.
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_GotFocusDelegate != null) && (sinkHelper.m_GotFocusDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // Unadvise uses the cookie saved by add_GotFocus and tells the connection
                        // point to stop calling this helper.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // count==1 means the removed helper was the only one. For example, after
                        // adding a GotFocus and a KeyUp handler, the first remove sees 2 and the
                        // connection stays; the second remove sees 1 and releases it. Nulling both
                        // fields lets a later add run Init again.
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Same steps as add_GotFocus, filling the helper's LostFocus slot. Helpers for every event
        /// kind share one list and one connection point.
        /// </summary>
        public void add_LostFocus(_OptionButtonInOptionEvents_LostFocusEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_LostFocusDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_LostFocus(_OptionButtonInOptionEvents_LostFocusEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_LostFocusDelegate != null) && (sinkHelper.m_LostFocusDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Subscription follows the add_GotFocus steps. The handler later receives its button,
        /// shift and coordinate arguments by reference through the helper's MouseDown method.
        /// </summary>
        public void add_MouseDown(_OptionButtonInOptionEvents_MouseDownEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_MouseDown(_OptionButtonInOptionEvents_MouseDownEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_MouseDownDelegate != null) && (sinkHelper.m_MouseDownDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        public void add_MouseMove(_OptionButtonInOptionEvents_MouseMoveEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_MouseMove(_OptionButtonInOptionEvents_MouseMoveEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_MouseMoveDelegate != null) && (sinkHelper.m_MouseMoveDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        public void add_MouseUp(_OptionButtonInOptionEvents_MouseUpEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_MouseUp(_OptionButtonInOptionEvents_MouseUpEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_MouseUpDelegate != null) && (sinkHelper.m_MouseUpDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        public void add_KeyDown(_OptionButtonInOptionEvents_KeyDownEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_KeyDownDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// The release check here, as in each remove method, counts helpers of every event kind.
        /// The connection point therefore survives as long as any handler of any kind remains
        /// subscribed.
        /// </summary>
        public void remove_KeyDown(_OptionButtonInOptionEvents_KeyDownEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_KeyDownDelegate != null) && (sinkHelper.m_KeyDownDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        public void add_KeyPress(_OptionButtonInOptionEvents_KeyPressEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_KeyPressDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_KeyPress(_OptionButtonInOptionEvents_KeyPressEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_KeyPressDelegate != null) && (sinkHelper.m_KeyPressDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        public void add_KeyUp(_OptionButtonInOptionEvents_KeyUpEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_KeyUpDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_KeyUp(_OptionButtonInOptionEvents_KeyUpEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_KeyUpDelegate != null) && (sinkHelper.m_KeyUpDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        break;
                    }
                }
            }
        }
        
        /// <summary>
        /// Only stores the container, and nothing connects until the first add. The cast throws
        /// InvalidCastException when the object does not implement IConnectionPointContainer.
        /// </summary>
        public _OptionButtonInOptionEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        /// <summary>
        /// Source object given to the constructor; it is consulted only in Init.
        /// </summary>
        IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One sink helper per active subscription, of any event kind. It is null until Init and
        /// again after the last removal or Dispose, which is why the remove methods check it before
        /// looping.
        /// </summary>
        System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Connection point obtained from the container. It is set and cleared together with the
        /// helper list by Init, the remove methods and Dispose.
        /// </summary>
        IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Asks the container for the connection point matching the fixed GUID and starts an empty
        /// helper list. If FindConnectionPoint throws, both fields keep their old values and the
        /// calling add method fails before advising.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The 16-byte array forms the identifier passed to FindConnectionPoint. The connection
            // point found this way decides which interface Advise expects the sink helpers to
            // support.
            System.Guid g = new System.Guid(new byte[] {91, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Unadvises every remaining subscription by its cookie, releases the connection point and
        /// clears both fields, all under the same lock as add and remove. A second call, or a call
        /// before any add, finds m_ConnectionPoint null and goes straight to SuppressFinalize.
        /// </summary>
        public void Dispose() {
            lock (this) {
                if (m_ConnectionPoint != null) {
                    foreach (_OptionButtonInOptionEvents_SinkHelper helper in m_aEventSinkHelpers) {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // ReleaseComObject drops the runtime callable wrapper's reference to the
                    // connection point. The field is then nulled so no later call uses the
                    // released wrapper.
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
