/*
 * Relays every _ComboBoxEvents call (update, change, not-in-list, focus, click, mouse and key) to
 * a delegate kept in a public field of the matching name. Each method checks only its own field
 * and does nothing when it is null. Plain ref arguments go through by reference, so handler
 * changes reach the caller. Cancel and Response are handed on as out, so the handler must assign
 * them and never sees the value the caller passed in.
 */
namespace Access
{

    /// <summary>
    /// Hidden in the type library and exposed to COM with no generated class interface, so only the
    /// _ComboBoxEvents methods are callable on it.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ComboBoxEvents_SinkHelper : _ComboBoxEvents
    {
        public _ComboBoxEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
        public _ComboBoxEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
        public _ComboBoxEvents_ChangeEventHandler m_ChangeDelegate;
        public _ComboBoxEvents_ClickEventHandler m_ClickDelegate;
        public _ComboBoxEvents_DblClickEventHandler m_DblClickDelegate;
        public _ComboBoxEvents_EnterEventHandler m_EnterDelegate;
        public _ComboBoxEvents_ExitEventHandler m_ExitDelegate;
        public _ComboBoxEvents_GotFocusEventHandler m_GotFocusDelegate;
        public _ComboBoxEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _ComboBoxEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _ComboBoxEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _ComboBoxEvents_LostFocusEventHandler m_LostFocusDelegate;
        public _ComboBoxEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _ComboBoxEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _ComboBoxEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _ComboBoxEvents_NotInListEventHandler m_NotInListDelegate;
        /// <summary>
        /// No member here touches it; the empty constructor leaves it at the int default of zero.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Cancel arrives by ref but is passed as out, so the handler cannot read the caller's
        /// value and must write one. For example, a caller passing 0 gets back 1 if the handler
        /// writes 1. With no handler, Cancel stays as passed.
        /// </summary>
        public void BeforeUpdate(ref short Cancel)
        {
            if ((this.m_BeforeUpdateDelegate != null))
            {
                this.m_BeforeUpdateDelegate(out Cancel);
            }
        }
        public void AfterUpdate()
        {
            if ((this.m_AfterUpdateDelegate != null))
            {
                this.m_AfterUpdateDelegate();
            }
        }
        public void Change()
        {
            if ((this.m_ChangeDelegate != null))
            {
                this.m_ChangeDelegate();
            }
        }
        /// <summary>
        /// NewData is passed by ref, so the handler can read the typed text and replace it.
        /// Response is out and must be set before the handler returns. The caller sees both
        /// results.
        /// </summary>
        public void NotInList(ref string NewData, ref short Response)
        {
            if ((this.m_NotInListDelegate != null))
            {
                this.m_NotInListDelegate(ref NewData, out Response);
            }
        }
        public void Enter()
        {
            if ((this.m_EnterDelegate != null))
            {
                this.m_EnterDelegate();
            }
        }
        /// <summary>
        /// Same out rule as BeforeUpdate: Cancel is overwritten only when a handler is present.
        /// </summary>
        public void Exit(ref short Cancel)
        {
            if ((this.m_ExitDelegate != null))
            {
                this.m_ExitDelegate(out Cancel);
            }
        }
        public void GotFocus()
        {
            if ((this.m_GotFocusDelegate != null))
            {
                this.m_GotFocusDelegate();
            }
        }
        public void LostFocus()
        {
            if ((this.m_LostFocusDelegate != null))
            {
                this.m_LostFocusDelegate();
            }
        }
        public void Click()
        {
            if ((this.m_ClickDelegate != null))
            {
                this.m_ClickDelegate();
            }
        }
        /// <summary>
        /// As with Exit, a present handler always replaces Cancel, while an absent one leaves it
        /// untouched.
        /// </summary>
        public void DblClick(ref short Cancel)
        {
            if ((this.m_DblClickDelegate != null))
            {
                this.m_DblClickDelegate(out Cancel);
            }
        }
        /// <summary>
        /// The lowercase x and y are by-reference coordinates like Button and Shift, so handler
        /// changes to any of the four are visible to the caller.
        /// </summary>
        public void MouseDown(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseDownDelegate != null))
            {
                this.m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void MouseMove(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseMoveDelegate != null))
            {
                this.m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void MouseUp(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseUpDelegate != null))
            {
                this.m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void KeyDown(ref short KeyCode, ref short Shift)
        {
            if ((this.m_KeyDownDelegate != null))
            {
                this.m_KeyDownDelegate(ref KeyCode, ref Shift);
            }
        }
        /// <summary>
        /// KeyAscii is shared by reference, so a handler that assigns 65 hands 65 back to the
        /// caller; without a handler it returns untouched.
        /// </summary>
        public void KeyPress(ref short KeyAscii)
        {
            if ((this.m_KeyPressDelegate != null))
            {
                this.m_KeyPressDelegate(ref KeyAscii);
            }
        }
        public void KeyUp(ref short KeyCode, ref short Shift)
        {
            if ((this.m_KeyUpDelegate != null))
            {
                this.m_KeyUpDelegate(ref KeyCode, ref Shift);
            }
        }
        /// <summary>
        /// The empty body relies on defaults: delegate fields start null and m_dwCookie zero, so
        /// every event is a no-op until a field is assigned.
        /// </summary>
        internal _ComboBoxEvents_SinkHelper()
        {
        }
    }
}
