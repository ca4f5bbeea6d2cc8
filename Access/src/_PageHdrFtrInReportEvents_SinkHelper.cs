/*
 * Receives the page header/footer Format and Print events as the COM sink and forwards each to its
 * delegate field, doing nothing when that field is null.
 */
#pragma warning disable 1591

namespace Access
{
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _PageHdrFtrInReportEvents_SinkHelper : _PageHdrFtrInReportEvents
    {
        
        public _PageHdrFtrInReportEvents_FormatEventHandler m_FormatDelegate;
        
        public _PageHdrFtrInReportEvents_PrintEventHandler m_PrintDelegate;
        
        public int m_dwCookie;
        
        public void Format(ref short Cancel, ref short FormatCount)
        {
            if ((this.m_FormatDelegate != null))
            {
                // Cancel goes to the handler as out, so the handler must assign it and that value
                // returns to the caller; FormatCount stays by ref.
                this.m_FormatDelegate(out Cancel, ref FormatCount);
            }
        }
        
        public void Print(ref short Cancel, ref short PrintCount)
        {
            if ((this.m_PrintDelegate != null))
            {
                // Same forwarding as Format, with PrintCount passed by ref.
                this.m_PrintDelegate(out Cancel, ref PrintCount);
            }
        }
        
        internal _PageHdrFtrInReportEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_FormatDelegate = null;
            this.m_PrintDelegate = null;
        }
    }
}
#pragma warning restore 1591
