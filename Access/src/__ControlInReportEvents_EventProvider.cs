/*
 * Keeps the container for the report-control event interface. Init looks up that interface's
 * connection point by a fixed 16-byte id and creates an empty sink list.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Access
{
  internal sealed class __ControlInReportEvents_EventProvider : __ControlInReportEvents_Event, IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      IConnectionPoint pCP = null;
      // The fixed byte array names the event interface requested from the container.
      Guid riid = new Guid(new byte[] { 165, 34, 179, 144, 217, 241, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });
      this.m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pCP);
      this.m_ConnectionPoint = pCP;
      this.m_aEventSinkHelpers = new ArrayList();
    }

    public __ControlInReportEvents_EventProvider(object pContainer)
    {
      this.m_ConnectionPointContainer = (IConnectionPointContainer) pContainer;
    }

    public void Dispose()
    {
      // Only suppresses finalization; no connection point or sink is touched here.
      GC.SuppressFinalize(this);
    }
  }
}
