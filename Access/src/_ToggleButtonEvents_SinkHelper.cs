/*
 * Relays the fourteen _ToggleButtonEvents callbacks to delegates stored in public fields, one
 * field per callback. Each method invokes its own field and returns without effect when that field
 * is null. Callbacks with a Cancel argument pass it to the handler as out, and mouse and key
 * arguments are passed by ref, so in both cases the caller reads back whatever the handler wrote.
 * The internal constructor leaves every field null and m_dwCookie at zero, and the class itself
 * never reads the cookie.
 */
namespace Access {

	/// <summary>_ToggleButtonEvents_SinkHelper</summary>
	[System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
	[System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	public sealed class _ToggleButtonEvents_SinkHelper : _ToggleButtonEvents {
		public _ToggleButtonEvents_ClickEventHandler m_ClickDelegate;

		public _ToggleButtonEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;

		public _ToggleButtonEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;

		public _ToggleButtonEvents_EnterEventHandler m_EnterDelegate;

		public _ToggleButtonEvents_ExitEventHandler m_ExitDelegate;

		public _ToggleButtonEvents_GotFocusEventHandler m_GotFocusDelegate;

		public _ToggleButtonEvents_LostFocusEventHandler m_LostFocusDelegate;

		public _ToggleButtonEvents_DblClickEventHandler m_DblClickDelegate;

		public _ToggleButtonEvents_MouseDownEventHandler m_MouseDownDelegate;

		public _ToggleButtonEvents_MouseMoveEventHandler m_MouseMoveDelegate;

		public _ToggleButtonEvents_MouseUpEventHandler m_MouseUpDelegate;

		public _ToggleButtonEvents_KeyDownEventHandler m_KeyDownDelegate;

		public _ToggleButtonEvents_KeyPressEventHandler m_KeyPressDelegate;

		public _ToggleButtonEvents_KeyUpEventHandler m_KeyUpDelegate;

		public int m_dwCookie;

		/// <summary>Click</summary>
		public void Click() {
			if (this.m_ClickDelegate != null) {
				this.m_ClickDelegate();
				return;
			}
		}

		/// <summary>BeforeUpdate</summary>
		public void BeforeUpdate(ref short Cancel) {
			if (this.m_BeforeUpdateDelegate != null) {
				// With a handler set, Cancel takes the value the handler assigns, so a 1 written
				// by the handler is what the caller sees. Without a handler, Cancel is left
				// untouched.
				this.m_BeforeUpdateDelegate(out Cancel);
				return;
			}
		}

		/// <summary>AfterUpdate</summary>
		public void AfterUpdate() {
			if (this.m_AfterUpdateDelegate != null) {
				this.m_AfterUpdateDelegate();
				return;
			}
		}

		/// <summary>Enter</summary>
		public void Enter() {
			if (this.m_EnterDelegate != null) {
				this.m_EnterDelegate();
				return;
			}
		}

		/// <summary>Exit</summary>
		public void Exit(ref short Cancel) {
			if (this.m_ExitDelegate != null) {
				// Exit uses the same out handoff as BeforeUpdate, so a handler must assign Cancel
				// before it returns. DblClick below follows the same rule.
				this.m_ExitDelegate(out Cancel);
				return;
			}
		}

		/// <summary>GotFocus</summary>
		public void GotFocus() {
			if (this.m_GotFocusDelegate != null) {
				this.m_GotFocusDelegate();
				return;
			}
		}

		/// <summary>LostFocus</summary>
		public void LostFocus() {
			if (this.m_LostFocusDelegate != null) {
				this.m_LostFocusDelegate();
				return;
			}
		}

		/// <summary>DblClick</summary>
		public void DblClick(ref short Cancel) {
			if (this.m_DblClickDelegate != null) {
				this.m_DblClickDelegate(out Cancel);
				return;
			}
		}

		/// <summary>MouseDown</summary>
		public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y) {
			if (this.m_MouseDownDelegate != null) {
				// Button, Shift, X and Y are the caller's own variables, so anything a handler
				// writes to them persists after MouseDown returns.
				this.m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
				return;
			}
		}

		/// <summary>MouseMove</summary>
		public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y) {
			if (this.m_MouseMoveDelegate != null) {
				this.m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
				return;
			}
		}

		/// <summary>MouseUp</summary>
		public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y) {
			if (this.m_MouseUpDelegate != null) {
				this.m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
				return;
			}
		}

		/// <summary>KeyDown</summary>
		public void KeyDown(ref short KeyCode, ref short Shift) {
			if (this.m_KeyDownDelegate != null) {
				// KeyCode and Shift are shared with the caller by ref, so a handler that changes
				// KeyCode changes what the caller reads.
				this.m_KeyDownDelegate(ref KeyCode, ref Shift);
				return;
			}
		}

		/// <summary>KeyPress</summary>
		public void KeyPress(ref short KeyAscii) {
			if (this.m_KeyPressDelegate != null) {
				// KeyPress passes only KeyAscii, again by ref.
				this.m_KeyPressDelegate(ref KeyAscii);
				return;
			}
		}

		/// <summary>KeyUp</summary>
		public void KeyUp(ref short KeyCode, ref short Shift) {
			if (this.m_KeyUpDelegate != null) {
				this.m_KeyUpDelegate(ref KeyCode, ref Shift);
				return;
			}
		}

		/// <summary>_ToggleButtonEvents_SinkHelper - Constructor</summary>
		internal _ToggleButtonEvents_SinkHelper() {
			// Until other code assigns a field, the matching callback does nothing.
			this.m_dwCookie = 0;
			this.m_ClickDelegate = null;
			this.m_BeforeUpdateDelegate = null;
			this.m_AfterUpdateDelegate = null;
			this.m_EnterDelegate = null;
			this.m_ExitDelegate = null;
			this.m_GotFocusDelegate = null;
			this.m_LostFocusDelegate = null;
			this.m_DblClickDelegate = null;
			this.m_MouseDownDelegate = null;
			this.m_MouseMoveDelegate = null;
			this.m_MouseUpDelegate = null;
			this.m_KeyDownDelegate = null;
			this.m_KeyPressDelegate = null;
			this.m_KeyUpDelegate = null;
		}

	}
}
