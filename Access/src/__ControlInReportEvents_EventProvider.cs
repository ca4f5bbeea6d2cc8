using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace Access
{
  /// <summary>
  /// Provider for report-control events. The connection point is looked up lazily by Init, not in
  /// the constructor.
  /// </summary>
  internal sealed class __ControlInReportEvents_EventProvider : __ControlInReportEvents_Event, IDisposable
  {
    private IConnectionPointContainer m_ConnectionPointContainer;
    private ArrayList m_aEventSinkHelpers;
    private IConnectionPoint m_ConnectionPoint;

    private void Init()
    {
      IConnectionPoint pCP = null;
      // Interface ID of the outgoing event interface that is requested from the container.
      Guid riid = new Guid(new byte[] { (byte) 165, (byte) 34, (byte) 179, (byte) 144, (byte) 217, (byte) 241, (byte) 205, (byte) 17, (byte) 135, (byte) 1, (byte) 0, (byte) 170, (byte) 0, (byte) 63, (byte) 15, (byte) 7 });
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
      GC.SuppressFinalize(this);
    }
  }
}
