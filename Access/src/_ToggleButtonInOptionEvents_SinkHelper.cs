/*
 * A hidden COM sink for toggle-button events. For each of the focus, mouse and key events it has
 * one delegate field and one method. Each method calls its delegate when one is set and otherwise
 * returns without doing anything. The ref parameters are passed straight through, so any value a
 * handler assigns to Button, Shift, X, Y, KeyCode or KeyAscii reaches the caller of the sink
 * method. All delegates start as null and m_dwCookie starts at zero; they are public so that code
 * outside the class can set them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Access
{

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _ToggleButtonInOptionEvents_SinkHelper : Access._ToggleButtonInOptionEvents
    {
        public _ToggleButtonInOptionEvents_GotFocusEventHandler m_GotFocusDelegate;
        public _ToggleButtonInOptionEvents_LostFocusEventHandler m_LostFocusDelegate;
        public _ToggleButtonInOptionEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _ToggleButtonInOptionEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _ToggleButtonInOptionEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _ToggleButtonInOptionEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _ToggleButtonInOptionEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _ToggleButtonInOptionEvents_KeyUpEventHandler m_KeyUpDelegate;
        /// <summary>
        /// An integer cookie field that starts at zero. Nothing in this class reads or changes it.
        /// </summary>
        public int m_dwCookie;

        internal _ToggleButtonInOptionEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_GotFocusDelegate = null;
            m_LostFocusDelegate = null;
            m_MouseDownDelegate = null;
            m_MouseMoveDelegate = null;
            m_MouseUpDelegate = null;
            m_KeyDownDelegate = null;
            m_KeyPressDelegate = null;
            m_KeyUpDelegate = null;
        }

        public void GotFocus() { if (m_GotFocusDelegate != null) m_GotFocusDelegate(); }
        public void LostFocus() { if (m_LostFocusDelegate != null) m_LostFocusDelegate(); }
        /// <summary>
        /// The ref arguments are the caller's own variables, so a handler that changes X or Y
        /// changes them for the caller too.
        /// </summary>
        public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y) { if (m_MouseDownDelegate != null) m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y); }
        public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y) { if (m_MouseMoveDelegate != null) m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y); }
        public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y) { if (m_MouseUpDelegate != null) m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y); }
        public void KeyDown(ref short KeyCode, ref short Shift) { if (m_KeyDownDelegate != null) m_KeyDownDelegate(ref KeyCode, ref Shift); }
        /// <summary>
        /// A handler can overwrite KeyAscii, and the new value goes back through the ref parameter.
        /// </summary>
        public void KeyPress(ref short KeyAscii) { if (m_KeyPressDelegate != null) m_KeyPressDelegate(ref KeyAscii); }
        public void KeyUp(ref short KeyCode, ref short Shift) { if (m_KeyUpDelegate != null) m_KeyUpDelegate(ref KeyCode, ref Shift); }
    }
}
