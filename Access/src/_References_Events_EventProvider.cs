/*
 * Connects handlers for the ItemAdded and ItemRemoved events to a COM connection point through
 * explicit add_ and remove_ methods. Each add method runs Init on first use, creates a
 * _References_Events_SinkHelper holding only that handler, registers it with Advise and keeps it
 * in a shared list. Each remove method unadvises the first matching helper and releases the
 * connection point once the list empties. All add and remove methods and Dispose lock on this
 * instance.
 */
namespace Access {
    using System;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _References_Events_EventProvider : _References_Events_Event, IDisposable {
        
        public void add_ItemAdded(_References_Events_ItemAddedEventHandler handler) {
            lock(this) {
                // The list and connection point are created together by Init and nulled together,
                // so testing one covers both.
                if (m_ConnectionPoint == null)
                   Init();
                _References_Events_SinkHelper sinkHelper = new _References_Events_SinkHelper();
                int cookie = 0;
                // Advise comes before the list insert, so a throwing Advise leaves the list
                // unchanged.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ItemAddedDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }
        
        public void remove_ItemAdded(_References_Events_ItemAddedEventHandler handler) {
            lock(this) {
                // A null list means nothing is subscribed; removing a handler that was never added
                // is a no-op.
                if (m_aEventSinkHelpers == null)
                    return;
                // Captured before RemoveAt: count 1 means the removed helper was the last one.
                int count = m_aEventSinkHelpers.Count;
                for (int index = 0; index < count; index++) {
                    _References_Events_SinkHelper sinkHelper = ((_References_Events_SinkHelper)(m_aEventSinkHelpers[index]));
                    // Only the first equal delegate is removed; helpers for ItemRemoved have this
                    // field null and are skipped.
                    if ((sinkHelper.m_ItemAddedDelegate != null) && (sinkHelper.m_ItemAddedDelegate.Equals(handler))) {
                        m_aEventSinkHelpers.RemoveAt(index);
                        m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                        if (count==1) {
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
                            m_ConnectionPoint = null;
                            m_aEventSinkHelpers = null;
                        }
                        // Stops right after RemoveAt, so the shifted list and stale count are not
                        // read again.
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
        
        /// <summary>
        /// Mirrors remove_ItemAdded, matching on m_ItemRemovedDelegate.
        /// </summary>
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
        
        public _References_Events_EventProvider(object container) {
            // Throws InvalidCastException if container is not an IConnectionPointContainer; no COM
            // connection is made here.
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        IConnectionPointContainer m_ConnectionPointContainer;
        
        System.Collections.ArrayList m_aEventSinkHelpers;
        
        IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            // The 16 bytes form the IID for FindConnectionPoint; Guid(byte[]) requires exactly 16.
            System.Guid g = new System.Guid(new byte[] {1, 242, 99, 241, 162, 173, 207, 17, 137, 169, 0, 160, 201, 5, 65, 41});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void Dispose() {
            lock (this) {
                if (m_ConnectionPoint != null) {
                    // Every remaining helper is unadvised with its stored cookie before the
                    // connection point is released; a second Dispose finds it null and does
                    // nothing.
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
}
