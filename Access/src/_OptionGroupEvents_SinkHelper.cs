/*
 * Receives option-group events from a COM event source and passes each one to the matching managed
 * delegate when that delegate is set. An instance is registered with a connection point as the
 * sink; whoever registers it assigns the delegates for the events it wants and stores the Advise
 * cookie in m_dwCookie. Events whose delegate is null are ignored.
 */
namespace Access {
    using System;
    using System.Runtime.InteropServices;
    
    
    /// <summary>
    /// FHidden marks the type as hidden in the exported type library, and ClassInterfaceType.None
    /// prevents a class interface from being created, so COM clients see only the implemented event
    /// interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _OptionGroupEvents_SinkHelper : _OptionGroupEvents {
        
        public _OptionGroupEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
        
        public _OptionGroupEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
        
        public _OptionGroupEvents_EnterEventHandler m_EnterDelegate;
        
        public _OptionGroupEvents_ExitEventHandler m_ExitDelegate;
        
        public _OptionGroupEvents_ClickEventHandler m_ClickDelegate;
        
        public _OptionGroupEvents_DblClickEventHandler m_DblClickDelegate;
        
        public _OptionGroupEvents_MouseDownEventHandler m_MouseDownDelegate;
        
        public _OptionGroupEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        
        public _OptionGroupEvents_MouseUpEventHandler m_MouseUpDelegate;
        
        /// <summary>
        /// Advise cookie; it is 0 from the constructor until it is set after registration, and it
        /// is needed to unadvise this sink.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The caller's ref Cancel is passed to the delegate as out, so the value the delegate
        /// assigns goes back to the COM caller. With no delegate, Cancel keeps the caller's value.
        /// </summary>
        public void BeforeUpdate(ref short Cancel) {
            if ((m_BeforeUpdateDelegate != null)) {
                m_BeforeUpdateDelegate(out Cancel);
            }
        }
        
        public void AfterUpdate() {
            if ((m_AfterUpdateDelegate != null)) {
                m_AfterUpdateDelegate();
            }
        }
        
        public void Enter() {
            if ((m_EnterDelegate != null)) {
                m_EnterDelegate();
            }
        }
        
        public void Exit(ref short Cancel) {
            if ((m_ExitDelegate != null)) {
                m_ExitDelegate(out Cancel);
            }
        }
        
        public void Click() {
            if ((m_ClickDelegate != null)) {
                m_ClickDelegate();
            }
        }
        
        public void DblClick(ref short Cancel) {
            if ((m_DblClickDelegate != null)) {
                m_DblClickDelegate(out Cancel);
            }
        }
        
        /// <summary>
        /// All four mouse arguments are passed by ref, so any change a delegate makes is seen by
        /// the caller.
        /// </summary>
        public void MouseDown(ref short Button, ref short Shift, ref float X, ref float Y) {
            if ((m_MouseDownDelegate != null)) {
                m_MouseDownDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }
        
        public void MouseMove(ref short Button, ref short Shift, ref float X, ref float Y) {
            if ((m_MouseMoveDelegate != null)) {
                m_MouseMoveDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }
        
        public void MouseUp(ref short Button, ref short Shift, ref float X, ref float Y) {
            if ((m_MouseUpDelegate != null)) {
                m_MouseUpDelegate(ref Button, ref Shift, ref X, ref Y);
            }
        }

        /// <summary>
        /// Internal, so only code in this assembly creates sinks; every slot starts null and the
        /// cookie starts at 0.
        /// </summary>
        internal _OptionGroupEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_BeforeUpdateDelegate = null;
            this.m_AfterUpdateDelegate = null;
            this.m_EnterDelegate = null;
            this.m_ExitDelegate = null;
            this.m_ClickDelegate = null;
            this.m_DblClickDelegate = null;
            this.m_MouseDownDelegate = null;
            this.m_MouseMoveDelegate = null;
            this.m_MouseUpDelegate = null;
        }
    }
}
