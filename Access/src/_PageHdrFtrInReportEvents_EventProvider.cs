#pragma warning disable 1591

namespace Access
{
    internal sealed class _PageHdrFtrInReportEvents_EventProvider : global::Access._PageHdrFtrInReportEvents_Event, System.IDisposable
    {
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        
        private System.Collections.ArrayList m_aEventSinkHelpers;
        
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Looks up the connection point for the fixed GUID below and starts an empty helper list.
        /// It is called only from the add methods, and only when m_ConnectionPoint is null.
        /// </summary>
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
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmp_guid, out pConnectionPoint);
            this.m_ConnectionPoint = pConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public void add_Format(_PageHdrFtrInReportEvents_FormatEventHandler handler)
        {
            _PageHdrFtrInReportEvents_SinkHelper sinkHelper;
            int dwCookie;
            // Monitor.Enter sets tmp_lockTaken only once the lock is held, so the finally block
            // never exits a monitor this call did not enter.
            bool tmp_lockTaken = false;
            try
            {
                System.Threading.Monitor.Enter(this, ref tmp_lockTaken);
                if ((this.m_ConnectionPoint == null))
                {
                    this.Init();
                }
                sinkHelper = new _PageHdrFtrInReportEvents_SinkHelper();
                // Advise supplies the cookie that remove_Format and Dispose later pass to
                // Unadvise. The helper is listed only if Advise succeeds.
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
        
        /// <summary>
        /// Matches by delegate equality on the Format slot, so Print helpers are skipped. With no
        /// list, or no match, it returns without change.
        /// </summary>
        public void remove_Format(_PageHdrFtrInReportEvents_FormatEventHandler handler)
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
                    // cnt is taken before RemoveAt. Every path that removes also breaks, so the
                    // loop never reads past the shortened list.
                    cnt = this.m_aEventSinkHelpers.Count;
                    for (index = 0; (index < cnt); index = (index + 1))
                    {
                        sinkHelper = ((_PageHdrFtrInReportEvents_SinkHelper)(this.m_aEventSinkHelpers[index]));
                        if (((sinkHelper.m_FormatDelegate != null) 
                                    && sinkHelper.m_FormatDelegate.Equals(handler)))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // cnt greater than 1 means helpers for either event remain, so the
                            // connection stays open; cnt equal to 1 means the list is now empty.
                            // For example, with one Format and one Print handler, removing Format
                            // sees 2 and keeps the connection, and removing Print then sees 1 and
                            // releases it.
                            if ((cnt > 1))
                            {
                                break;
                            }
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            // Nulling both fields makes the next add call Init again for a fresh
                            // connection point.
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
        /// Same steps as add_Format, filling the helper's Print slot. Both events share one
        /// connection point and one list.
        /// </summary>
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
        
        /// <summary>
        /// Stores the container only, and nothing connects until an add. The cast throws
        /// InvalidCastException when the object lacks IConnectionPointContainer.
        /// </summary>
        public _PageHdrFtrInReportEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        /// <summary>
        /// Unadvises each remaining helper by its cookie, releases the connection point and clears
        /// both fields. Repeated calls find the connection point null and only suppress
        /// finalization.
        /// </summary>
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
}
#pragma warning restore 1591
