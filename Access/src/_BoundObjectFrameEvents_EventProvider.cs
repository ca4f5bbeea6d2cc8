/*
 * Connects .NET event subscribers to COM connection-point events of a container object for fifteen
 * events of one source interface. The constructor only stores the container. The first add of any
 * event calls Init, which looks up a single connection point by a fixed interface ID and creates
 * the helper list. Each add creates a new sink helper, advises it on that shared connection point
 * and stores it with its cookie; each remove finds the first helper holding an equal delegate for
 * the same event, unadvises it and drops it. When the last helper across all events is removed, or
 * on Dispose, the connection point is released and both fields are reset, so a later add runs Init
 * again.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;

namespace Access {
	internal sealed partial class _BoundObjectFrameEvents_EventProvider : Access._BoundObjectFrameEvents_Event, IDisposable
	{
		/// <summary>
		/// Set by the constructor and never cleared, so Init can query it again after the
		/// connection point has been released and nulled.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
		/// <summary>
		/// Holds one entry per successful add across all fifteen events. It is null until the first
		/// add and becomes null again after the last remove or Dispose, which is why each remove
		/// checks it before looping.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;
		/// <summary>
		/// Null means no connection is held. Each add tests it to decide whether Init must run, and
		/// Dispose tests it to decide whether there is anything to unadvise.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>
		/// Called only from an add accessor, inside the lock, when no connection point is held.
		/// Every event here uses the single connection point it finds.
		/// </summary>
		private void Init()
		{
			System.Runtime.InteropServices.ComTypes.IConnectionPoint pCP = null;
			System.Guid aGUID;
			// The interface ID comes from a fixed 16-byte array, and the container must expose a
			// connection point for exactly this ID.
			aGUID = new System.Guid(new Byte[] {73,67,158,188,55,240,205,17,135,1,0,170,0,63,15,7});
			// If this lookup throws, the assignment below is skipped and m_ConnectionPoint stays
			// null, so the next add runs Init again.
			m_ConnectionPointContainer.FindConnectionPoint(ref aGUID, out pCP);
			m_ConnectionPoint = pCP;
			// The list is created together with the connection point, and both are reset together,
			// so a non-null connection point always comes with a usable list.
			m_aEventSinkHelpers = new System.Collections.ArrayList();
		}
		/// <summary>
		/// Updated shows the pattern every event below repeats; the events differ only in which
		/// delegate field of the helper they set and match.
		/// </summary>
		public event Access._BoundObjectFrameEvents_UpdatedEventHandler Updated
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				// Locking this instance serializes every add, remove and Dispose, because all
				// events share one connection point and one list.
				lock (this)
				{
					// The first subscription to any event connects lazily, not only a subscription
					// to Updated.
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					// Each subscription gets its own helper even when the delegate is identical,
					// so adding the same handler twice advises twice and needs two removes.
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					// Advise registers the helper as a sink and returns the cookie that Unadvise
					// needs later. If Advise throws, the helper is never added to the list.
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					// Only this one delegate field is set on the new helper, and remove relies on
					// that to tell which event a helper belongs to.
					aSinkHelper.m_UpdatedDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			// Does nothing when no connection is held or when no Updated helper holds an equal
			// delegate.
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						// With three helpers, aCount is 3, aCountMinusOne is 2, and the loop
						// visits indexes 0 through 2.
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							// The null check skips helpers that were added for other events,
							// because their Updated field was never set by an add.
							if (aSink.m_UpdatedDelegate != null && aSink.m_UpdatedDelegate.Equals(value))
							{
								// Removing shifts later entries down, but the break below ends the
								// loop, so the shifted indexes are never read.
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								// aCount was read before the removal, so a value of 1 means the
								// list is now empty. For example, with one Click helper and one
								// Updated helper, aCount is 2, and removing Updated keeps the
								// connection because Click still uses it.
								if (aCount <= 1)
								{
									// Releasing the connection point and nulling both fields
									// returns the provider to its constructed state, so the next
									// add calls Init and looks up the connection point again.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								// Only the first matching helper goes; a handler that was added
								// twice keeps its second registration.
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Follows the Updated pattern, but stores and matches the handler in the helper's
		/// BeforeUpdate field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_BeforeUpdateEventHandler BeforeUpdate
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_BeforeUpdateDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							// A helper for any other event leaves this field null and is passed
							// over.
							if (aSink.m_BeforeUpdateDelegate != null && aSink.m_BeforeUpdateDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// AfterUpdate handlers use the same shared connection and helper list; only the
		/// AfterUpdate field is set and compared.
		/// </summary>
		public event Access._BoundObjectFrameEvents_AfterUpdateEventHandler AfterUpdate
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_AfterUpdateDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_AfterUpdateDelegate != null && aSink.m_AfterUpdateDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								// The connection point is released only if this was the last
								// helper of any event.
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Enter subscriptions advise a new helper each time and are matched on the helper's Enter
		/// field when removed.
		/// </summary>
		public event Access._BoundObjectFrameEvents_EnterEventHandler Enter
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_EnterDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_EnterDelegate != null && aSink.m_EnterDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Exit uses the same lazy connect on add and release-on-empty on remove, keyed by the
		/// helper's Exit field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_ExitEventHandler Exit
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_ExitDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_ExitDelegate != null && aSink.m_ExitDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// GotFocus handlers are kept in their own helpers on the shared connection point and
		/// matched by delegate equality on removal.
		/// </summary>
		public event Access._BoundObjectFrameEvents_GotFocusEventHandler GotFocus
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_GotFocusDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_GotFocusDelegate != null && aSink.m_GotFocusDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									// Reached only when the GotFocus helper just removed was the
									// list's sole entry.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// LostFocus mirrors GotFocus and sets and compares the helper's LostFocus field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_LostFocusEventHandler LostFocus
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_LostFocusDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_LostFocusDelegate != null && aSink.m_LostFocusDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Click follows the shared pattern: add advises a fresh helper holding the Click delegate,
		/// and remove unadvises the first equal one.
		/// </summary>
		public event Access._BoundObjectFrameEvents_ClickEventHandler Click
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_ClickDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_ClickDelegate != null && aSink.m_ClickDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// DblClick keeps its own helper per subscription, matched through the DblClick field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_DblClickEventHandler DblClick
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_DblClickDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_DblClickDelegate != null && aSink.m_DblClickDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// MouseDown adds and removes the same way, using the helper's MouseDown field to identify
		/// its registrations.
		/// </summary>
		public event Access._BoundObjectFrameEvents_MouseDownEventHandler MouseDown
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_MouseDownDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_MouseDownDelegate != null && aSink.m_MouseDownDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// MouseMove handlers share the connection point with the other events and are found on
		/// removal by the MouseMove field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_MouseMoveEventHandler MouseMove
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_MouseMoveDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_MouseMoveDelegate != null && aSink.m_MouseMoveDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// MouseUp uses the common pattern with the helper's MouseUp field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_MouseUpEventHandler MouseUp
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_MouseUpDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_MouseUpDelegate != null && aSink.m_MouseUpDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// KeyDown subscriptions each get their own advised helper, identified on removal by the
		/// KeyDown field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_KeyDownEventHandler KeyDown
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_KeyDownDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_KeyDownDelegate != null && aSink.m_KeyDownDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// KeyPress follows the same add and remove steps through the helper's KeyPress field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_KeyPressEventHandler KeyPress
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_KeyPressDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_KeyPressDelegate != null && aSink.m_KeyPressDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// KeyUp is the last event to use the shared pattern, with its handler stored in the
		/// helper's KeyUp field.
		/// </summary>
		public event Access._BoundObjectFrameEvents_KeyUpEventHandler KeyUp
		{
			add
			{
				Access._BoundObjectFrameEvents_SinkHelper aSinkHelper;
				int aCookie;
				lock (this)
				{
					if (m_ConnectionPoint == null)
					{
						Init();
					}
					aSinkHelper = new Access._BoundObjectFrameEvents_SinkHelper();
					aCookie = 0;
					m_ConnectionPoint.Advise(
						aSinkHelper, out aCookie);
					aSinkHelper.m_dwCookie = aCookie;
					aSinkHelper.m_KeyUpDelegate = value;
					m_aEventSinkHelpers.Add(aSinkHelper);
				}
			}
			remove
			{
				int aIndex;
				int aCount;
				int aCountMinusOne;
				Access._BoundObjectFrameEvents_SinkHelper aSink;
				lock (this)
				{
					if (m_aEventSinkHelpers != null)
					{
						aCount = m_aEventSinkHelpers.Count;
						aCountMinusOne = aCount - 1;
						for (aIndex = 0; aIndex <= aCountMinusOne; aIndex++)
						{
							aSink = (Access._BoundObjectFrameEvents_SinkHelper) m_aEventSinkHelpers[aIndex];
							if (aSink.m_KeyUpDelegate != null && aSink.m_KeyUpDelegate.Equals(value))
							{
								m_aEventSinkHelpers.RemoveAt(aIndex);
								m_ConnectionPoint.Unadvise(aSink.m_dwCookie);
								if (aCount <= 1)
								{
									// As with every event, the release here depends on the total
									// helper count across all events, not on the KeyUp count
									// alone.
									System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
									m_ConnectionPoint = null;
									m_aEventSinkHelpers = null;
								}
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Only stores the container, and makes no connection-point call until the first add. The
		/// object must support IConnectionPointContainer for the cast to succeed.
		/// </summary>
		public _BoundObjectFrameEvents_EventProvider(Object ContainerObject)
		{
			m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)ContainerObject;
		}
		/// <summary>
		/// Unadvises every stored helper by its cookie for all events at once, then releases the
		/// connection point. When nothing is connected, it does only the SuppressFinalize call.
		/// </summary>
		public void Dispose() {
			lock (this) {
				if (m_ConnectionPoint != null) {
					// The list is read and not modified during this loop, and it is discarded as a
					// whole afterwards.
					foreach (_BoundObjectFrameEvents_SinkHelper helper in m_aEventSinkHelpers) {
						m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					System.Runtime.InteropServices.Marshal.ReleaseComObject(m_ConnectionPoint);
					m_ConnectionPoint = null;
					// This leaves the same state as the last remove, so an add made after Dispose
					// would connect again through Init.
					m_aEventSinkHelpers = null;
				}
			}
			// Runs whether or not a connection was held.
			GC.SuppressFinalize(this);
		}

	}
}
