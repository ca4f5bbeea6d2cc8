/*
 * Connects the events of a COM object's connection point to .NET delegates, using one sink helper
 * per handler that is added. The constructor keeps the source as a connection-point container. The
 * first add of any handler calls Init, which looks up the connection point and creates the helper
 * list. Each add advises a new helper and stores its cookie; each remove finds the earliest helper
 * holding an equal delegate for that event and unadvises it. Removing the last helper releases the
 * connection point, so a later add starts over through Init, and every step runs under a monitor
 * lock on the instance.
 */
namespace Access {

	/// <summary>_TabControlEvents_EventProvider</summary>
	internal sealed partial class _TabControlEvents_EventProvider : _TabControlEvents_Event, System.IDisposable {
		/// <summary>
		/// Source object cast in the constructor and kept for the provider's whole life, so Init
		/// can look the connection point up again after a release.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;

		/// <summary>
		/// Advised sink helpers in the order they were added; null before the first add and after
		/// the last remove or Dispose, which is why each remove tests it first.
		/// </summary>
		private System.Collections.ArrayList m_aEventSinkHelpers;

		/// <summary>
		/// Target of every Advise and Unadvise call; a null value is also the signal, tested by
		/// each add method, that Init must run.
		/// </summary>
		private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;

		/// <summary>Init</summary>
		private void Init() {
			// Reached only from the add methods, which call it while holding the lock and only
			// when m_ConnectionPoint is null.
			System.Runtime.InteropServices.ComTypes.IConnectionPoint targetConnectionPoint = null;
			// The interface id comes from a fixed 16-byte array; FindConnectionPoint compares it
			// with the event interfaces the source exposes.
			System.Guid targetGuid = new System.Guid(new byte[] { 114, 233, 6, 59, 124, 228, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });
			// If this lookup throws, neither field below is assigned, so m_ConnectionPoint stays
			// null and the next add retries Init.
			this.m_ConnectionPointContainer.FindConnectionPoint(ref targetGuid, out targetConnectionPoint);
			this.m_ConnectionPoint = targetConnectionPoint;
			// A fresh list goes with each new connection point, since cookies from a released
			// connection point mean nothing to a new one.
			this.m_aEventSinkHelpers = new System.Collections.ArrayList();
		}

