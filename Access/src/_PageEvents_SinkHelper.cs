/*
 * Receives page events from a COM source and forwards each one to the delegate stored for it. Each
 * event method calls its delegate only when one is set; otherwise the call does nothing. The
 * cookie field is held for the code that advises this sink.
 */
namespace Access
{
    using System;
    using System.Runtime.InteropServices;

    /// <summary>
    /// ClassInterfaceType.None exposes only the implemented _PageEvents interface to COM, and
    /// FHidden hides the type in the type library.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None), System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class _PageEvents_SinkHelper : _PageEvents
    {
        /// <summary>
        /// Nothing in this class reads it.
        /// </summary>
        public int m_dwCookie;

        public _PageEvents_ClickEventHandler m_ClickDelegate;

        public _PageEvents_DblClickEventHandler m_DblClickDelegate;

        public _PageEvents_MouseDownEventHandler m_MouseDownDelegate;

        public _PageEvents_MouseMoveEventHandler m_MouseMoveDelegate;

        public _PageEvents_MouseUpEventHandler m_MouseUpDelegate;

        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate();
            }
        }

        public void DblClick(ref System.Int16 Cancel)
        {
            if (this.m_DblClickDelegate != null)
            {
                // The delegate takes Cancel as an out parameter, so it must assign it. That value
                // reaches the COM caller through the ref parameter.
                this.m_DblClickDelegate(out Cancel);
            }
        }

        /// <summary>
        /// Changes the handler makes to these arguments are written back through the ref
        /// parameters.
        /// </summary>
        public void MouseDown(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single X, ref System.Single Y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        public void MouseMove(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single X, ref System.Single Y)
        {
            if (this.m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        public void MouseUp(ref System.Int16 Button, ref System.Int16 Shift, ref System.Single X, ref System.Single Y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        /// <summary>
        /// Internal, so only this assembly can create sinks. Every field starts at zero or null.
        /// </summary>
        internal _PageEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
        }
    }
}
