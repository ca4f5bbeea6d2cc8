/*
 * Forwards the focus, mouse and key events that arrive as calls on the _CheckBoxInOptionEvents
 * interface to whichever delegate is stored in the matching public field. Each method reads only
 * its own field and returns at once when it is null. Otherwise it invokes the delegate with the
 * same arguments by reference, so any value the handler assigns flows back to the caller.
 */
using System.Runtime.InteropServices;

namespace Access
{
  /// <summary>
  /// ClassInterfaceType.None gives COM no generated class interface, so callers reach the object
  /// only through the implemented event interface, and FHidden marks it hidden in the type library.
  /// </summary>
  [ClassInterface(ClassInterfaceType.None)]
  [TypeLibType(TypeLibTypeFlags.FHidden)]
  public sealed class _CheckBoxInOptionEvents_SinkHelper : _CheckBoxInOptionEvents
  {
    /// <summary>
    /// Set to zero by the constructor; no other member of this class reads or writes it.
    /// </summary>
    public int m_dwCookie;
    public _CheckBoxInOptionEvents_GotFocusEventHandler m_GotFocusDelegate;
    public _CheckBoxInOptionEvents_LostFocusEventHandler m_LostFocusDelegate;
    public _CheckBoxInOptionEvents_MouseDownEventHandler m_MouseDownDelegate;
    public _CheckBoxInOptionEvents_MouseMoveEventHandler m_MouseMoveDelegate;
    public _CheckBoxInOptionEvents_MouseUpEventHandler m_MouseUpDelegate;
    public _CheckBoxInOptionEvents_KeyDownEventHandler m_KeyDownDelegate;
    public _CheckBoxInOptionEvents_KeyPressEventHandler m_KeyPressDelegate;
    public _CheckBoxInOptionEvents_KeyUpEventHandler m_KeyUpDelegate;

    public void GotFocus()
    {
      // A missing handler makes the event a silent no-op instead of a NullReferenceException.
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

    public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y)
    {
      if (this.m_MouseDownDelegate == null)
        return;
      // Button, Shift, X and Y go through by reference, so if the handler sets X to 0.5f the
      // caller reads 0.5f after this returns. With no handler, all four stay as passed.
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
      this.m_KeyUpDelegate(ref KeyCode, ref Shift);
    }

    /// <summary>
    /// Being internal, only code in this assembly can create a sink. Every delegate starts null, so
    /// each event is ignored until its field is assigned.
    /// </summary>
    internal _CheckBoxInOptionEvents_SinkHelper()
    {
      this.m_dwCookie = 0;
      this.m_GotFocusDelegate = (_CheckBoxInOptionEvents_GotFocusEventHandler) null;
      this.m_LostFocusDelegate = (_CheckBoxInOptionEvents_LostFocusEventHandler) null;
      this.m_MouseDownDelegate = (_CheckBoxInOptionEvents_MouseDownEventHandler) null;
      this.m_MouseMoveDelegate = (_CheckBoxInOptionEvents_MouseMoveEventHandler) null;
      this.m_MouseUpDelegate = (_CheckBoxInOptionEvents_MouseUpEventHandler) null;
      this.m_KeyDownDelegate = (_CheckBoxInOptionEvents_KeyDownEventHandler) null;
      this.m_KeyPressDelegate = (_CheckBoxInOptionEvents_KeyPressEventHandler) null;
      this.m_KeyUpDelegate = (_CheckBoxInOptionEvents_KeyUpEventHandler) null;
    }
  }
}
