/*
 * Holds the COM connection point container for page break events and, through Init, can look up
 * the connection point and start an empty sink helper list. The constructor only stores the
 * container. Dispose here just suppresses finalization and touches no COM state.
 */
namespace Access
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices.ComTypes;

    /// <summary>
    /// Implementation of all events in interface _PageBreakEvents_Event
    /// </summary>
    internal sealed partial class _PageBreakEvents_EventProvider : _PageBreakEvents_Event, IDisposable
    {

        private IConnectionPointContainer m_ConnectionPointContainer;
        private ArrayList m_aEventSinkHelpers;
        private IConnectionPoint m_ConnectionPoint;

        private void Init()
        {
            IConnectionPoint connectionPoint = null;
            // The fixed 16-byte GUID selects the connection point the container returns.
            Guid eventsGuid = new Guid(new byte[] { 78, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });

            m_ConnectionPointContainer.FindConnectionPoint(ref eventsGuid, out connectionPoint);
            m_ConnectionPoint = connectionPoint;
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Constructor for _PageBreakEvents_EventProvider
        /// </summary>
        public _PageBreakEvents_EventProvider(object container)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }

        /// <summary>
        /// Implementation for IDisposable.Dispose
        /// </summary>
        public void Dispose()
        {
            System.GC.SuppressFinalize(this);
        }

    }
}
