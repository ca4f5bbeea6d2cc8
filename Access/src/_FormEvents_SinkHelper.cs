/*
 * Relays Access form events that arrive through the _FormEvents interface to managed delegates.
 * Each interface method checks its own delegate field and calls that delegate with the same
 * arguments when one is set. When no delegate is set, the call does nothing and leaves every ref
 * argument as it came in. Arguments handed to a handler as out, such as Cancel and Response, must
 * be assigned by the handler, and that value replaces the caller's. Arguments passed as ref, such
 * as mouse coordinates and key codes, can be read and changed. The delegate fields and the cookie
 * are public, so the owning code sets them directly after construction.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None stops COM from generating a class interface, so COM callers reach
    /// this object only through the interfaces it implements. FHidden marks the type as hidden in
    /// the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _FormEvents_SinkHelper : _FormEvents
    {
        /// <summary>
        /// A null field means no subscriber for that event. The matching interface method then
        /// returns without doing anything.
        /// </summary>
        public _FormEvents_ApplyFilterEventHandler m_ApplyFilterDelegate;
        public _FormEvents_DirtyEventHandler m_DirtyDelegate;
        public _FormEvents_LoadEventHandler m_LoadDelegate;
        public _FormEvents_CurrentEventHandler m_CurrentDelegate;
        public _FormEvents_BeforeInsertEventHandler m_BeforeInsertDelegate;
        public _FormEvents_AfterInsertEventHandler m_AfterInsertDelegate;
        public _FormEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
        public _FormEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
        public _FormEvents_DeleteEventHandler m_DeleteDelegate;
        public _FormEvents_BeforeDelConfirmEventHandler m_BeforeDelConfirmDelegate;
        public _FormEvents_AfterDelConfirmEventHandler m_AfterDelConfirmDelegate;
        public _FormEvents_OpenEventHandler m_OpenDelegate;
        public _FormEvents_ResizeEventHandler m_ResizeDelegate;
        public _FormEvents_UnloadEventHandler m_UnloadDelegate;
        public _FormEvents_CloseEventHandler m_CloseDelegate;
        public _FormEvents_ActivateEventHandler m_ActivateDelegate;
        public _FormEvents_DeactivateEventHandler m_DeactivateDelegate;
        public _FormEvents_GotFocusEventHandler m_GotFocusDelegate;
        public _FormEvents_LostFocusEventHandler m_LostFocusDelegate;
        public _FormEvents_ClickEventHandler m_ClickDelegate;
        public _FormEvents_DblClickEventHandler m_DblClickDelegate;
        public _FormEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _FormEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _FormEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _FormEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _FormEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _FormEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _FormEvents_ErrorEventHandler m_ErrorDelegate;
        public _FormEvents_TimerEventHandler m_TimerDelegate;
        public _FormEvents_FilterEventHandler m_FilterDelegate;
        /// <summary>
        /// Stays zero until the owner stores a value. The image event provider in this document
        /// stores its own helper's Advise cookie the same way and hands it back to Unadvise.
        /// </summary>
        public int m_dwCookie;

        /// <summary>
        /// Cancel is passed to the handler as out, so the handler cannot see the caller's incoming
        /// value and must assign one. If the handler sets Cancel to 1, the caller's variable holds
        /// 1 on return. ApplyType is passed by ref and can be read or changed.
        /// </summary>
        public void ApplyFilter(ref short Cancel, ref short ApplyType)
        {
            if (m_ApplyFilterDelegate != null)
                m_ApplyFilterDelegate(out Cancel, ref ApplyType);
        }

        public void Dirty(ref short Cancel)
        {
            if (m_DirtyDelegate != null)
                m_DirtyDelegate(out Cancel);
        }

        /// <summary>
        /// Events without parameters only raise the delegate, and nothing flows back to the caller.
        /// </summary>
        public void Load()
        {
            if (m_LoadDelegate != null)
                m_LoadDelegate();
        }

        public void Current()
        {
            if (m_CurrentDelegate != null)
                m_CurrentDelegate();
        }

        public void BeforeInsert(ref short Cancel)
        {
            if (m_BeforeInsertDelegate != null)
                m_BeforeInsertDelegate(out Cancel);
        }

        public void AfterInsert()
        {
            if (m_AfterInsertDelegate != null)
                m_AfterInsertDelegate();
        }

        public void BeforeUpdate(ref short Cancel)
        {
            if (m_BeforeUpdateDelegate != null)
                m_BeforeUpdateDelegate(out Cancel);
        }

        public void AfterUpdate()
        {
            if (m_AfterUpdateDelegate != null)
                m_AfterUpdateDelegate();
        }

        public void Delete(ref short Cancel)
        {
            if (m_DeleteDelegate != null)
                m_DeleteDelegate(out Cancel);
        }

        /// <summary>
        /// Both Cancel and Response are out here, so a handler must assign both of them. Whatever
        /// values the caller supplied are replaced.
        /// </summary>
        public void BeforeDelConfirm(ref short Cancel, ref short Response)
        {
            if (m_BeforeDelConfirmDelegate != null)
                m_BeforeDelConfirmDelegate(out Cancel, out Response);
        }

        /// <summary>
        /// Status goes by ref, unlike the Cancel-style arguments, so the handler can read the value
        /// it was given.
        /// </summary>
        public void AfterDelConfirm(ref short Status)
        {
            if (m_AfterDelConfirmDelegate != null)
                m_AfterDelConfirmDelegate(ref Status);
        }

        public void Open(ref short Cancel)
        {
            if (m_OpenDelegate != null)
                m_OpenDelegate(out Cancel);
        }

        public void Resize()
        {
            if (m_ResizeDelegate != null)
                m_ResizeDelegate();
        }

        public void Unload(ref short Cancel)
        {
            if (m_UnloadDelegate != null)
                m_UnloadDelegate(out Cancel);
        }

        public void Close()
        {
            if (m_CloseDelegate != null)
                m_CloseDelegate();
        }

        public void Activate()
        {
            if (m_ActivateDelegate != null)
                m_ActivateDelegate();
        }

        public void Deactivate()
        {
            if (m_DeactivateDelegate != null)
                m_DeactivateDelegate();
        }

        public void GotFocus()
        {
            if (m_GotFocusDelegate != null)
                m_GotFocusDelegate();
        }

        public void LostFocus()
        {
            if (m_LostFocusDelegate != null)
                m_LostFocusDelegate();
        }

        public void Click()
        {
            if (m_ClickDelegate != null)
                m_ClickDelegate();
        }

        public void DblClick(ref short Cancel)
        {
            if (m_DblClickDelegate != null)
                m_DblClickDelegate(out Cancel);
        }

        /// <summary>
        /// All four arguments go by ref, so a handler may change the button, shift state or
        /// coordinates, and the caller sees the new values. MouseMove and MouseUp forward in the
        /// same way.
        /// </summary>
        public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (m_MouseDownDelegate != null)
                m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
        }

        public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (m_MouseMoveDelegate != null)
                m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
        }

        public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (m_MouseUpDelegate != null)
                m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
        }

        public void KeyDown(ref short KeyCode, ref short Shift)
        {
            if (m_KeyDownDelegate != null)
                m_KeyDownDelegate(ref KeyCode, ref Shift);
        }

        /// <summary>
        /// KeyAscii is passed by ref, so a handler can replace the character code before the caller
        /// sees it again.
        /// </summary>
        public void KeyPress(ref short KeyAscii)
        {
            if (m_KeyPressDelegate != null)
                m_KeyPressDelegate(ref KeyAscii);
        }

        public void KeyUp(ref short KeyCode, ref short Shift)
        {
            if (m_KeyUpDelegate != null)
                m_KeyUpDelegate(ref KeyCode, ref Shift);
        }

        /// <summary>
        /// DataErr arrives by ref and can be read. Response is out, so a handler must always assign
        /// it.
        /// </summary>
        public void Error(ref short DataErr, ref short Response)
        {
            if (m_ErrorDelegate != null)
                m_ErrorDelegate(ref DataErr, out Response);
        }

        public void Timer()
        {
            if (m_TimerDelegate != null)
                m_TimerDelegate();
        }

        /// <summary>
        /// Follows the same pattern as ApplyFilter: Cancel must be assigned by the handler, while
        /// FilterType can be read and changed.
        /// </summary>
        public void Filter(ref short Cancel, ref short FilterType)
        {
            if (m_FilterDelegate != null)
                m_FilterDelegate(out Cancel, ref FilterType);
        }

        // Constructor.
        internal _FormEvents_SinkHelper()
        {
            // These assignments repeat the defaults the runtime already gives fields. Every event
            // method therefore starts as a no-op until the owner assigns a delegate.
            m_dwCookie = 0;
        m_ApplyFilterDelegate = null;
        m_DirtyDelegate = null;
        m_LoadDelegate = null;
        m_CurrentDelegate = null;
        m_BeforeInsertDelegate = null;
        m_AfterInsertDelegate = null;
        m_BeforeUpdateDelegate = null;
        m_AfterUpdateDelegate = null;
        m_DeleteDelegate = null;
        m_BeforeDelConfirmDelegate = null;
        m_AfterDelConfirmDelegate = null;
        m_OpenDelegate = null;
        m_ResizeDelegate = null;
        m_UnloadDelegate = null;
        m_CloseDelegate = null;
        m_ActivateDelegate = null;
        m_DeactivateDelegate = null;
        m_GotFocusDelegate = null;
        m_LostFocusDelegate = null;
        m_ClickDelegate = null;
        m_DblClickDelegate = null;
        m_MouseDownDelegate = null;
        m_MouseMoveDelegate = null;
        m_MouseUpDelegate = null;
        m_KeyDownDelegate = null;
        m_KeyPressDelegate = null;
        m_KeyUpDelegate = null;
        m_ErrorDelegate = null;
        m_TimerDelegate = null;
        m_FilterDelegate = null;
        }
    }//_FormEvents_SinkHelper
}
