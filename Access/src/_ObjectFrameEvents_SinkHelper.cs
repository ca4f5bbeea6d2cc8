/*
 * Receives object-frame events from a COM source and forwards each to the delegate field of the
 * same name, skipping any event whose field is null. It covers the Updated notification, entry and
 * focus changes, clicks and mouse actions, and has no keyboard events. By-ref arguments reach the
 * handler by ref, except the cancel flags, which go out and are overwritten by the handler.
 * m_dwCookie stores the Advise cookie for this sink.
 */
namespace Access
{
    /// <summary>
    /// Sink helper class for members of interface _ObjectFrameEvents
    /// </summary>
    [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
    [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _ObjectFrameEvents_SinkHelper : _ObjectFrameEvents
    {

        /// <summary>
        /// Each delegate field is read only by the event method of the same name; a null field
        /// means that event is ignored.
        /// </summary>
        public _ObjectFrameEvents_UpdatedEventHandler m_UpdatedDelegate;
        public _ObjectFrameEvents_EnterEventHandler m_EnterDelegate;
        public _ObjectFrameEvents_ExitEventHandler m_ExitDelegate;
        public _ObjectFrameEvents_GotFocusEventHandler m_GotFocusDelegate;
        public _ObjectFrameEvents_LostFocusEventHandler m_LostFocusDelegate;
        public _ObjectFrameEvents_ClickEventHandler m_ClickDelegate;
        public _ObjectFrameEvents_DblClickEventHandler m_DblClickDelegate;
        public _ObjectFrameEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _ObjectFrameEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _ObjectFrameEvents_MouseUpEventHandler m_MouseUpDelegate;
        /// <summary>
        /// Advise cookie for this sink, zero until set; Unadvise needs it to end the subscription.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Wrapper for managed event UpdatedEventHandler
        /// </summary>
        public void Updated(ref short code)
        {
            if (m_UpdatedDelegate != null)
            {
                // code is passed by ref, so a handler can read the value the source sent and
                // change it before the source continues.
                m_UpdatedDelegate(ref code);
            }
        }

        /// <summary>
        /// Wrapper for managed event EnterEventHandler
        /// </summary>
        public void Enter()
        {
            if (m_EnterDelegate != null)
            {
                m_EnterDelegate();
            }
        }

        /// <summary>
        /// Wrapper for managed event ExitEventHandler
        /// </summary>
        public void Exit(ref short cancel)
        {
            if (m_ExitDelegate != null)
            {
                // cancel is passed as out: the handler cannot read what the source sent and must
                // assign a value, which is what the source gets back; for example, 0 in and 1
                // assigned gives 1 out.
                m_ExitDelegate(out cancel);
            }
        }

        /// <summary>
        /// Wrapper for managed event GotFocusEventHandler
        /// </summary>
        public void GotFocus()
        {
            if (m_GotFocusDelegate != null)
            {
                m_GotFocusDelegate();
            }
        }

        /// <summary>
        /// Wrapper for managed event LostFocusEventHandler
        /// </summary>
        public void LostFocus()
        {
            if (m_LostFocusDelegate != null)
            {
                // Like the other no-argument events, nothing reaches managed code when the field
                // is null.
                m_LostFocusDelegate();
            }
        }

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
            if (m_DblClickDelegate != null)
            {
                // Same out rewriting of cancel as Exit; with no handler the source's value stays
                // as it was.
                m_DblClickDelegate(out cancel);
            }
        }

        /// <summary>
        /// Wrapper for managed event MouseDownEventHandler
        /// </summary>
        public void MouseDown(ref short button, ref short shift, ref float x, ref float y)
        {
            if (m_MouseDownDelegate != null)
            {
                // Button, shift and position go by ref, so changes made by the handler reach the
                // source; MouseMove and MouseUp below do the same.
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
        /// Constructor for _ObjectFrameEvents_SinkHelper
        /// </summary>
        internal _ObjectFrameEvents_SinkHelper()
        {
            // Starting with every delegate null and a zero cookie makes all ten event methods
            // no-ops until a field is assigned.
            m_dwCookie = 0;
            m_UpdatedDelegate = null;
            m_EnterDelegate = null;
            m_ExitDelegate = null;
            m_GotFocusDelegate = null;
            m_LostFocusDelegate = null;
            m_ClickDelegate = null;
            m_DblClickDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
        }

    }
}
