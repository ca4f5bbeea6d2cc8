/*
 * Implements _RectangleEvents as the COM sink: each event method forwards to its delegate field
 * when that field is set. The event provider in this document creates one instance per added
 * handler, sets a single delegate and the cookie, and registers the instance with Advise.
 */
namespace Access
{

    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _RectangleEvents_SinkHelper : _RectangleEvents
    {
        public _RectangleEvents_ClickEventHandler m_ClickDelegate;
        public _RectangleEvents_DblClickEventHandler m_DblClickDelegate;
        public int m_dwCookie;
        public _RectangleEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _RectangleEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _RectangleEvents_MouseUpEventHandler m_MouseUpDelegate;
        public void Click()
        {
            if ((this.m_ClickDelegate != null))
            {
                this.m_ClickDelegate();
            }
        }
        public void DblClick(ref short Cancel)
        {
            if ((this.m_DblClickDelegate != null))
            {
                // Cancel is passed as out, so a handler must assign it and its value goes back to
                // the caller.
                this.m_DblClickDelegate(out Cancel);
            }
        }
        public void MouseDown(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseDownDelegate != null))
            {
                // Button, Shift and the coordinates stay by reference.
                this.m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void MouseMove(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseMoveDelegate != null))
            {
                this.m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void MouseUp(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseUpDelegate != null))
            {
                this.m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        /// <summary>
        /// Empty body: the fields start null and zero, so every event is ignored until a delegate
        /// is assigned.
        /// </summary>
        internal _RectangleEvents_SinkHelper()
        {
        }
    }
}
