/*
 * Sink object for one event subscription; it carries only the cookie returned by Advise, which
 * stays zero until a provider stores it.
 */
namespace Access {
    using System.Runtime.InteropServices;

    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _CustomControlInReportEvents_SinkHelper : _CustomControlInReportEvents {
        
        public int m_dwCookie;
        
        internal _CustomControlInReportEvents_SinkHelper() {
            m_dwCookie = 0;
        }
    }
}
