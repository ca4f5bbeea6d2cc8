/*
 * Passes the five _CustomControlEvents notifications (Updated, Enter, Exit, GotFocus and
 * LostFocus) on to delegates held in public fields. Any event whose field is null does nothing.
 * Updated shares Code by reference, while Exit hands its ref Cancel to the handler as out, so that
 * handler must assign it.
 */
namespace Access {
    using System.Runtime.InteropServices;

    /// <summary>
    /// Hidden in the type library and given no class interface, so COM sees only
    /// _CustomControlEvents on this object.
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    [ClassInterface(ClassInterfaceType.None)]
    public sealed class _CustomControlEvents_SinkHelper : _CustomControlEvents {
        public _CustomControlEvents_UpdatedEventHandler m_UpdatedDelegate;
        public _CustomControlEvents_EnterEventHandler m_EnterDelegate;
        public _CustomControlEvents_ExitEventHandler m_ExitDelegate;
        public _CustomControlEvents_GotFocusEventHandler m_GotFocusDelegate;
        public _CustomControlEvents_LostFocusEventHandler m_LostFocusDelegate;
        /// <summary>
        /// Zeroed by the constructor; no event method uses it.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The argument is passed on by reference, so a value the handler assigns to Code is what the
        /// caller sees on return.
        /// </summary>
        public void Updated (ref short Code) {
            if ((this.m_UpdatedDelegate != null)) {
                this.m_UpdatedDelegate(ref Code);
                return;
            }
        }
        
        public void Enter () {
            if ((this.m_EnterDelegate != null)) {
                this.m_EnterDelegate();
                return;
            }
        }
        
        public void Exit (ref short Cancel) {
            if ((this.m_ExitDelegate != null)) {
                // When a handler exists, Cancel takes whatever value it assigns; otherwise it
                // keeps the caller's value.
                this.m_ExitDelegate(out Cancel);
                return;
            }
        }
        
        public void GotFocus () {
            if ((this.m_GotFocusDelegate != null)) {
                this.m_GotFocusDelegate();
                return;
            }
        }
        
        public void LostFocus () {
            if ((this.m_LostFocusDelegate != null)) {
                this.m_LostFocusDelegate();
                return;
            }
        }
        
        /// <summary>
        /// Clears the cookie and all five delegates, so a new sink starts with every event ignored
        /// until its field is set.
        /// </summary>
        internal _CustomControlEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_UpdatedDelegate = null;
            this.m_EnterDelegate = null;
            this.m_ExitDelegate = null;
            this.m_GotFocusDelegate = null;
            this.m_LostFocusDelegate = null;
        }
    }
}
