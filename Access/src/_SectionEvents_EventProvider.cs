/*
 * Bridges COM connection-point events from a container object to .NET delegates for five section
 * events: click, double click, mouse down, mouse move and mouse up. The constructor only stores
 * the container, and the first add_ call runs Init, which looks up one connection point and
 * creates the shared list of sink helpers. Every add_ call advises a fresh sink helper that holds
 * one delegate and its cookie. Every remove_ call unadvises the first matching helper and releases
 * the connection point when the last helper goes. All accessors and Dispose lock on the instance
 * itself, so they run one at a time.
 */
#pragma warning disable 1591

namespace Access
{
    using System.Collections;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Every accessor and Dispose synchronize on this instance, so outside code that locks on the
    /// same object will contend with event wiring.
    /// </summary>
    internal sealed class _SectionEvents_EventProvider : _SectionEvents_Event, System.IDisposable
    {
        
        /// <summary>
        /// Set once by the constructor and read only by Init, which may run more than once over the
        /// provider's life.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// One _SectionEvents_SinkHelper per live subscription, in subscription order, shared by
        /// all five events. It is null before the first add_ call and again after the last remove_
        /// or Dispose, so the remove_ methods test it for null.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null means not connected: the add_ methods test this field to decide whether to run
        /// Init, and remove_ and Dispose set it back to null after releasing the COM reference.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Runs under the lock and only when m_ConnectionPoint is null. At that point
        /// m_aEventSinkHelpers is also null, because both fields are set together here and cleared
        /// together elsewhere, so making a new list discards nothing.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            // These sixteen bytes form the interface ID passed to FindConnectionPoint, and the
            // same ID is used on every Init.
            System.Guid tmp_guid = new System.Guid(new byte[] {
                        83,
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
            // The IConnectionPointContainer signature takes the ID by ref, and the found
            // connection point comes back through the out argument.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pConnectionPoint);
            this.m_ConnectionPoint = pConnectionPoint;
            // Starts empty, even when this is a reconnection after all earlier subscribers were
            // removed.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        /// <summary>
        /// Each subscription, even a repeat of the same handler, gets its own sink helper and its
        /// own Advise call. Example: adding A twice to Click gives two helpers with two cookies,
        /// and each remove_Click(A) undoes one of them.
        /// </summary>
        public void add_Click(_SectionEvents_ClickEventHandler handler)
        {
            _SectionEvents_SinkHelper sinkHelper;
            int dwCookie;
            // tmp_lockTaken lets the finally block call Monitor.Exit only if Enter actually
            // acquired the lock, so an exception during Enter causes no unbalanced exit.
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    // Lazy connection: the first subscriber of any of the five events triggers the
                    // lookup, as does the first one after the last subscriber was removed.
                    this.Init();
                }
                sinkHelper = new _SectionEvents_SinkHelper();
                // Advise runs before the helper joins the list, so if Advise throws, the list
                // gains no helper without a cookie.
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                // The cookie is kept on the helper because Unadvise needs it to disconnect exactly
                // this subscription later.
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_ClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Removes at most one subscription: the first helper in list order whose Click delegate
        /// equals handler, by delegate equality. A handler that was never added, or a null handler,
        /// leaves everything unchanged.
        /// </summary>
        public void remove_Click(_SectionEvents_ClickEventHandler handler)
        {
            int index;
            int cnt;
            _SectionEvents_SinkHelper sinkHelper;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    // cnt is the count before removal, so cnt > 1 below means other helpers remain
                    // after this one is taken out, possibly for other events.
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1))
                    {
                        sinkHelper = ((_SectionEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Helpers made for other events leave m_ClickDelegate null, and this null
                        // check skips them in the shared list.
                        if (((sinkHelper.m_ClickDelegate != null) 
                                    && sinkHelper.m_ClickDelegate.Equals(handler)))
                        {
                            // Removing while indexing is sound here because every path after
                            // RemoveAt leaves the loop at once.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // Example: with list [click A, mouse down B], remove_Click(A) sees cnt
                            // 2, removes A and stops, keeping the connection for B. With only A,
                            // cnt is 1 and the code falls through to disconnect fully.
                            if ((cnt > 1))
                            {
                                break;
                            }
                            // The last subscriber is gone: release the COM reference and null both
                            // fields so that the next add_ call reconnects through Init.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Same scheme as add_Click, but the handler goes into the helper's DblClick slot, which is
        /// how remove_DblClick recognizes its own helpers.
        /// </summary>
        public void add_DblClick(_SectionEvents_DblClickEventHandler handler)
        {
            _SectionEvents_SinkHelper sinkHelper;
            int dwCookie;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _SectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_DblClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Mirrors remove_Click and matches only helpers whose DblClick delegate is set, so Click
        /// helpers sharing the list are passed over.
        /// </summary>
        public void remove_DblClick(_SectionEvents_DblClickEventHandler handler)
        {
            int index;
            int cnt;
            _SectionEvents_SinkHelper sinkHelper;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1))
                    {
                        sinkHelper = ((_SectionEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_DblClickDelegate != null) 
                                    && sinkHelper.m_DblClickDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if ((cnt > 1))
                            {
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
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Same lock, lazy Init and one-helper-per-call advising as the other add_ methods. A
        /// handler added twice here needs two remove_MouseDown calls to be fully disconnected.
        /// </summary>
        public void add_MouseDown(_SectionEvents_MouseDownEventHandler handler)
        {
            _SectionEvents_SinkHelper   sinkHelper;
            int                         dwCookie;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
    	        if (this.m_ConnectionPoint == null)
    	        {
                    this.Init();
    	        }    
                sinkHelper = new _SectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie; 
                sinkHelper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The scan runs from the front, so with duplicates the earliest-added matching helper is
        /// removed and unadvised first.
        /// </summary>
        public void remove_MouseDown(_SectionEvents_MouseDownEventHandler handler)
        {
            int                         index;
            int                         cnt;
            _SectionEvents_SinkHelper   sinkHelper;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
    	        // A null list means nothing is connected, so removing before any add_ call, or
    	        // after Dispose, does nothing.
    	        if(this.m_aEventSinkHelpers != null)
                {
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < cnt ; index++)
                    {
                        sinkHelper = (_SectionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if((sinkHelper.m_MouseDownDelegate != null) && 
                           sinkHelper.m_MouseDownDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if(cnt > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }        
    
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Stores the handler in the MouseMove slot and follows the same advise-then-record order
        /// as add_Click.
        /// </summary>
        public void add_MouseMove(_SectionEvents_MouseMoveEventHandler handler)
        {
            _SectionEvents_SinkHelper   sinkHelper;
            int                         dwCookie;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
    	        if (this.m_ConnectionPoint == null)
    	        {
                    this.Init();
    	        }    
                sinkHelper = new _SectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie; 
                sinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// If no MouseMove helper matches, the loop runs to cnt and ends without touching the list
        /// or the connection.
        /// </summary>
        public void remove_MouseMove(_SectionEvents_MouseMoveEventHandler handler)
        {
            int                         index;
            int                         cnt;
            _SectionEvents_SinkHelper   sinkHelper;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
    	        if(this.m_aEventSinkHelpers != null)
                {
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < cnt ; index++)
                    {
                        sinkHelper = (_SectionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if((sinkHelper.m_MouseMoveDelegate != null) && 
                           sinkHelper.m_MouseMoveDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if(cnt > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// Fills only the MouseUp slot, so the new helper is invisible to the other four remove_
        /// methods.
        /// </summary>
        public void add_MouseUp(_SectionEvents_MouseUpEventHandler handler)
        {
            _SectionEvents_SinkHelper   sinkHelper;
            int                         dwCookie;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
    	        if (this.m_ConnectionPoint == null)
    	        {
                    this.Init();
    	        }    
                sinkHelper = new _SectionEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie; 
                sinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }

        /// <summary>
        /// The full release depends on the total count across all events, not only on MouseUp
        /// helpers. A lone MouseUp helper releases the connection, but one MouseUp helper beside a
        /// Click helper does not.
        /// </summary>
        public void remove_MouseUp(_SectionEvents_MouseUpEventHandler handler)
        {
            int                         index;
            int                         cnt;
            _SectionEvents_SinkHelper   sinkHelper;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
    	        if(this.m_aEventSinkHelpers != null)
                {
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < cnt ; index++)
                    {
                        sinkHelper = (_SectionEvents_SinkHelper)m_aEventSinkHelpers[index];
                        if((sinkHelper.m_MouseUpDelegate != null) && 
                           sinkHelper.m_MouseUpDelegate.Equals(handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            if(cnt > 1)
                                break;
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast makes an object that is not an IConnectionPointContainer fail here with
        /// InvalidCastException, not at the first add_ call. No connection is made yet.
        /// </summary>
        public _SectionEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        /// <summary>
        /// Unadvises every remaining helper of any event, then releases the connection point, under
        /// the same lock as the accessors. A second call, or a call before any add_, finds
        /// m_ConnectionPoint null and goes straight to SuppressFinalize.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Enumerates without removing anything, and the whole list is dropped
                    // afterwards, so the collection is not modified during enumeration.
                    foreach (_SectionEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and on every path, since it touches only the runtime's
            // finalization state for this object.
            System.GC.SuppressFinalize(this);
        }
    }
}
#pragma warning restore 1591
