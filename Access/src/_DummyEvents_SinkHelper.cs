/*
 * Receives Initialize and Terminate calls as a _DummyEvents implementation and forwards each one
 * to its delegate, doing nothing when that delegate is null. m_dwCookie holds a cookie for whoever
 * registers the sink.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _DummyEvents_SinkHelper : Access._DummyEvents
    {
        public Access._DummyEvents_InitializeEventHandler m_InitializeDelegate;
        public Access._DummyEvents_TerminateEventHandler m_TerminateDelegate;
        public int m_dwCookie;

        public void Initialize()
        {
            if (this.m_InitializeDelegate != null)
            {
                this.m_InitializeDelegate();
            }
        }

        public void Terminate()
        {
            if (this.m_TerminateDelegate != null)
            {
                this.m_TerminateDelegate();
            }
        }

        /// <summary>
        /// Starts with cookie 0 and both delegates null.
        /// </summary>
        internal _DummyEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_InitializeDelegate = null;
            this.m_TerminateDelegate = null;
        }
    }
}
