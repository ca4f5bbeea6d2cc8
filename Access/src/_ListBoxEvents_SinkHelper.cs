/*
 * Receives list-box events from a COM source and routes each one to the delegate field of the same
 * name. An event whose field is null returns at once, so the source sees its by-ref arguments
 * unchanged. The public cookie field stores the value Advise returned for this object.
 * ClassInterfaceType.None exposes to COM only the event interface the class implements, and
 * FHidden keeps the type out of type-library browsers.
 */
using System.Runtime.InteropServices;

namespace Access
{
  /// <summary>
  /// Sink for ListBox events. Each instance serves one handler, so only one delegate field is set.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _ListBoxEvents_SinkHelper : _ListBoxEvents
  {
    /// <summary>
    /// Advise cookie for this sink, zero until a provider stores it; Unadvise needs it to end the
    /// subscription.
    /// </summary>
    public int m_dwCookie;
    /// <summary>
    /// Each field below is read only by the event method of the same name; null means that event is
    /// dropped.
    /// </summary>
    public _ListBoxEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
    public _ListBoxEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
    public _ListBoxEvents_EnterEventHandler m_EnterDelegate;
    public _ListBoxEvents_ExitEventHandler m_ExitDelegate;
    public _ListBoxEvents_GotFocusEventHandler m_GotFocusDelegate;
    public _ListBoxEvents_LostFocusEventHandler m_LostFocusDelegate;
    public _ListBoxEvents_ClickEventHandler m_ClickDelegate;
    public _ListBoxEvents_DblClickEventHandler m_DblClickDelegate;
    public _ListBoxEvents_MouseDownEventHandler m_MouseDownDelegate;
    public _ListBoxEvents_MouseMoveEventHandler m_MouseMoveDelegate;
    public _ListBoxEvents_MouseUpEventHandler m_MouseUpDelegate;
    public _ListBoxEvents_KeyDownEventHandler m_KeyDownDelegate;
    public _ListBoxEvents_KeyPressEventHandler m_KeyPressDelegate;
    public _ListBoxEvents_KeyUpEventHandler m_KeyUpDelegate;

    /// <summary>
    /// Cancel is handed to the delegate as out, so the handler never sees the value the source
    /// passed and must assign a new one, which the source then reads back.
    /// </summary>
    public void BeforeUpdate(ref short Cancel)
    {
      if (this.m_BeforeUpdateDelegate == null)
        return;
      this.m_BeforeUpdateDelegate(out Cancel);
    }

    public void AfterUpdate()
    {
      if (this.m_AfterUpdateDelegate == null)
        return;
      this.m_AfterUpdateDelegate();
    }

    public void Enter()
    {
      if (this.m_EnterDelegate == null)
        return;
      this.m_EnterDelegate();
    }

    /// <summary>
    /// Same out handling as BeforeUpdate: for example, the source passes 0, the handler assigns 1,
    /// and the source reads 1.
    /// </summary>
    public void Exit(ref short Cancel)
    {
      if (this.m_ExitDelegate == null)
        return;
      this.m_ExitDelegate(out Cancel);
    }

    public void GotFocus()
    {
      if (this.m_GotFocusDelegate == null)
        return;
      this.m_GotFocusDelegate();
    }

    public void LostFocus()
    {
      if (this.m_LostFocusDelegate == null)
        return;
      this.m_LostFocusDelegate();
    }

    public void Click()
    {
      if (this.m_ClickDelegate == null)
        return;
      this.m_ClickDelegate();
    }

    /// <summary>
    /// DblClick also rewrites Cancel through out, but only when a handler is set; otherwise the
    /// source's value stays as it was.
    /// </summary>
    public void DblClick(ref short Cancel)
    {
      if (this.m_DblClickDelegate == null)
        return;
      this.m_DblClickDelegate(out Cancel);
    }

    /// <summary>
    /// Button, Shift and the X, Y position pass by ref to the handler, so any change it makes flows
    /// back to the source; MouseMove and MouseUp below work the same way.
    /// </summary>
    public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y)
    {
      if (this.m_MouseDownDelegate == null)
        return;
      this.m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
    }

    public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y)
    {
      if (this.m_MouseMoveDelegate == null)
        return;
      this.m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
    }

    public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y)
    {
      if (this.m_MouseUpDelegate == null)
        return;
      this.m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
    }

    /// <summary>
    /// KeyCode and Shift pass by ref, so a handler can alter the values the source continues with.
    /// </summary>
    public void KeyDown(ref short KeyCode, ref short Shift)
    {
      if (this.m_KeyDownDelegate == null)
        return;
      this.m_KeyDownDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// KeyAscii is by ref as well; a handler that assigns a new value hands that value back to the
    /// source.
    /// </summary>
    public void KeyPress(ref short KeyAscii)
    {
      if (this.m_KeyPressDelegate == null)
        return;
      this.m_KeyPressDelegate(ref KeyAscii);
    }

    /// <summary>
    /// Mirrors KeyDown: both arguments go by ref, and nothing happens when no handler is set.
    /// </summary>
    public void KeyUp(ref short KeyCode, ref short Shift)
    {
      if (this.m_KeyUpDelegate == null)
        return;
      this.m_KeyUpDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// Every delegate is set to null and the cookie to zero, so a new sink ignores all fourteen
    /// events until a provider assigns a field.
    /// </summary>
    internal _ListBoxEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_BeforeUpdateDelegate = (_ListBoxEvents_BeforeUpdateEventHandler) null;
      this.m_AfterUpdateDelegate = (_ListBoxEvents_AfterUpdateEventHandler) null;
      this.m_EnterDelegate = (_ListBoxEvents_EnterEventHandler) null;
      this.m_ExitDelegate = (_ListBoxEvents_ExitEventHandler) null;
      this.m_GotFocusDelegate = (_ListBoxEvents_GotFocusEventHandler) null;
      this.m_LostFocusDelegate = (_ListBoxEvents_LostFocusEventHandler) null;
      this.m_ClickDelegate = (_ListBoxEvents_ClickEventHandler) null;
      this.m_DblClickDelegate = (_ListBoxEvents_DblClickEventHandler) null;
      this.m_MouseDownDelegate = (_ListBoxEvents_MouseDownEventHandler) null;
      this.m_MouseMoveDelegate = (_ListBoxEvents_MouseMoveEventHandler) null;
      this.m_MouseUpDelegate = (_ListBoxEvents_MouseUpEventHandler) null;
      this.m_KeyDownDelegate = (_ListBoxEvents_KeyDownEventHandler) null;
      this.m_KeyPressDelegate = (_ListBoxEvents_KeyPressEventHandler) null;
      this.m_KeyUpDelegate = (_ListBoxEvents_KeyUpEventHandler) null;
    }
  }
}
