/*
 * A hidden COM sink class for the report-control events interface that adds only a cookie field,
 * which starts at zero.
 */
using System.Runtime.InteropServices;

namespace Access
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class __ControlInReportEvents_SinkHelper : Access.__ControlInReportEvents
    {
        public int m_dwCookie;

        internal __ControlInReportEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }
    }
}
