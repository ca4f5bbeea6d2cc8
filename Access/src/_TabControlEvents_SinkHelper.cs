/*
 * Forwards the nine _TabControlEvents callbacks, from clicks and mouse movement to keystrokes and
 * Change, to delegates held in public fields, one field per callback. Each method tests only its
 * own field, so any mix of handlers can be set on one instance, and a callback with no handler
 * returns at once. Every argument goes through by reference, so changes a handler makes reach the
 * caller. The internal constructor clears all the fields and zeroes m_dwCookie before the owning
 * code assigns handlers.
 */
namespace Access {
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _TabControlEvents_SinkHelper : _TabControlEvents {
        public _TabControlEvents_ClickEventHandler m_ClickDelegate;
        public _TabControlEvents_DblClickEventHandler m_DblClickDelegate;
        public _TabControlEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _TabControlEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _TabControlEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _TabControlEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _TabControlEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _TabControlEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _TabControlEvents_ChangeEventHandler m_ChangeDelegate;
        public int m_dwCookie;
        
        public void Click () {
            if ((this.m_ClickDelegate != null)) {
                this.m_ClickDelegate();
                return;
            }
        }
        
        public void DblClick (ref short Cancel) {
            if ((this.m_DblClickDelegate != null)) {
                // Cancel goes to the delegate as out, so the value the handler assigns replaces
                // the caller's value. When no handler is stored the call is skipped and Cancel
                // stays as passed.
                this.m_DblClickDelegate(out Cancel);
                return;
            }
        }
        
        public void MouseDown (
                ref short Button, 
                ref short Shift, 
                ref float X, 
                ref float Y) {
            if ((this.m_MouseDownDelegate != null)) {
                this.m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
                return;
            }
        }
        
        public void MouseMove (
                ref short Button, 
                ref short Shift, 
                ref float X, 
                ref float Y) {
            if ((this.m_MouseMoveDelegate != null)) {
                this.m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
                return;
            }
        }
        
        public void MouseUp (
                ref short Button, 
                ref short Shift, 
                ref float X, 
                ref float Y) {
            if ((this.m_MouseUpDelegate != null)) {
                this.m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
                return;
            }
        }
        
        public void KeyDown (ref short KeyCode, ref short Shift) {
            if ((this.m_KeyDownDelegate != null)) {
                // KeyCode and Shift are shared with the caller by ref. If a handler writes KeyCode
                // = 0, the caller's variable holds 0 after KeyDown returns.
                this.m_KeyDownDelegate(ref KeyCode, ref Shift);
                return;
            }
        }
        
        public void KeyPress (ref short KeyAscii) {
            if ((this.m_KeyPressDelegate != null)) {
                // KeyAscii works the same way: whatever the handler stores is what the caller
                // reads once KeyPress returns.
                this.m_KeyPressDelegate(ref KeyAscii);
                return;
            }
        }
        
        public void KeyUp (ref short KeyCode, ref short Shift) {
            if ((this.m_KeyUpDelegate != null)) {
                this.m_KeyUpDelegate(ref KeyCode, ref Shift);
                return;
            }
        }
        
        public void Change () {
            if ((this.m_ChangeDelegate != null)) {
                this.m_ChangeDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Every field starts null, so an event raised before any handler is assigned is ignored.
        /// </summary>
        internal _TabControlEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
            this.m_KeyDownDelegate = null;
            this.m_KeyPressDelegate = null;
            this.m_KeyUpDelegate = null;
            this.m_ChangeDelegate = null;
        }
    }
}
