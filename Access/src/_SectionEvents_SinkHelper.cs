/*
 * Implements _SectionEvents as a forwarding sink. Each of the five callbacks checks its own public
 * delegate field; if a delegate is set it invokes it with the same arguments, and otherwise it
 * returns without doing anything. Code in the same assembly creates the sink through the internal
 * constructor, which leaves every delegate null and m_dwCookie at zero, and then fills in the
 * fields it needs. Nothing in this class changes those fields afterwards.
 */
namespace Access
{
    /// <summary>
    /// Sink helper class for members of interface _SectionEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _SectionEvents_SinkHelper : _SectionEvents
    {

        public _SectionEvents_ClickEventHandler m_ClickDelegate;
        public _SectionEvents_DblClickEventHandler m_DblClickDelegate;
        public _SectionEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _SectionEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _SectionEvents_MouseUpEventHandler m_MouseUpDelegate;
        /// <summary>
        /// The constructor writes m_dwCookie and nothing in this class reads it.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Wrapper for managed event ClickEventHandler
        /// </summary>
        public void Click()
        {
            if (m_ClickDelegate != null)
            {
                m_ClickDelegate();
            }
        }

        /// <summary>
        /// Wrapper for managed event DblClickEventHandler
        /// </summary>
        public void DblClick(ref short cancel)
        {
            // The caller's ref cancel goes to the delegate as an out argument. A handler must
            // assign it, and the value it assigns goes straight back to the caller. With no
            // handler, cancel keeps whatever the caller passed in.
            if (m_DblClickDelegate != null)
            {
                m_DblClickDelegate(out cancel);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseDownEventHandler
        /// </summary>
        public void MouseDown(ref short button, ref short shift, ref float x, ref float y)
        {
            // Because button, shift, x and y are passed by ref, a handler can change the values
            // the caller sees after the call returns.
            if (m_MouseDownDelegate != null)
            {
                m_MouseDownDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseMoveEventHandler
        /// </summary>
        public void MouseMove(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseMoveDelegate != null)
            {
                m_MouseMoveDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseUpEventHandler
        /// </summary>
        public void MouseUp(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseUpDelegate != null)
            {
                m_MouseUpDelegate(ref button, ref shift, ref x, ref y);
            }
        }

        /// <summary>
        /// Constructor for _SectionEvents_SinkHelper
        /// </summary>
        internal _SectionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
        }

    }
}
