/*
 * Forwards each PaletteButton event from the COM event interface it implements to the matching
 * delegate field, and skips the call when that field is null. Arguments that arrive by reference
 * reach the handler by reference, so values the handler writes go back to the event source. The
 * only state is the cookie and the delegate fields, all public, so the code that creates an
 * instance sets them directly.
 */
using System.Runtime.InteropServices;

namespace Access
{
  /// <summary>
  /// Sink for PaletteButton events. Each instance serves one handler, so only one delegate field is set.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _PaletteButtonEvents_SinkHelper : _PaletteButtonEvents
  {
    /// <summary>
    /// Starts at zero; nothing in this class reads it, so it only carries a value for the code that
    /// holds the instance.
    /// </summary>
    public int m_dwCookie;
    public _PaletteButtonEvents_ClickEventHandler m_ClickDelegate;
    public _PaletteButtonEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
    public _PaletteButtonEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
    public _PaletteButtonEvents_EnterEventHandler m_EnterDelegate;
    public _PaletteButtonEvents_ExitEventHandler m_ExitDelegate;
    public _PaletteButtonEvents_GotFocusEventHandler m_GotFocusDelegate;
    public _PaletteButtonEvents_LostFocusEventHandler m_LostFocusDelegate;
    public _PaletteButtonEvents_DblClickEventHandler m_DblClickDelegate;
    public _PaletteButtonEvents_MouseDownEventHandler m_MouseDownDelegate;
    public _PaletteButtonEvents_MouseMoveEventHandler m_MouseMoveDelegate;
    public _PaletteButtonEvents_MouseUpEventHandler m_MouseUpDelegate;
    public _PaletteButtonEvents_KeyDownEventHandler m_KeyDownDelegate;
    public _PaletteButtonEvents_KeyPressEventHandler m_KeyPressDelegate;
    public _PaletteButtonEvents_KeyUpEventHandler m_KeyUpDelegate;

    public void Click()
    {
      // The null check turns an event with no handler into a no-op instead of a
      // NullReferenceException; every method below uses the same check.
      if (this.m_ClickDelegate == null)
        return;
      this.m_ClickDelegate();
    }

    public void BeforeUpdate(ref short Cancel)
    {
      if (this.m_BeforeUpdateDelegate == null)
        return;
      // Cancel is handed over as out, so the handler must assign it and the assigned value is what
      // the caller receives; with no handler, Cancel keeps the caller's value.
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
      // Same out handling of Cancel as BeforeUpdate.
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

    public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y)
    {
      if (this.m_MouseDownDelegate == null)
        return;
      // Button, Shift, X and Y stay by reference, so any change the handler makes is seen by the
      // caller after this returns.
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
      // KeyAscii is by reference, so a handler can overwrite it and the caller gets the new value.
      this.m_KeyPressDelegate(ref KeyAscii);
    }

    public void KeyUp(ref short KeyCode, ref short Shift)
    {
      if (this.m_KeyUpDelegate == null)
        return;
      this.m_KeyUpDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// Internal, so only code in this assembly can create a sink; the assignments below give the
    /// same values the fields would have by default.
    /// </summary>
    internal _PaletteButtonEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_ClickDelegate = (_PaletteButtonEvents_ClickEventHandler) null;
      this.m_BeforeUpdateDelegate = (_PaletteButtonEvents_BeforeUpdateEventHandler) null;
      this.m_AfterUpdateDelegate = (_PaletteButtonEvents_AfterUpdateEventHandler) null;
      this.m_EnterDelegate = (_PaletteButtonEvents_EnterEventHandler) null;
      this.m_ExitDelegate = (_PaletteButtonEvents_ExitEventHandler) null;
      this.m_GotFocusDelegate = (_PaletteButtonEvents_GotFocusEventHandler) null;
      this.m_LostFocusDelegate = (_PaletteButtonEvents_LostFocusEventHandler) null;
      this.m_DblClickDelegate = (_PaletteButtonEvents_DblClickEventHandler) null;
      this.m_MouseDownDelegate = (_PaletteButtonEvents_MouseDownEventHandler) null;
      this.m_MouseMoveDelegate = (_PaletteButtonEvents_MouseMoveEventHandler) null;
      this.m_MouseUpDelegate = (_PaletteButtonEvents_MouseUpEventHandler) null;
      this.m_KeyDownDelegate = (_PaletteButtonEvents_KeyDownEventHandler) null;
      this.m_KeyPressDelegate = (_PaletteButtonEvents_KeyPressEventHandler) null;
      this.m_KeyUpDelegate = (_PaletteButtonEvents_KeyUpEventHandler) null;
    }
  }
}
