/*
 * Holds connection-point state for one COM event source. The constructor keeps the source as an
 * IConnectionPointContainer. Init looks up the connection point for a fixed interface identifier
 * and starts an empty list of sink helpers.
 */
namespace Access {
    using System;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _CustomControlInReportEvents_EventProvider : _CustomControlInReportEvents_Event, IDisposable {
        
        IConnectionPointContainer m_ConnectionPointContainer;
        
        System.Collections.ArrayList m_aEventSinkHelpers;
        
        IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
            System.Guid g = new System.Guid(new byte[] {226, 113, 4, 48, 38, 116, 206, 17, 171, 100, 0, 170, 0, 66, 183, 206});
            m_ConnectionPointContainer.FindConnectionPoint(ref g, out pCP);
            m_ConnectionPoint = pCP;
            m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        
        public _CustomControlInReportEvents_EventProvider(object container) {
            // The cast throws InvalidCastException when the object is not a connection-point
            // container, so construction fails early.
            m_ConnectionPointContainer = ((IConnectionPointContainer)(container));
        }
        
        public void Dispose() {
            System.GC.SuppressFinalize(this);
        }
    }
}
