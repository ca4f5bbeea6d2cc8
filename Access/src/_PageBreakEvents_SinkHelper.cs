namespace Access
{
    /// <summary>
    /// Sink helper class for members of interface _PageBreakEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _PageBreakEvents_SinkHelper : _PageBreakEvents
    {

        /// <summary>
        /// This helper has no delegate fields or event methods; it carries only the connection
        /// cookie.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Constructor for _PageBreakEvents_SinkHelper
        /// </summary>
        internal _PageBreakEvents_SinkHelper()
        {
            m_dwCookie = 0;
        }

    }
}
