/*
 * Receives the bound object frame's COM event calls and forwards each one to a .NET delegate. The
 * COM source calls the methods of the _BoundObjectFrameEvents interface directly. Each method
 * checks only its own delegate field and does nothing when that field is null. The delegate fields
 * and m_dwCookie are public so that the code which advises this object on a connection point can
 * set one handler and record the cookie it needs later to unadvise.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Access
{
	/// <summary>
	/// Hidden in the type library and given no class interface, so COM sees only the event
	/// interface this class implements.
	/// </summary>
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class _BoundObjectFrameEvents_SinkHelper : _BoundObjectFrameEvents
	{
		public _BoundObjectFrameEvents_UpdatedEventHandler m_UpdatedDelegate;

		public _BoundObjectFrameEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;

		public _BoundObjectFrameEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;

		public _BoundObjectFrameEvents_EnterEventHandler m_EnterDelegate;

		public _BoundObjectFrameEvents_ExitEventHandler m_ExitDelegate;

		public _BoundObjectFrameEvents_GotFocusEventHandler m_GotFocusDelegate;

		public _BoundObjectFrameEvents_LostFocusEventHandler m_LostFocusDelegate;

		public _BoundObjectFrameEvents_ClickEventHandler m_ClickDelegate;

		public _BoundObjectFrameEvents_DblClickEventHandler m_DblClickDelegate;

		public _BoundObjectFrameEvents_MouseDownEventHandler m_MouseDownDelegate;

		public _BoundObjectFrameEvents_MouseMoveEventHandler m_MouseMoveDelegate;

		public _BoundObjectFrameEvents_MouseUpEventHandler m_MouseUpDelegate;

		public _BoundObjectFrameEvents_KeyDownEventHandler m_KeyDownDelegate;

		public _BoundObjectFrameEvents_KeyPressEventHandler m_KeyPressDelegate;

		public _BoundObjectFrameEvents_KeyUpEventHandler m_KeyUpDelegate;

		/// <summary>
		/// Cookie returned when this sink was advised on a connection point. It stays zero until
		/// the advising code sets it, and it is what Unadvise needs to disconnect this sink.
		/// </summary>
		public int m_dwCookie;

		public void Updated(ref short Cancel)
		{
			if (m_UpdatedDelegate != null)
			{
				m_UpdatedDelegate(ref Cancel);
			}
		}

		/// <summary>
		/// Cancel is handed to the handler as an out argument, so whatever the handler assigns
		/// replaces the value the source passed in. With no handler set, Cancel is left as it came.
		/// </summary>
		public void BeforeUpdate(ref short Cancel)
		{
			if (m_BeforeUpdateDelegate != null)
			{
				m_BeforeUpdateDelegate(out Cancel);
			}
		}

		public void AfterUpdate()
		{
			if (m_AfterUpdateDelegate != null)
			{
				m_AfterUpdateDelegate();
			}
		}

		public void Enter()
		{
			if (m_EnterDelegate != null)
			{
				m_EnterDelegate();
			}
		}

		public void Exit(ref short Cancel)
		{
			if (m_ExitDelegate != null)
			{
				m_ExitDelegate(out Cancel);
			}
		}

		public void GotFocus()
		{
			if (m_GotFocusDelegate != null)
			{
				m_GotFocusDelegate();
			}
		}

		public void LostFocus()
		{
			if (m_LostFocusDelegate != null)
			{
				m_LostFocusDelegate();
			}
		}

		public void Click()
		{
			if (m_ClickDelegate != null)
			{
				m_ClickDelegate();
			}
		}

		public void DblClick(ref short Cancel)
		{
			if (m_DblClickDelegate != null)
			{
				m_DblClickDelegate(out Cancel);
			}
		}

		/// <summary>
		/// All four arguments pass by reference, so a handler that changes Button, Shift, X or Y
		/// changes the values the COM caller sees after the call returns.
		/// </summary>
		public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y)
		{
			if (m_MouseDownDelegate != null)
			{
				m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
			}
		}

		public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y)
		{
			if (m_MouseMoveDelegate != null)
			{
				m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
			}
		}

		public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y)
		{
			if (m_MouseUpDelegate != null)
			{
				m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
			}
		}

		public void KeyDown(ref short KeyCode, ref short Shift)
		{
			if (m_KeyDownDelegate != null)
			{
				m_KeyDownDelegate(ref KeyCode, ref Shift);
			}
		}

		public void KeyPress(ref short KeyAscii)
		{
			if (m_KeyPressDelegate != null)
			{
				m_KeyPressDelegate(ref KeyAscii);
			}
		}

		public void KeyUp(ref short KeyCode, ref short Shift)
		{
			if (m_KeyUpDelegate != null)
			{
				m_KeyUpDelegate(ref KeyCode, ref Shift);
			}
		}

		/// <summary>
		/// Internal, so only this assembly creates sinks. A new sink has no handlers and a zero
		/// cookie, so every event method does nothing until a delegate is assigned.
		/// </summary>
		internal _BoundObjectFrameEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_UpdatedDelegate = null;
			m_BeforeUpdateDelegate = null;
			m_AfterUpdateDelegate = null;
			m_EnterDelegate = null;
			m_ExitDelegate = null;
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
		}
	}
}
