/*
 * Receives option-button events from a COM source and passes each to the delegate field of the
 * same name; when that field is null the method returns without touching its arguments. Cancel
 * flags are forwarded as out, so a handler replaces them, while mouse and key arguments go by ref
 * and may be changed in place. m_dwCookie keeps the Advise cookie for this sink.
 * ClassInterfaceType.None exposes only the implemented event interface to COM, and FHidden hides
 * the type in type-library browsers.
 */
using System.Runtime.InteropServices;

namespace Access
{
  /// <summary>
  /// Sink for OptionButton events. Each instance serves one handler, so only one delegate field is set.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _OptionButtonEvents_SinkHelper : _OptionButtonEvents
  {
    /// <summary>
    /// Cookie returned by Advise, zero until stored; Unadvise needs it to end this subscription.
    /// </summary>
    public int m_dwCookie;
    /// <summary>
    /// Each field below is read only by the event method of the same name; null means that event is
    /// not forwarded.
    /// </summary>
    public _OptionButtonEvents_ClickEventHandler m_ClickDelegate;
    public _OptionButtonEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
    public _OptionButtonEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
    public _OptionButtonEvents_EnterEventHandler m_EnterDelegate;
    public _OptionButtonEvents_ExitEventHandler m_ExitDelegate;
    public _OptionButtonEvents_GotFocusEventHandler m_GotFocusDelegate;
    public _OptionButtonEvents_LostFocusEventHandler m_LostFocusDelegate;
    public _OptionButtonEvents_DblClickEventHandler m_DblClickDelegate;
    public _OptionButtonEvents_MouseDownEventHandler m_MouseDownDelegate;
    public _OptionButtonEvents_MouseMoveEventHandler m_MouseMoveDelegate;
    public _OptionButtonEvents_MouseUpEventHandler m_MouseUpDelegate;
    public _OptionButtonEvents_KeyDownEventHandler m_KeyDownDelegate;
    public _OptionButtonEvents_KeyPressEventHandler m_KeyPressDelegate;
    public _OptionButtonEvents_KeyUpEventHandler m_KeyUpDelegate;

    public void Click()
    {
      if (this.m_ClickDelegate == null)
        return;
      this.m_ClickDelegate();
    }

    /// <summary>
    /// Cancel goes to the delegate as out, so the handler cannot read the incoming value and must
    /// assign one, which the source then reads back.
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
    /// Exit treats Cancel the same way: for example, the source passes 0, the handler assigns 1,
    /// and the source receives 1.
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

    /// <summary>
    /// As with Exit, Cancel is rewritten only when a handler is set; otherwise it keeps the
    /// source's value.
    /// </summary>
    public void DblClick(ref short Cancel)
    {
      if (this.m_DblClickDelegate == null)
        return;
      this.m_DblClickDelegate(out Cancel);
    }

    /// <summary>
    /// Button, Shift, X and Y pass by ref, so a handler's changes flow back to the source;
    /// MouseMove and MouseUp below behave the same.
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
    /// KeyCode and Shift are by ref, so the handler can change the values the source goes on with.
    /// </summary>
    public void KeyDown(ref short KeyCode, ref short Shift)
    {
      if (this.m_KeyDownDelegate == null)
        return;
      this.m_KeyDownDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// KeyAscii is by ref too; whatever the handler leaves in it is what the source receives.
    /// </summary>
    public void KeyPress(ref short KeyAscii)
    {
      if (this.m_KeyPressDelegate == null)
        return;
      this.m_KeyPressDelegate(ref KeyAscii);
    }

    /// <summary>
    /// Same by-ref forwarding as KeyDown; with no handler both values stay as sent.
    /// </summary>
    public void KeyUp(ref short KeyCode, ref short Shift)
    {
      if (this.m_KeyUpDelegate == null)
        return;
      this.m_KeyUpDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// Sets all fourteen delegates to null and the cookie to zero, so every event is ignored until
    /// a provider assigns a field.
    /// </summary>
    internal _OptionButtonEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_ClickDelegate = (_OptionButtonEvents_ClickEventHandler) null;
      this.m_BeforeUpdateDelegate = (_OptionButtonEvents_BeforeUpdateEventHandler) null;
      this.m_AfterUpdateDelegate = (_OptionButtonEvents_AfterUpdateEventHandler) null;
      this.m_EnterDelegate = (_OptionButtonEvents_EnterEventHandler) null;
      this.m_ExitDelegate = (_OptionButtonEvents_ExitEventHandler) null;
      this.m_GotFocusDelegate = (_OptionButtonEvents_GotFocusEventHandler) null;
      this.m_LostFocusDelegate = (_OptionButtonEvents_LostFocusEventHandler) null;
      this.m_DblClickDelegate = (_OptionButtonEvents_DblClickEventHandler) null;
      this.m_MouseDownDelegate = (_OptionButtonEvents_MouseDownEventHandler) null;
      this.m_MouseMoveDelegate = (_OptionButtonEvents_MouseMoveEventHandler) null;
      this.m_MouseUpDelegate = (_OptionButtonEvents_MouseUpEventHandler) null;
      this.m_KeyDownDelegate = (_OptionButtonEvents_KeyDownEventHandler) null;
      this.m_KeyPressDelegate = (_OptionButtonEvents_KeyPressEventHandler) null;
      this.m_KeyUpDelegate = (_OptionButtonEvents_KeyUpEventHandler) null;
    }
  }
}
