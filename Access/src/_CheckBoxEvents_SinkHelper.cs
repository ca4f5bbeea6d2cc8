/*
 * Receives a control's event callbacks as a COM-visible sink and hands each one to a matching
 * delegate field. Each interface method checks its own delegate and returns quietly when it is
 * null, so a sink can carry any subset of handlers. By-reference arguments go straight through to
 * the handler, so values the handler writes reach the event source. The internal constructor
 * clears every field, and code in the same assembly then sets the cookie and the delegates it
 * needs.
 */
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Access
{
  /// <summary>
  /// ClassInterfaceType.None means COM clients reach this object only through the event interface
  /// it implements, not through a generated class interface.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _CheckBoxEvents_SinkHelper : _CheckBoxEvents
  {
    /// <summary>
    /// Connection cookie for this sink. It is 0 from the constructor until the owner stores the
    /// value it got when advising the sink, and that value is what identifies the connection when
    /// disconnecting.
    /// </summary>
    public int m_dwCookie;
    /// <summary>
    /// The delegate fields are public so the owner can assign them directly after construction. Any
    /// that stay null turn the matching event into a no-op.
    /// </summary>
    public _CheckBoxEvents_ClickEventHandler m_ClickDelegate;
    public _CheckBoxEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
    public _CheckBoxEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
    public _CheckBoxEvents_EnterEventHandler m_EnterDelegate;
    public _CheckBoxEvents_ExitEventHandler m_ExitDelegate;
    public _CheckBoxEvents_GotFocusEventHandler m_GotFocusDelegate;
    public _CheckBoxEvents_LostFocusEventHandler m_LostFocusDelegate;
    public _CheckBoxEvents_DblClickEventHandler m_DblClickDelegate;
    public _CheckBoxEvents_MouseDownEventHandler m_MouseDownDelegate;
    public _CheckBoxEvents_MouseMoveEventHandler m_MouseMoveDelegate;
    public _CheckBoxEvents_MouseUpEventHandler m_MouseUpDelegate;
    public _CheckBoxEvents_KeyDownEventHandler m_KeyDownDelegate;
    public _CheckBoxEvents_KeyPressEventHandler m_KeyPressDelegate;
    public _CheckBoxEvents_KeyUpEventHandler m_KeyUpDelegate;

    public void Click()
    {
      if (this.m_ClickDelegate == null)
        return;
      this.m_ClickDelegate();
    }

    /// <summary>
    /// Cancel is passed to the handler as out, so the handler must assign it, and whatever it
    /// writes returns to the caller through the ref parameter. With no handler, Cancel keeps the
    /// caller's value.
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

    public void DblClick(ref short Cancel)
    {
      if (this.m_DblClickDelegate == null)
        return;
      this.m_DblClickDelegate(out Cancel);
    }

    /// <summary>
    /// Button, Shift, X and Y all pass by reference, so a handler that changes them changes what
    /// the event source sees.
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

    public void KeyDown(ref short KeyCode, ref short Shift)
    {
      if (this.m_KeyDownDelegate == null)
        return;
      this.m_KeyDownDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// A KeyAscii value edited by the handler is returned to the caller in the same way.
    /// </summary>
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
    /// Clears the cookie and all fourteen delegates; internal access keeps construction inside this
    /// assembly.
    /// </summary>
    internal _CheckBoxEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_ClickDelegate = (_CheckBoxEvents_ClickEventHandler) null;
      this.m_BeforeUpdateDelegate = (_CheckBoxEvents_BeforeUpdateEventHandler) null;
      this.m_AfterUpdateDelegate = (_CheckBoxEvents_AfterUpdateEventHandler) null;
      this.m_EnterDelegate = (_CheckBoxEvents_EnterEventHandler) null;
      this.m_ExitDelegate = (_CheckBoxEvents_ExitEventHandler) null;
      this.m_GotFocusDelegate = (_CheckBoxEvents_GotFocusEventHandler) null;
      this.m_LostFocusDelegate = (_CheckBoxEvents_LostFocusEventHandler) null;
      this.m_DblClickDelegate = (_CheckBoxEvents_DblClickEventHandler) null;
      this.m_MouseDownDelegate = (_CheckBoxEvents_MouseDownEventHandler) null;
      this.m_MouseMoveDelegate = (_CheckBoxEvents_MouseMoveEventHandler) null;
      this.m_MouseUpDelegate = (_CheckBoxEvents_MouseUpEventHandler) null;
      this.m_KeyDownDelegate = (_CheckBoxEvents_KeyDownEventHandler) null;
      this.m_KeyPressDelegate = (_CheckBoxEvents_KeyPressEventHandler) null;
      this.m_KeyUpDelegate = (_CheckBoxEvents_KeyUpEventHandler) null;
    }
  }
}
