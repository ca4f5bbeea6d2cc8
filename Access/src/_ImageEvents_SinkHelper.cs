/*
 * Receives image-control events from a COM source and forwards each to the matching delegate field
 * when one is set. With no delegate the call returns, leaving its by-ref arguments as they came.
 */
namespace Access {
    using System.Runtime.InteropServices;

    [TypeLibTypeAttribute(TypeLibTypeFlags.FHidden)]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    public sealed class _ImageEvents_SinkHelper : _ImageEvents {
        
        public _ImageEvents_ClickEventHandler m_ClickDelegate;
        
        public _ImageEvents_DblClickEventHandler m_DblClickDelegate;
        
        public _ImageEvents_MouseDownEventHandler m_MouseDownDelegate;
        
        public _ImageEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public _ImageEvents_MouseUpEventHandler m_MouseUpDelegate;
        
        /// <summary>
        /// Cookie from Advise, kept so this subscription can later be cancelled with Unadvise.
        /// </summary>
        public int m_dwCookie;
        
        public void Click() {
            if (m_ClickDelegate != null) {
                m_ClickDelegate();
                return;
            }
        }
        
        /// <summary>
        /// The delegate takes cancel as out, so a set handler must assign it, and the source then
        /// receives that value in place of what it passed; for example, 0 in and 1 assigned gives 1
        /// back.
        /// </summary>
        public void DblClick(ref System.Int16 cancel) {
            if (m_DblClickDelegate != null) {
                m_DblClickDelegate(out cancel);
                return;
            }
        }
        
        /// <summary>
        /// Arguments pass by ref, so any change a handler makes is seen by the caller.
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
        
        /// <summary>
        /// All delegates start null, so each event method does nothing until a provider sets one.
        /// </summary>
        internal _ImageEvents_SinkHelper() {
            m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
        }
    }
}
