#pragma warning disable 1591

namespace Access
{
    using System.Collections;
    using System.Runtime.InteropServices;
    /// <summary>
    /// FHidden keeps the helper out of type library browsing. ClassInterfaceType.None exposes only
    /// the event interface it implements, so COM reaches Format and Print through that interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _PageHdrFtrInReportEvents_SinkHelper : _PageHdrFtrInReportEvents
    {
        
        public _PageHdrFtrInReportEvents_FormatEventHandler m_FormatDelegate;
        
        public _PageHdrFtrInReportEvents_PrintEventHandler m_PrintDelegate;
        
        /// <summary>
        /// Zero until Advise returns a cookie. Remove passes the cookie to Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        public void Format(ref short Cancel, ref short FormatCount)
        {
            // Each helper carries only the one delegate it was created for; the other stays null,
            // and that event is ignored here. The check also covers an event arriving after Advise
            // but before the delegate field is set.
            if ((this.m_FormatDelegate != null))
            {
                // Cancel is passed as out, so the handler must assign it and never sees the value
                // the host supplied. FormatCount passes by ref, so any change the handler makes
                // goes back to the host.
                this.m_FormatDelegate(out Cancel, ref FormatCount);
            }
        }
        
        public void Print(ref short Cancel, ref short PrintCount)
        {
            if ((this.m_PrintDelegate != null))
            {
                // Cancel and PrintCount follow the same out and ref rule as in Format.
                this.m_PrintDelegate(out Cancel, ref PrintCount);
            }
        }
        
        /// <summary>
        /// Internal, so only the providers in this assembly create helpers, and each helper is
        /// advised once.
        /// </summary>
        internal _PageHdrFtrInReportEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_FormatDelegate = null;
            this.m_PrintDelegate = null;
        }
    }
    
    /// <summary>
    /// Maps .NET event add and remove onto COM Advise and Unadvise for report page header and
    /// footer events. There is one helper per handler, and all helpers share one connection point.
    /// </summary>
    internal sealed class _PageHdrFtrInReportEvents_EventProvider : global::Access._PageHdrFtrInReportEvents_Event, System.IDisposable
    {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
            System.Guid tmp_guid = new System.Guid(new byte[] {
                        5,
                        233,
                        217,
                        122,
                        248,
                        186,
                        206,
                        17,
                        166,
                        138,
                        0,
                        170,
                        0,
                        63,
                        15,
                        7});
            // The GUID selects the outgoing interface this provider listens on. A failing HRESULT
            // from the lookup surfaces as an exception, and m_ConnectionPoint stays null.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Format(_PageHdrFtrInReportEvents_FormatEventHandler handler)
        {
            _PageHdrFtrInReportEvents_SinkHelper sinkHelper;
            int dwCookie;
            bool tmp_lockTaken = false;
            try
            {
                // The lockTaken flag lets the finally block exit only a lock that was actually
                // taken. The lock is the provider itself, so every add and remove on it runs one
                // at a time.
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    // The provider connects on the first add, and again after the last remove has
                    // reset it. If Init throws, m_ConnectionPoint stays null and the next add
                    // retries.
                    this.Init();
                }
                // Every add gets its own helper and cookie, so each handler is a separate
                // connection to the host.
                sinkHelper = new _PageHdrFtrInReportEvents_SinkHelper();
                // Advise runs before the delegate is stored, so a call landing in between finds a
                // null delegate and does nothing. If Advise throws, the helper never reaches the
                // list.
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_FormatDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Format(_PageHdrFtrInReportEvents_FormatEventHandler handler)
        {
            int index;
            int cnt;
            _PageHdrFtrInReportEvents_SinkHelper sinkHelper;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                // The list is null before the first add and after the last remove, so a removal
                // then does nothing.
                if ((this.m_aEventSinkHelpers != null))
                {
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1))
                    {
                        sinkHelper = ((_PageHdrFtrInReportEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        // Delegate.Equals compares target and method, so an equal delegate built
                        // elsewhere also matches. Only the first match is removed, so a handler
                        // added twice needs two removals. A handler that was never added changes
                        // nothing.
                        if (((sinkHelper.m_FormatDelegate != null) 
                                    && sinkHelper.m_FormatDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie is the one Advise returned for this helper. The helper
                            // has already left the list, so it cannot be unadvised a second time.
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // cnt was read before RemoveAt, so cnt > 1 means other helpers are
                            // still advised on this shared connection point and it must stay
                            // alive. With cnt == 1 the list has just become empty, so the lines
                            // below release the connection point and null both fields, and the
                            // next add calls Init again.
                            if ((cnt > 1))
                            {
                                break;
                            }
                            // All helpers share this connection point, so it is released only
                            // here, once the last helper is gone.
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
        
        public void add_Print(_PageHdrFtrInReportEvents_PrintEventHandler handler)
        {
            _PageHdrFtrInReportEvents_SinkHelper sinkHelper;
            int dwCookie;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _PageHdrFtrInReportEvents_SinkHelper();
                this.m_ConnectionPoint.Advise(sinkHelper, out dwCookie);
                sinkHelper.m_dwCookie = dwCookie;
                sinkHelper.m_PrintDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
        public void remove_Print(_PageHdrFtrInReportEvents_PrintEventHandler handler)
        {
            int index;
            int cnt;
            _PageHdrFtrInReportEvents_SinkHelper sinkHelper;
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                if ((this.m_aEventSinkHelpers != null))
                {
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1))
                    {
                        sinkHelper = ((_PageHdrFtrInReportEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_PrintDelegate != null) 
                                    && sinkHelper.m_PrintDelegate.Equals(handler)))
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
        
        public _PageHdrFtrInReportEvents_EventProvider(object container)
        {
            // The cast throws InvalidCastException if container is not a connection point
            // container. Nothing connects until the first handler is added.
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_PageHdrFtrInReportEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }
    }

    /// <summary>
    /// Same scheme for section events. Click, DblClick, MouseDown, MouseMove and MouseUp handlers
    /// all share one connection point and one list, so removing the last handler of any kind
    /// disconnects all of them.
    /// </summary>
    internal sealed class _SectionEvents_EventProvider : _SectionEvents_Event, System.IDisposable
    {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pConnectionPoint = null;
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
            // Same lookup as the page header provider, here for the section events' outgoing
            // interface. A failure leaves m_ConnectionPoint null, so the next add retries.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(pConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Click(_SectionEvents_ClickEventHandler handler)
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
                sinkHelper.m_ClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
            finally
            {
                if (tmp_lockTaken) System.Threading.Monitor.Exit(this);
            }
        }
        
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
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1))
                    {
                        sinkHelper = ((_SectionEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_ClickDelegate != null) 
                                    && sinkHelper.m_ClickDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // As in the page header provider, cnt is the count before removal.
                            // Only the removal of the very last helper, whatever its kind,
                            // releases the connection point.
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

        public void remove_MouseDown(_SectionEvents_MouseDownEventHandler handler)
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
                        // Only MouseDown helpers can match, because the other delegate fields of a
                        // MouseDown helper stay null.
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
        
        public _SectionEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_SectionEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }
    }
    
    /// <summary>
    /// Sixteen indexes from 0 to 15. Code works with the number, so renumbering or reordering
    /// changes which colour a value means.
    /// </summary>
    public enum AcColorIndex
    {
        
        acColorIndexBlack = 0,
        
        acColorIndexMaroon = 1,
        
        acColorIndexGreen = 2,
        
        acColorIndexOlive = 3,
        
        acColorIndexDarkBlue = 4,
        
        acColorIndexViolet = 5,
        
        acColorIndexTeal = 6,
        
        acColorIndexGray = 7,
        
        acColorIndexSilver = 8,
        
        acColorIndexRed = 9,
        
        acColorIndexBrightGreen = 10,
        
        acColorIndexYellow = 11,
        
        acColorIndexBlue = 12,
        
        acColorIndexFuschia = 13,
        
        acColorIndexAqua = 14,
        
        acColorIndexWhite = 15,
    }

    /// <summary>
    /// Fixed at 0, 1 and 2. Renumbering changes what a stored or passed value means.
    /// </summary>
    public enum AcCloseSave
    {
        
        acSavePrompt = 0,
        
        acSaveYes = 1,
        
        acSaveNo = 2,
    }
}
#pragma warning restore 1591
