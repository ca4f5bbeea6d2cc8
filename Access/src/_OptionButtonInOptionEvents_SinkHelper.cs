/*
 * Receives calls from a COM connection point on the event interface and forwards each call to the
 * matching delegate field, if one is set. The event provider creates one helper per subscription,
 * fills in a single delegate and the cookie from Advise, and later passes that cookie to Unadvise.
 */
namespace Access {
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented event interface to COM rather than a
    /// generated class interface. FHidden keeps the type out of type library browsing.
    /// </summary>
    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _OptionButtonInOptionEvents_SinkHelper : _OptionButtonInOptionEvents {
        
        public _OptionButtonInOptionEvents_GotFocusEventHandler m_GotFocusDelegate;
        
        public _OptionButtonInOptionEvents_LostFocusEventHandler m_LostFocusDelegate;
        
        public _OptionButtonInOptionEvents_MouseDownEventHandler m_MouseDownDelegate;
        
        public _OptionButtonInOptionEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public _OptionButtonInOptionEvents_MouseUpEventHandler m_MouseUpDelegate;
        
        public _OptionButtonInOptionEvents_KeyDownEventHandler m_KeyDownDelegate;
        
        public _OptionButtonInOptionEvents_KeyPressEventHandler m_KeyPressDelegate;
        
        public _OptionButtonInOptionEvents_KeyUpEventHandler m_KeyUpDelegate;
        
        /// <summary>
        /// Cookie returned by IConnectionPoint.Advise; it stays zero until the provider assigns it
        /// after advising.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// Each event method calls its delegate only when one is set, so helpers created for other
        /// events ignore the call.
        /// </summary>
        public void GotFocus() {
            if (m_GotFocusDelegate != null) {
                m_GotFocusDelegate();
                return;
            }
        }
        
        public void LostFocus() {
            if (m_LostFocusDelegate != null) {
                m_LostFocusDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Arguments are passed to the handler by reference, so any value it assigns goes back to
        /// whoever called this sink method.
        /// </summary>
        public void MouseDown(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseDownDelegate != null) {
                m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        public void MouseMove(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseMoveDelegate != null) {
                m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        public void MouseUp(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single x, ref System.Single y) {
            if (m_MouseUpDelegate != null) {
                m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
                return;
            }
        }
        
        public void KeyDown(ref System.Int16 KeyCode, ref System.Int16 Shift) {
            if (m_KeyDownDelegate != null) {
                m_KeyDownDelegate(ref KeyCode, ref Shift);
                return;
            }
        }
        
        public void KeyPress(ref System.Int16 KeyAscii) {
            if (m_KeyPressDelegate != null) {
                m_KeyPressDelegate(ref KeyAscii);
                return;
            }
        }
        
        public void KeyUp(ref System.Int16 KeyCode, ref System.Int16 Shift) {
            if (m_KeyUpDelegate != null) {
                m_KeyUpDelegate(ref KeyCode, ref Shift);
                return;
            }
        }
        
        /// <summary>
        /// Internal, so only this assembly creates helpers. Every helper starts with no delegates
        /// and a zero cookie until the provider fills them in.
        /// </summary>
        internal _OptionButtonInOptionEvents_SinkHelper() {
            m_dwCookie = 0;
            this.m_GotFocusDelegate = null;
            this.m_LostFocusDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_KeyUpDelegate = null;
        }
    }
}
