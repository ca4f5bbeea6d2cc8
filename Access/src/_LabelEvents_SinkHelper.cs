/*
 * Implements the _LabelEvents callback interface as an event sink: each callback forwards its
 * arguments to the matching public delegate field and does nothing when that field is null. The
 * class keeps no other state. The creator sets the delegate fields and m_dwCookie, and the
 * internal constructor limits creation to this assembly.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    public sealed class _LabelEvents_SinkHelper : _LabelEvents
    {
        public _LabelEvents_ClickEventHandler m_ClickDelegate;

        public _LabelEvents_DblClickEventHandler m_DblClickDelegate;

        public _LabelEvents_MouseDownEventHandler m_MouseDownDelegate;

        public _LabelEvents_MouseMoveEventHandler m_MouseMoveDelegate;

        public _LabelEvents_MouseUpEventHandler m_MouseUpDelegate;

        /// <summary>
        /// Cookie for this sink's connection-point registration, 0 until a caller stores one;
        /// Unadvise needs this value to detach the sink.
        /// </summary>
        public int m_dwCookie;

        public void Click()
        {
            if (this.m_ClickDelegate != null)
            {
                this.m_ClickDelegate();
            }
        }

        public void DblClick(ref short Cancel)
        {
            if (this.m_DblClickDelegate != null)
            {
                // Cancel arrives by ref but is passed on as out, so the handler must assign it,
                // and its value replaces whatever the caller sent.
                this.m_DblClickDelegate(out Cancel);
            }
        }

        internal _LabelEvents_SinkHelper()
        {
            this.m_dwCookie = 0;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
        }

        public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (this.m_MouseDownDelegate != null)
            {
                this.m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (this.m_MouseMoveDelegate != null)
            {
                this.m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y)
        {
            if (this.m_MouseUpDelegate != null)
            {
                this.m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }
    }
}
