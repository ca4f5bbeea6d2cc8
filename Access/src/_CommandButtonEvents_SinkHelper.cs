/*
 * Adapts the _CommandButtonEvents interface to delegates. Each method looks up the one public
 * delegate field for its event, returns when that field is null, and otherwise calls it with the
 * incoming arguments. Mouse and key arguments pass by reference, so handler edits return to the
 * caller. Exit and DblClick turn their ref Cancel into an out argument that the handler must fill.
 * The fields are assigned directly from outside, and m_dwCookie is carried along without any
 * method here reading it.
 */
using System.Runtime.InteropServices;

namespace Access
{
  /// <summary>
  /// Sink for CommandButton events. Each instance serves one handler, so only one delegate field is set.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _CommandButtonEvents_SinkHelper : _CommandButtonEvents
  {
    /// <summary>
    /// Zeroed in the constructor and otherwise untouched by this class.
    /// </summary>
    public int m_dwCookie;
    /// <summary>
    /// Storing a multicast delegate here makes Click run every handler in its invocation list, in
    /// order.
    /// </summary>
    public _CommandButtonEvents_ClickEventHandler m_ClickDelegate;
    public _CommandButtonEvents_EnterEventHandler m_EnterDelegate;
    public _CommandButtonEvents_ExitEventHandler m_ExitDelegate;
    public _CommandButtonEvents_GotFocusEventHandler m_GotFocusDelegate;
    public _CommandButtonEvents_LostFocusEventHandler m_LostFocusDelegate;
    public _CommandButtonEvents_DblClickEventHandler m_DblClickDelegate;
    public _CommandButtonEvents_MouseDownEventHandler m_MouseDownDelegate;
    public _CommandButtonEvents_MouseMoveEventHandler m_MouseMoveDelegate;
    public _CommandButtonEvents_MouseUpEventHandler m_MouseUpDelegate;
    public _CommandButtonEvents_KeyDownEventHandler m_KeyDownDelegate;
    public _CommandButtonEvents_KeyPressEventHandler m_KeyPressDelegate;
    public _CommandButtonEvents_KeyUpEventHandler m_KeyUpDelegate;

    public void Click()
    {
      // The null check is the only guard, so with no handler Click returns without effect.
      if (this.m_ClickDelegate == null)
        return;
      this.m_ClickDelegate();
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
      // Cancel goes out as an out argument, so the handler cannot see the caller's incoming value
      // and must write one. Writing 1, for example, returns 1 to the caller.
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

    public void DblClick(ref short Cancel)
    {
      if (this.m_DblClickDelegate == null)
        return;
      // Same out handling as Exit; Cancel changes only when a handler exists.
      this.m_DblClickDelegate(out Cancel);
    }

    public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y)
    {
      if (this.m_MouseDownDelegate == null)
        return;
      // Nothing here catches an exception from the handler, so it leaves MouseDown toward whatever
      // invoked the event.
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
      // KeyCode and Shift come back to the caller holding whatever values the handler assigned.
      this.m_KeyUpDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// Explicitly zeroes the cookie and nulls all twelve delegate fields, matching their defaults,
    /// so a new sink ignores every event.
    /// </summary>
    internal _CommandButtonEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_ClickDelegate = (_CommandButtonEvents_ClickEventHandler) null;
      this.m_EnterDelegate = (_CommandButtonEvents_EnterEventHandler) null;
      this.m_ExitDelegate = (_CommandButtonEvents_ExitEventHandler) null;
      this.m_GotFocusDelegate = (_CommandButtonEvents_GotFocusEventHandler) null;
      this.m_LostFocusDelegate = (_CommandButtonEvents_LostFocusEventHandler) null;
      this.m_DblClickDelegate = (_CommandButtonEvents_DblClickEventHandler) null;
      this.m_MouseDownDelegate = (_CommandButtonEvents_MouseDownEventHandler) null;
      this.m_MouseMoveDelegate = (_CommandButtonEvents_MouseMoveEventHandler) null;
      this.m_MouseUpDelegate = (_CommandButtonEvents_MouseUpEventHandler) null;
      this.m_KeyDownDelegate = (_CommandButtonEvents_KeyDownEventHandler) null;
      this.m_KeyPressDelegate = (_CommandButtonEvents_KeyPressEventHandler) null;
      this.m_KeyUpDelegate = (_CommandButtonEvents_KeyUpEventHandler) null;
    }
  }
}
