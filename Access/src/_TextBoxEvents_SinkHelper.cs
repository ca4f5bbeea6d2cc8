/*
 * Maps every _TextBoxEvents callback, covering update, focus, mouse and key events, to a public
 * delegate field of the matching handler type, and relays the call when that field is set. Each
 * method returns early on a null field, so a callback with no handler costs one comparison and
 * changes no argument. Values the caller passes by ref reach handlers either by ref or as out, so
 * anything a handler writes flows back to the caller. The fields are public so that the code
 * creating the sink through the internal constructor can fill them in.
 */
using System.Runtime.InteropServices;

namespace Access
{
  /// <summary>
  /// Sink for TextBox events. Each instance serves one handler, so only one delegate field is set.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _TextBoxEvents_SinkHelper : _TextBoxEvents
  {
    /// <summary>
    /// The constructor sets m_dwCookie to zero, and nothing else in this class reads or changes it.
    /// </summary>
    public int m_dwCookie;
    public _TextBoxEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
    public _TextBoxEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
    public _TextBoxEvents_ChangeEventHandler m_ChangeDelegate;
    public _TextBoxEvents_EnterEventHandler m_EnterDelegate;
    public _TextBoxEvents_ExitEventHandler m_ExitDelegate;
    public _TextBoxEvents_GotFocusEventHandler m_GotFocusDelegate;
    public _TextBoxEvents_LostFocusEventHandler m_LostFocusDelegate;
    public _TextBoxEvents_ClickEventHandler m_ClickDelegate;
    public _TextBoxEvents_DblClickEventHandler m_DblClickDelegate;
    public _TextBoxEvents_MouseDownEventHandler m_MouseDownDelegate;
    public _TextBoxEvents_MouseMoveEventHandler m_MouseMoveDelegate;
    public _TextBoxEvents_MouseUpEventHandler m_MouseUpDelegate;
    public _TextBoxEvents_KeyDownEventHandler m_KeyDownDelegate;
    public _TextBoxEvents_KeyPressEventHandler m_KeyPressDelegate;
    public _TextBoxEvents_KeyUpEventHandler m_KeyUpDelegate;

    /// <summary>
    /// BeforeUpdate, Exit and DblClick pass Cancel to the delegate as out, so the handler must
    /// assign it and the caller sees that value after the call. If no delegate is set, Cancel is
    /// left as the caller passed it; for example, 0 stays 0.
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

    public void Change()
    {
      if (this.m_ChangeDelegate == null)
        return;
      this.m_ChangeDelegate();
    }

    public void Enter()
    {
      if (this.m_EnterDelegate == null)
        return;
      this.m_EnterDelegate();
    }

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

    public void DblClick(ref short Cancel)
    {
      if (this.m_DblClickDelegate == null)
        return;
      this.m_DblClickDelegate(out Cancel);
    }

    /// <summary>
    /// The four mouse arguments are passed by ref. If a handler changes X from 120 to 0, the caller
    /// reads 0 after MouseDown returns.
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
    /// KeyDown, KeyPress and KeyUp behave alike: any key value the handler rewrites is the value
    /// the caller reads back.
    /// </summary>
    public void KeyDown(ref short KeyCode, ref short Shift)
    {
      if (this.m_KeyDownDelegate == null)
        return;
      this.m_KeyDownDelegate(ref KeyCode, ref Shift);
    }

    public void KeyPress(ref short KeyAscii)
    {
      if (this.m_KeyPressDelegate == null)
        return;
      this.m_KeyPressDelegate(ref KeyAscii);
    }

    public void KeyUp(ref short KeyCode, ref short Shift)
    {
      if (this.m_KeyUpDelegate == null)
        return;
      this.m_KeyUpDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// Each delegate field is set to null with an explicit cast. The cast only names the field's
    /// type and makes no difference at run time.
    /// </summary>
    internal _TextBoxEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_BeforeUpdateDelegate = (_TextBoxEvents_BeforeUpdateEventHandler) null;
      this.m_AfterUpdateDelegate = (_TextBoxEvents_AfterUpdateEventHandler) null;
      this.m_ChangeDelegate = (_TextBoxEvents_ChangeEventHandler) null;
      this.m_EnterDelegate = (_TextBoxEvents_EnterEventHandler) null;
      this.m_ExitDelegate = (_TextBoxEvents_ExitEventHandler) null;
      this.m_GotFocusDelegate = (_TextBoxEvents_GotFocusEventHandler) null;
      this.m_LostFocusDelegate = (_TextBoxEvents_LostFocusEventHandler) null;
      this.m_ClickDelegate = (_TextBoxEvents_ClickEventHandler) null;
      this.m_DblClickDelegate = (_TextBoxEvents_DblClickEventHandler) null;
      this.m_MouseDownDelegate = (_TextBoxEvents_MouseDownEventHandler) null;
      this.m_MouseMoveDelegate = (_TextBoxEvents_MouseMoveEventHandler) null;
      this.m_MouseUpDelegate = (_TextBoxEvents_MouseUpEventHandler) null;
      this.m_KeyDownDelegate = (_TextBoxEvents_KeyDownEventHandler) null;
      this.m_KeyPressDelegate = (_TextBoxEvents_KeyPressEventHandler) null;
      this.m_KeyUpDelegate = (_TextBoxEvents_KeyUpEventHandler) null;
    }
  }
}
