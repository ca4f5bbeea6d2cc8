namespace Access {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _References_Events_EventProvider : _References_Events_Event, IDisposable {
        
        /// <summary>
        /// Each subscription gets its own sink helper and its own Advise cookie, even when several
        /// handlers listen to the same event. Only the ItemAdded delegate is set on this helper, so
        /// its other callbacks do nothing.
        /// </summary>
        public void add_ItemAdded(_References_Events_ItemAddedEventHandler handler) {
            // Add and remove lock on the provider so that Init, the list and the connection point
            // change together. Event callbacks on the sinks do not take this lock.
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _References_Events_SinkHelper sinkHelper = new _References_Events_SinkHelper();
                int cookie = 0;
                // Advise runs before the handler is stored, so for a moment the source holds a
                // sink whose delegate is null. The sink's callbacks check for null, so an event in
                // that window is dropped rather than failing. If Advise throws, nothing is added
                // to the list.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ItemAddedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Only helpers whose ItemAdded delegate is set are looked at, so an ItemRemoved
        /// subscription with an equal delegate is never taken by mistake.
        /// </summary>
        public void remove_ItemAdded(_References_Events_ItemAddedEventHandler handler) {
            lock(this) {
                // Nothing has been added yet, or the last handler was already removed. Removing a
                // handler that was never added is a no-op.
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _References_Events_SinkHelper sinkHelper = ((_References_Events_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Delegate equality compares the target and the method, so a new delegate for
                    // the same method on the same instance matches. If the same handler was added
                    // twice, it has two sink helpers and must be removed twice.
                    if ((sinkHelper.m_ItemAddedDelegate != null) && (sinkHelper.m_ItemAddedDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        // The cookie stored at add time identifies this sink to the connection
                        // point.
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        // count was read before the removal, so 1 means the list is now empty. The
                        // connection point is then released and both fields go back to null, and
                        // the next add runs Init again to get a new one.
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Leave right after the first match. The list has shrunk but count still
                        // holds the old size, so going on would index past the end. Only one
                        // subscription is removed per call.
                        break;
                    }
                }
            }
        }
        
        public void add_ItemRemoved(_References_Events_ItemRemovedEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _References_Events_SinkHelper sinkHelper = new _References_Events_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ItemRemovedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_ItemRemoved(_References_Events_ItemRemovedEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _References_Events_SinkHelper sinkHelper = ((_References_Events_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_ItemRemovedDelegate != null) && (sinkHelper.m_ItemRemovedDelegate.Equals(handler))) {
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
        /// The cast needs the container to implement IConnectionPointContainer and throws
        /// InvalidCastException if it does not. No connection is made until the first handler is
        /// added.
        /// </summary>
        public _References_Events_EventProvider(object container) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        IConnectionPointContainer m_ConnectionPointContainer;
        
        System.Collections.ArrayList m_aEventSinkHelpers;
        
        IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs on the first add, and again after the last handler is removed. It sets the
        /// connection point and the helper list together, so both are null or both are set. Add
        /// tests the first and remove tests the second.
        /// </summary>
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The bytes form the interface ID of the outgoing event interface. FindConnectionPoint
            // uses it to find the matching connection point on the container.
            System.Guid g = new System.Guid(new byte[] {1, 242, 99, 241, 162, 173, 207, 17, 137, 169, 0, 160, 201, 5, 65, 41});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = ((IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void Dispose() {
            lock (this) {
                if (m_ConnectionPoint != null) {
                    foreach (_References_Events_SinkHelper helper in m_aEventSinkHelpers) {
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
    /// Hidden from type library browsers. With no class interface generated, COM sees only the
    /// event interface this class implements.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _OptionButtonInOptionEvents_SinkHelper : _OptionButtonInOptionEvents {
        
        public _OptionButtonInOptionEvents_GotFocusEventHandler m_GotFocusDelegate;
        
        public _OptionButtonInOptionEvents_LostFocusEventHandler m_LostFocusDelegate;
        
        public _OptionButtonInOptionEvents_MouseDownEventHandler m_MouseDownDelegate;
        
        public _OptionButtonInOptionEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public _OptionButtonInOptionEvents_MouseUpEventHandler m_MouseUpDelegate;
        
        public _OptionButtonInOptionEvents_KeyDownEventHandler m_KeyDownDelegate;
        
        public _OptionButtonInOptionEvents_KeyPressEventHandler m_KeyPressDelegate;
        
        public _OptionButtonInOptionEvents_KeyUpEventHandler m_KeyUpDelegate;
        
        /// <summary>
        /// Set by the provider from Advise and passed back to Unadvise. It is 0 until the helper is
        /// advised.
        /// </summary>
        public int m_dwCookie;
        
        public void GotFocus() {
            if (m_GotFocusDelegate != null) {
                m_GotFocusDelegate();
                return;
            }
        }
        
        public void LostFocus() {
            if (m_LostFocusDelegate != null) {
                m_LostFocusDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The arguments are passed by ref, so any change the handler makes to Button, Shift, x or
        /// y goes back to the event source.
        /// </summary>
        public void MouseDown(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseDownDelegate != null) {
                m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        public void MouseMove(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseMoveDelegate != null) {
                m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        public void MouseUp(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseUpDelegate != null) {
                m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        /// <summary>
        /// KeyCode and Shift are passed by ref, so changes the handler makes are returned to the
        /// source.
        /// </summary>
        public void KeyDown(ref System.Int16 KeyCode, ref System.Int16 Shift) {
            if (m_KeyDownDelegate != null) {
                m_KeyDownDelegate(ref KeyCode, ref Shift);
                return;
            }
        }
        
        /// <summary>
        /// A handler may overwrite KeyAscii, and the new value is handed back to the source.
        /// </summary>
        public void KeyPress(ref System.Int16 KeyAscii) {
            if (m_KeyPressDelegate != null) {
                m_KeyPressDelegate(ref KeyAscii);
                return;
            }
        }
        
        public void KeyUp(ref System.Int16 KeyCode, ref System.Int16 Shift) {
            if (m_KeyUpDelegate != null) {
                m_KeyUpDelegate(ref KeyCode, ref Shift);
                return;
            }
        }
        
        /// <summary>
        /// All delegates start null. The provider sets exactly one of them after Advise, so every
        /// other event on this helper is ignored.
        /// </summary>
        internal _OptionButtonInOptionEvents_SinkHelper() {
            m_dwCookie = 0;
            this.m_GotFocusDelegate = null;
            this.m_LostFocusDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_KeyUpDelegate = null;
        }
    }

    internal sealed partial class _OptionButtonInOptionEvents_EventProvider : _OptionButtonInOptionEvents_Event, IDisposable {
        
        /// <summary>
        /// One helper per GotFocus handler. The same pattern repeats for each event below and
        /// differs only in which delegate field is set.
        /// </summary>
        public void add_GotFocus(_OptionButtonInOptionEvents_GotFocusEventHandler handler) {
            lock(this) {
                if (m_ConnectionPoint == null)
                   Init();
                _OptionButtonInOptionEvents_SinkHelper sinkHelper = new _OptionButtonInOptionEvents_SinkHelper();
                int cookie = 0;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_GotFocusDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        /// <summary>
        /// Matches on the GotFocus delegate only. Helpers created for other events of this control
        /// are skipped.
        /// </summary>
        public void remove_GotFocus(_OptionButtonInOptionEvents_GotFocusEventHandler handler) {
            lock(this) {
                if (m_aEventSinkHelpers == null)
                    return;
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _OptionButtonInOptionEvents_SinkHelper sinkHelper = ((_OptionButtonInOptionEvents_SinkHelper)(m_aEventSinkHelpers[index]));
                    if ((sinkHelper.m_GotFocusDelegate != null) && (sinkHelper.m_GotFocusDelegate.Equals(handler))) {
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
        /// The container is stored; the connection point is looked up lazily in Init.
        /// </summary>
        public _OptionButtonInOptionEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        IConnectionPointContainer m_ConnectionPointContainer;
        
        System.Collections.ArrayList m_aEventSinkHelpers;
        
        IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The interface ID of the option-button event interface passed to FindConnectionPoint.
            // It must match the interface the sink helper implements.
            System.Guid g = new System.Guid(new byte[] {91, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = ((IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void Dispose() {
            lock (this) {
                if (m_ConnectionPoint != null) {
                    foreach (_OptionButtonInOptionEvents_SinkHelper helper in m_aEventSinkHelpers) {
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
    /// This helper carries only the cookie and no delegates, so it forwards no events to managed
    /// code.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _CustomControlInReportEvents_SinkHelper : _CustomControlInReportEvents {
        
        public int m_dwCookie;
        
        /// <summary>
        /// The cookie stays 0 until Advise assigns one.
        /// </summary>
        internal _CustomControlInReportEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }

    internal sealed partial class _CustomControlInReportEvents_EventProvider : _CustomControlInReportEvents_Event, IDisposable {
        
        IConnectionPointContainer m_ConnectionPointContainer;
        
        System.Collections.ArrayList m_aEventSinkHelpers;
        
        IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The interface ID of the custom-control event interface looked up on the container.
            System.Guid g = new System.Guid(new byte[] {226, 113, 4, 48, 38, 116, 206, 17, 171, 100, 0, 170, 0, 66, 183, 206});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = ((IConnectionPoint)(pCP));
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// The cast throws InvalidCastException if the container is not a connection point
        /// container.
        /// </summary>
        public _CustomControlInReportEvents_EventProvider(object container) {
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Hidden from type library browsers. COM sees only the image event interface.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _ImageEvents_SinkHelper : _ImageEvents {
        
        public _ImageEvents_ClickEventHandler m_ClickDelegate;
        
        public _ImageEvents_DblClickEventHandler m_DblClickDelegate;
        
        public _ImageEvents_MouseDownEventHandler m_MouseDownDelegate;
        
        public _ImageEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public _ImageEvents_MouseUpEventHandler m_MouseUpDelegate;
        
        public int m_dwCookie;
        
        /// <summary>
        /// Click has no arguments, and nothing is returned to the source.
        /// </summary>
        public void Click() {
            if (m_ClickDelegate != null) {
                m_ClickDelegate();
                return;
            }
        }
        
        public void DblClick(ref System.Int16 cancel) {
            if (m_DblClickDelegate != null) {
                // The handler receives cancel as an out parameter, so it cannot read the value the
                // event source passed in and must assign it before returning; whatever it assigns
                // is written back to the source through the ref. When no handler is set, cancel is
                // returned unchanged.
                m_DblClickDelegate(out cancel);
                return;
            }
        }
        
        /// <summary>
        /// The mouse arguments are ref, so a handler's changes flow back to the image's event
        /// source.
        /// </summary>
        public void MouseDown(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseDownDelegate != null) {
                m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        public void MouseMove(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseMoveDelegate != null) {
                m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        public void MouseUp(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseUpDelegate != null) {
                m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        /// <summary>
        /// One delegate is set per subscription. The remaining callbacks stay no-ops.
        /// </summary>
        internal _ImageEvents_SinkHelper() {
            m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
        }
    }
}