		/// <summary>add_Click</summary>
		public void add_Click(_TabControlEvents_ClickEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			// lockTaken is passed by ref so the finally block exits the monitor only if Enter
			// actually acquired it.
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				// Lazy start: no COM lookup happens until the first handler of any event is added.
				if (this.m_ConnectionPoint == null)
					Init();
				// Every add creates its own helper, so adding the same delegate twice produces two
				// separate subscriptions, each with its own cookie.
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				// If Advise throws, the helper is never put in the list, so the list holds only
				// helpers that were advised successfully.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				// The cookie is the only handle Unadvise accepts, so it is kept on the helper for
				// the later remove or Dispose.
				sinkHelper.m_dwCookie = cookie;
				// Only the Click slot is set; the helper's other delegate fields stay null, which
				// is how the other remove methods skip it.
				sinkHelper.m_ClickDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_Click</summary>
		public void remove_Click(_TabControlEvents_ClickEventHandler Value) {
			bool lockTaken = false;
			try {
				// count is read before any removal, so it is the list size including the helper
				// about to be removed.
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				// A null list means nothing is subscribed (never added, last one removed, or
				// disposed); removing then does nothing.
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					// An empty list skips the do-while, which would otherwise read index 0 before
					// its first test.
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							// Delegate equality compares target and method, so a different
							// delegate instance wrapping the same method on the same object still
							// matches.
							if (!(sinkHelper.m_ClickDelegate == null) && sinkHelper.m_ClickDelegate.Equals(Value)) {
								// Removal happens before Unadvise; the break just below stops the
								// loop, so the stale count is never used to index the shortened
								// list.
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// With two helpers, count is 2 and the connection point stays
								// alive; with one, count is 1, the list is now empty and
								// everything is released.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									// Clearing both fields returns the provider to its initial
									// state, so a later add goes through Init again.
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							// The search runs from index 0, so the earliest-added match is removed
							// and one remove call undoes exactly one add.
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>add_DblClick</summary>
		public void add_DblClick(_TabControlEvents_DblClickEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					Init();
				// Same pattern as add_Click, with the helper carrying only a DblClick delegate.
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_DblClickDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_DblClick</summary>
		public void remove_DblClick(_TabControlEvents_DblClickEventHandler Value) {
			bool lockTaken = false;
			try {
				// Same search as remove_Click, but only helpers with a non-null DblClick delegate
				// can match; an unmatched delegate leaves every subscription in place.
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if (!(sinkHelper.m_DblClickDelegate == null) && sinkHelper.m_DblClickDelegate.Equals(Value)) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// As in remove_Click, count still includes the removed helper, so
								// only removing the final subscription of any event releases the
								// connection point.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>add_MouseDown</summary>
		public void add_MouseDown(_TabControlEvents_MouseDownEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					Init();
				// Each MouseDown handler gets its own advised helper; handlers for other events
				// share the same connection point but never the same helper.
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_MouseDownDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_MouseDown</summary>
		public void remove_MouseDown(_TabControlEvents_MouseDownEventHandler Value) {
			bool lockTaken = false;
			try {
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							// A helper added for another event has a null MouseDown slot and is
							// skipped here, even if it holds the very same delegate object.
							if (!(sinkHelper.m_MouseDownDelegate == null) && sinkHelper.m_MouseDownDelegate.Equals(Value)) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// Removing the last MouseDown handler while handlers for other
								// events remain keeps the connection point, because count covers
								// helpers of all events.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>add_MouseMove</summary>
		public void add_MouseMove(_TabControlEvents_MouseMoveEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					Init();
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				// Advise runs before the delegate is stored, so the new helper is registered with
				// the source before its MouseMove slot is filled.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_MouseMoveDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_MouseMove</summary>
		public void remove_MouseMove(_TabControlEvents_MouseMoveEventHandler Value) {
			bool lockTaken = false;
			try {
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							// Matches only the MouseMove slot; list order decides which duplicate
							// subscription is dropped first.
							if (!(sinkHelper.m_MouseMoveDelegate == null) && sinkHelper.m_MouseMoveDelegate.Equals(Value)) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>add_MouseUp</summary>
		public void add_MouseUp(_TabControlEvents_MouseUpEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					Init();
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				// The MouseUp helper joins the shared list after Advise succeeds, so Dispose can
				// unadvise it through its stored cookie.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_MouseUpDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_MouseUp</summary>
		public void remove_MouseUp(_TabControlEvents_MouseUpEventHandler Value) {
			bool lockTaken = false;
			try {
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							// Behaves like the other remove methods: the first equal MouseUp
							// delegate is unadvised, and if none matches nothing changes.
							if (!(sinkHelper.m_MouseUpDelegate == null) && sinkHelper.m_MouseUpDelegate.Equals(Value)) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>add_KeyDown</summary>
		public void add_KeyDown(_TabControlEvents_KeyDownEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					Init();
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				// The KeyDown helper follows the same lazy start: if this is the first handler of
				// any kind, Init runs first.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_KeyDownDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_KeyDown</summary>
		public void remove_KeyDown(_TabControlEvents_KeyDownEventHandler Value) {
			bool lockTaken = false;
			try {
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							if (!(sinkHelper.m_KeyDownDelegate == null) && sinkHelper.m_KeyDownDelegate.Equals(Value)) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								// The release branch depends on the total list size, not on how
								// many KeyDown handlers exist.
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>add_KeyPress</summary>
		public void add_KeyPress(_TabControlEvents_KeyPressEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					Init();
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				// A KeyPress add after Dispose still works, because the container field is kept
				// and Init rebuilds the connection point.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_KeyPressDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_KeyPress</summary>
		public void remove_KeyPress(_TabControlEvents_KeyPressEventHandler Value) {
			bool lockTaken = false;
			try {
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							// Only helpers whose KeyPress slot is set and equal to Value qualify.
							if (!(sinkHelper.m_KeyPressDelegate == null) && sinkHelper.m_KeyPressDelegate.Equals(Value)) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>add_KeyUp</summary>
		public void add_KeyUp(_TabControlEvents_KeyUpEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					Init();
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				// The KeyUp cookie is stored right after Advise returns, before the helper is
				// added to the list.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_KeyUpDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_KeyUp</summary>
		public void remove_KeyUp(_TabControlEvents_KeyUpEventHandler Value) {
			bool lockTaken = false;
			try {
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							// Matches only on the KeyUp slot; the cookie on the matched helper is
							// the one given back through Unadvise.
							if (!(sinkHelper.m_KeyUpDelegate == null) && sinkHelper.m_KeyUpDelegate.Equals(Value)) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>add_Change</summary>
		public void add_Change(_TabControlEvents_ChangeEventHandler Value) {
			_TabControlEvents_SinkHelper sinkHelper;
			int cookie;
			bool lockTaken = false;
			try {
				System.Threading.Monitor.Enter(this, ref lockTaken);
				if (this.m_ConnectionPoint == null)
					Init();
				sinkHelper = new _TabControlEvents_SinkHelper();
				cookie = 0;
				// The Change handler follows the same add path as every other event in this class.
				this.m_ConnectionPoint.Advise(sinkHelper, out cookie);
				sinkHelper.m_dwCookie = cookie;
				sinkHelper.m_ChangeDelegate = Value;
				this.m_aEventSinkHelpers.Add(sinkHelper);
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>remove_Change</summary>
		public void remove_Change(_TabControlEvents_ChangeEventHandler Value) {
			bool lockTaken = false;
			try {
				int index = 0;
				int count = 0;
				System.Threading.Monitor.Enter(this, ref lockTaken);
				_TabControlEvents_SinkHelper sinkHelper;
				if (this.m_aEventSinkHelpers != null) {
					count = this.m_aEventSinkHelpers.Count;
					index = 0;
					if (0 < count) {
						do {
							sinkHelper = (_TabControlEvents_SinkHelper) this.m_aEventSinkHelpers[index];
							// Same removal rules as the other events: the earliest equal Change
							// delegate is removed, and the connection point is released only when
							// the list empties.
							if (!(sinkHelper.m_ChangeDelegate == null) && sinkHelper.m_ChangeDelegate.Equals(Value)) {
								this.m_aEventSinkHelpers.RemoveAt(index);
								this.m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
								if (count <= 1) {
									System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
									this.m_ConnectionPoint = null;
									this.m_aEventSinkHelpers = null;
								}
								break;
							}
							index = index + 1;
						} while (index < count);
					}
				}
			} finally {
				if (lockTaken)
					System.Threading.Monitor.Exit(this);
			}
		}

		/// <summary>_TabControlEvents_EventProvider - Constructor</summary>
		public _TabControlEvents_EventProvider(object a) {
			// The cast runs at construction, so an object that does not implement the container
			// interface fails here with InvalidCastException rather than on the first add.
			this.m_ConnectionPointContainer = (System.Runtime.InteropServices.ComTypes.IConnectionPointContainer) a;
		}

		/// <summary>Dispose</summary>
		public void Dispose() {
			// A lock statement on the same instance uses the same monitor as the add and remove
			// methods, so Dispose cannot interleave with them.
			lock (this) {
				// When nothing is subscribed the connection point is already null, so calling
				// Dispose again, or after the last remove, does nothing.
				if (this.m_ConnectionPoint != null) {
					// Every remaining helper is unadvised through its stored cookie, whatever
					// event it was added for.
					foreach (_TabControlEvents_SinkHelper helper in this.m_aEventSinkHelpers) {
						this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
					}
					// The connection point is released only after all cookies are unadvised,
					// because Unadvise needs the live connection point.
					System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
					this.m_ConnectionPoint = null;
					// Resetting both fields matches the state after the last remove, so later adds
					// start over through Init.
					this.m_aEventSinkHelpers = null;
				}
			}
			// Runs whether or not anything was released.
			System.GC.SuppressFinalize(this);
		}

	}
}
