/*
 * Exposes option group COM events as .NET add and remove methods, connecting a separate
 * _OptionGroupEvents_SinkHelper to the source's connection point for every handler added. The
 * constructor only stores the source as a connection point container. The first add looks up the
 * connection point through Init, and each add then advises a new sink, stores its cookie on the
 * sink and keeps the sink in m_aEventSinkHelpers. A remove finds the first sink holding an equal
 * delegate for that event, unadvises it, and releases the connection point once the list is empty,
 * so a later add starts over with Init. Adds, removes and Dispose all lock this same instance.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;
using System.Reflection;
namespace Access
{
	internal sealed class _OptionGroupEvents_EventProvider : _OptionGroupEvents_Event, IDisposable
	{
		/// <summary>
		/// Set once by the constructor and kept, so the connection point can be looked up again
		/// after it has been released.
		/// </summary>
		private IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// One sink per added handler, in the order the handlers were added. It is null before the
		/// first add, after the last remove and after Dispose.
		/// </summary>
		private ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Null means not connected: every add calls Init when it sees null, and remove and Dispose
		/// set it back to null after releasing it.
		/// </summary>
		private IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Looks up the connection point and starts an empty sink list. It is called only from the
		/// add methods, under the lock, when m_ConnectionPoint is null.
		/// </summary>
		private void Init()
		{
			IConnectionPoint ppCP = null;
			// Fixed interface identifier passed to FindConnectionPoint to choose which of the
			// container's connection points to use.
			Guid riid = new Guid(-1130478776, -4041, 4557, 135, 1, 0, 170, 0, 63, 15, 7);
			m_ConnectionPointContainer.FindConnectionPoint(ref riid, out ppCP);
			m_ConnectionPoint = ppCP;
			// A new list is made on every reconnect because the last remove and Dispose both null
			// the old one.
			m_aEventSinkHelpers = new ArrayList();
		}

		/// <summary>
		/// Advises one new sink per call, so adding the same handler twice connects two sinks and
		/// the handler runs twice for each event.
		/// </summary>
		public void add_BeforeUpdate(_OptionGroupEvents_BeforeUpdateEventHandler handler)
		{
			try
			{
				// Taken on this instance, the same object Dispose locks, so the connection point
				// and the list change under one lock.
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				// Advise hands the sink to the COM source and returns a cookie for this
				// connection. The cookie is stored on the sink because Unadvise needs it later.
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				// The handler is set after Advise, so an event that arrives in between finds a
				// null delegate in the sink and is skipped.
				sinkHelper.m_BeforeUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removes at most one sink: the first whose BeforeUpdate delegate equals handler under
		/// delegate equality, meaning the same target and method. A handler that is not found, or
		/// that was registered for another event, changes nothing.
		/// </summary>
		public void remove_BeforeUpdate(_OptionGroupEvents_BeforeUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				// A null list means nothing is connected, because nothing was added, the last sink
				// was removed, or Dispose ran, so there is nothing to unadvise.
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				// count is read before RemoveAt, and the loop breaks right after the removal, so
				// the list is never indexed after it shrinks.
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					// Sinks created by the other add methods have a null delegate in this field
					// and are skipped.
					if (sinkHelper.m_BeforeUpdateDelegate == null || !sinkHelper.m_BeforeUpdateDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					// Unadvise with the stored cookie stops the source from calling this sink.
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					// count is the size before removal, so count <= 1 means the list is now empty.
					// With one sink, count is 1, and the connection point is released and both
					// fields are nulled. With two sinks, count is 2 and the connection stays.
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Same steps as add_BeforeUpdate, but the handler goes into the sink's AfterUpdate field
		/// and its other delegate fields stay null.
		/// </summary>
		public void add_AfterUpdate(_OptionGroupEvents_AfterUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_AfterUpdateDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_AfterUpdate(_OptionGroupEvents_AfterUpdateEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_AfterUpdateDelegate == null || !sinkHelper.m_AfterUpdateDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_Enter(_OptionGroupEvents_EnterEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_EnterDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Matches only on m_EnterDelegate, so a delegate also added for another event stays
		/// connected there.
		/// </summary>
		public void remove_Enter(_OptionGroupEvents_EnterEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_EnterDelegate == null || !sinkHelper.m_EnterDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_Exit(_OptionGroupEvents_ExitEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_ExitDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_Exit(_OptionGroupEvents_ExitEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_ExitDelegate == null || !sinkHelper.m_ExitDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Each event's add follows the same order: Init if not connected, Advise, then the cookie
		/// and handler are stored and the sink is listed.
		/// </summary>
		public void add_Click(_OptionGroupEvents_ClickEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_ClickDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_Click(_OptionGroupEvents_ClickEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_ClickDelegate == null || !sinkHelper.m_ClickDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_DblClick(_OptionGroupEvents_DblClickEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_DblClickDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// As with the other removes, releasing the connection point depends on the total number of
		/// sinks across all events, not only DblClick sinks.
		/// </summary>
		public void remove_DblClick(_OptionGroupEvents_DblClickEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_DblClickDelegate == null || !sinkHelper.m_DblClickDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_MouseDown(_OptionGroupEvents_MouseDownEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MouseDownDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_MouseDown(_OptionGroupEvents_MouseDownEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_MouseDownDelegate == null || !sinkHelper.m_MouseDownDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// A handler added here is called only through its own sink, which the MouseMove remove
		/// later finds by delegate equality.
		/// </summary>
		public void add_MouseMove(_OptionGroupEvents_MouseMoveEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MouseMoveDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void remove_MouseMove(_OptionGroupEvents_MouseMoveEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_MouseMoveDelegate == null || !sinkHelper.m_MouseMoveDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		public void add_MouseUp(_OptionGroupEvents_MouseUpEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_ConnectionPoint == null)
				{
					Init();
				}
				_OptionGroupEvents_SinkHelper sinkHelper = new _OptionGroupEvents_SinkHelper();
				int pdwCookie = 0;
				m_ConnectionPoint.Advise(sinkHelper, out pdwCookie);
				sinkHelper.m_dwCookie = pdwCookie;
				sinkHelper.m_MouseUpDelegate = handler;
				m_aEventSinkHelpers.Add(sinkHelper);
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Removing the last remaining sink of any event releases the shared connection point, so a
		/// later add for any event reconnects through Init.
		/// </summary>
		public void remove_MouseUp(_OptionGroupEvents_MouseUpEventHandler handler)
		{
			try
			{
				Monitor.Enter(this);
				if (m_aEventSinkHelpers == null)
				{
					return;
				}
				int count = m_aEventSinkHelpers.Count;
				for (int i = 0; i < count; i++)
				{
					_OptionGroupEvents_SinkHelper sinkHelper = (_OptionGroupEvents_SinkHelper)m_aEventSinkHelpers[i];
					if (sinkHelper.m_MouseUpDelegate == null || !sinkHelper.m_MouseUpDelegate.Equals(handler))
					{
						continue;
					}
					m_aEventSinkHelpers.RemoveAt(i);
					m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
					if (count <= 1)
					{
						Marshal.ReleaseComObject(m_ConnectionPoint);
						m_ConnectionPoint = null;
						m_aEventSinkHelpers = null;
					}
					break;
				}
			}
			finally
			{
				Monitor.Exit(this);
			}
		}

		/// <summary>
		/// Only casts and stores the source; no connection is made until the first add. The cast
		/// throws InvalidCastException if the object does not implement IConnectionPointContainer.
		/// </summary>
		public _OptionGroupEvents_EventProvider(object RCWObjref)
		{
			m_ConnectionPointContainer = (IConnectionPointContainer)RCWObjref;
		}

		/// <summary>
		/// Unadvises every remaining sink and releases the connection point. When nothing is
		/// connected it only suppresses finalization, so a second call does no COM work. A later
		/// add after Dispose reconnects through Init, because only the null fields are checked.
		/// </summary>
		public void Dispose()
		{
			lock (this)
			{
				if (m_ConnectionPoint != null)
				{
					// Each sink's own cookie is used, so every connection made by an add is
					// closed, whichever event it served.
					foreach (_OptionGroupEvents_SinkHelper helper in m_aEventSinkHelpers)
					{
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					m_aEventSinkHelpers = null;
				}
			}
			GC.SuppressFinalize(this);
		}
	}
}
