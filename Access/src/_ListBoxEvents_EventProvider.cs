/*
 * Bridges the events of a COM list-box object to .NET delegates using the COM connection-point
 * protocol. The constructor only stores the source as an IConnectionPointContainer. The first add
 * on any event runs Init, which finds the connection point by interface ID and creates one helper
 * list shared by all events. Each add advises a new _ListBoxEvents_SinkHelper and stores the
 * returned cookie and the handler on it, and each remove unadvises the first helper that holds an
 * equal handler for that event. Removing the last helper, or calling Dispose, releases the
 * connection point so that a later add reconnects, and every accessor and Dispose work under
 * lock(this).
 */
namespace Access {
    using System;
    using System.Runtime.InteropServices;
    using System.Collections;
    using System.Reflection;
    using System.Runtime.InteropServices.ComTypes;

    [ClassInterface(ClassInterfaceType.None)]
    internal sealed partial class _ListBoxEvents_EventProvider : _ListBoxEvents_Event, IDisposable {
        /// <summary>
        /// The source object, cast once in the constructor and kept for the provider's lifetime, so
        /// that Init can ask it for the connection point again after a full teardown.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per successful add across all event kinds, in subscription order.
        /// It is null until the first add and null again after the last remove or Dispose, which is
        /// why every remove checks it first.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// A null value means not connected. Each add tests it to decide whether to run Init, and
        /// the last remove and Dispose clear it together with the helper list, so the two fields
        /// are null or set as a pair.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Connects lazily. It is called from an add accessor with the lock held whenever
        /// m_ConnectionPoint is null, so it runs on the first subscription and again after each
        /// full teardown. It replaces the helper list with a new empty one, so it must not run
        /// while helpers are still advised.
        /// </summary>
        private void Init() {
            IConnectionPoint tempConnectionPoint = null;
            // These 16 bytes form the interface ID that FindConnectionPoint must match. Changing
            // them selects a different connection point or makes the lookup fail.
            Guid tempGuid = new Guid(new byte[] { 75, 67, 158, 188, 55, 240, 205, 17, 135, 1, 0, 170, 0, 63, 15, 7 });
            //
            // Find the requested connection point.
            //			
            m_ConnectionPointContainer.FindConnectionPoint(ref tempGuid, out tempConnectionPoint);
            // Assigned only after the lookup returns. If FindConnectionPoint raises an error, the
            // field stays null, no helper list is created, and the next add tries Init again.
            m_ConnectionPoint = tempConnectionPoint;
            //
            // Create the sink helper list.
            //
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Explicit add and remove accessors take the place of a compiler-generated delegate field,
        /// so each handler gets its own COM subscription instead of being combined into one
        /// multicast delegate.
        /// </summary>
        public event _ListBoxEvents_BeforeUpdateEventHandler BeforeUpdate {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                // Set by Advise. The value is opaque here and is kept only so that the matching
                // Unadvise call can name this subscription.
                int tempCookie = 0;

                // The lock makes the null test, Init, Advise and the append one step, so two
                // threads subscribing at once cannot both run Init and replace each other's helper
                // list.
                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Runs for the first handler of any event, and again for the first handler
                        // after the last one was removed or Dispose ran.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_BeforeUpdateDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            // Removing a handler that was never added, or removing when no helper list exists,
            // returns without an error and without any COM call.
            remove {
                lock (this) {
                    if (m_aEventSinkHelpers != null) {
                        // Read once before the loop. It stays a valid loop bound because the loop
                        // exits right after its one RemoveAt, and the teardown test below uses
                        // this pre-removal value.
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            // Helpers of all events share this list, so the scan passes over
                            // helpers whose BeforeUpdate field is null because another event's add
                            // created them.
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Delegate equality compares target and method, so an equal delegate
                            // built anew still matches. If one handler was added twice, each
                            // remove takes out only the first matching helper, so it takes two
                            // removes to end both subscriptions.
                            if (tempSinkHelper.m_BeforeUpdateDelegate != null && tempSinkHelper.m_BeforeUpdateDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // Other helpers were still in the list, so the connection
                                    // point stays in use. For example, helpers for Click and
                                    // BeforeUpdate give tempCount 2, and removing BeforeUpdate
                                    // stops here with Click still advised.
                                    break;
                                }
                                // Reached only when tempCount was 1, so the helper just removed
                                // was the last one and no cookie is outstanding. Releasing the
                                // runtime callable wrapper drops the COM reference without waiting
                                // for garbage collection.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                // Clearing both fields together keeps them null or set as a pair,
                                // so the next add sees a null connection point and rebuilds
                                // everything through Init.
                                m_ConnectionPoint = null;
                                // With the list gone, later removes for any event hit the null
                                // check and do nothing until an add creates a new list.
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Uses the same scheme as BeforeUpdate, with the handler kept in the helper's AfterUpdate
        /// field. Each helper is created fresh and receives one handler, so one add maps to one
        /// helper and one cookie.
        /// </summary>
        public event _ListBoxEvents_AfterUpdateEventHandler AfterUpdate {
            // If Advise throws, the exception leaves the lock before the append, so the list holds
            // only helpers that received a cookie.
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Skipped while a helper of any event is still advised, because
                        // m_ConnectionPoint stays set until the shared list empties.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_AfterUpdateDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // Guards a remove that arrives after Dispose, or after the last handler of any
                    // event was removed, when the list is null.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only the AfterUpdate field is compared, so the same delegate
                            // instance added to a different event is left advised by this
                            // accessor.
                            if (tempSinkHelper.m_AfterUpdateDelegate != null && tempSinkHelper.m_AfterUpdateDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // For example, with three helpers before the call, tempCount
                                    // is 3: the match is unadvised and removed, two helpers
                                    // remain, and the connection stays open.
                                    break;
                                }
                                // With tempCount 1 the list is now empty, so the wrapper can be
                                // released without leaving any advised sink behind.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each added Enter handler is a separate advised sink on the COM source, so adding three
        /// handlers makes three Advise calls and stores three cookies.
        /// </summary>
        public event _ListBoxEvents_EnterEventHandler Enter {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                // The lock is taken on this provider instance, so any other code that locks the
                // same object waits on these accessors, and these accessors wait on it.
                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Init also replaces m_aEventSinkHelpers with a new list. That is correct
                        // only because a null m_ConnectionPoint means no helper is still advised.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_EnterDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            // Searches from the front, so among duplicate Enter handlers the one added earliest is
            // unadvised first.
            remove {
                lock (this) {
                    if (m_aEventSinkHelpers != null) {
                        // For example, helpers [Enter, Click] give tempCount 2. Removing Enter
                        // takes index 0 and Click shifts to index 0, but the loop has already
                        // stopped, so the shift never matters.
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // A null Enter field marks a helper created by another event's add.
                            // Testing for null first avoids calling Equals on null.
                            if (tempSinkHelper.m_EnterDelegate != null && tempSinkHelper.m_EnterDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // More than one helper existed, so only this helper's
                                    // subscription ends.
                                    break;
                                }
                                // The final helper is gone, so the connection point is released
                                // here. The container stored by the constructor is kept so that
                                // Init can find the connection point again.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same pattern. The delegate is stored on the helper after Advise has returned
        /// its cookie, and both happen before the lock is released.
        /// </summary>
        public event _ListBoxEvents_ExitEventHandler Exit {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Reconnecting after a full teardown calls FindConnectionPoint again on
                        // the same container, so the connection point is looked up afresh.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_ExitDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                // Holding the lock across the scan and Unadvise keeps an add from reading
                // m_ConnectionPoint while this remove is releasing it.
                lock (this) {
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only helpers whose Exit field holds an equal delegate qualify, so
                            // removing an Exit handler leaves the same method subscribed to any
                            // other event.
                            if (tempSinkHelper.m_ExitDelegate != null && tempSinkHelper.m_ExitDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // If the Unadvise above throws, the helper has already left
                                    // the list, and the exception propagates from remove with the
                                    // connection point still held.
                                    break;
                                }
                                // For example, one Exit handler and no other helpers give
                                // tempCount 1, so its removal ends here with the wrapper released
                                // and both fields cleared.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The helper list is the record of GotFocus subscribers, one helper per handler, mixed in
        /// with helpers of the other events.
        /// </summary>
        public event _ListBoxEvents_GotFocusEventHandler GotFocus {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                // Starts at 0 and is overwritten by Advise before use. Later removes read the copy
                // stored on the helper.
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Also reached after Dispose, since Dispose leaves m_ConnectionPoint null
                        // just as the last remove does.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_GotFocusDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    if (m_aEventSinkHelpers != null) {
                        // The count includes helpers of every event, so the teardown below depends
                        // on the total number of subscriptions, not on how many GotFocus handlers
                        // exist.
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // An unsubscribe with a handler never added to GotFocus leaves the
                            // loop without a match and without touching the COM object.
                            if (tempSinkHelper.m_GotFocusDelegate != null && tempSinkHelper.m_GotFocusDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    break;
                                }
                                // For example, take one GotFocus helper and one LostFocus helper.
                                // Removing GotFocus sees tempCount 2 and keeps the connection, and
                                // removing LostFocus afterwards sees 1 and releases it.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shares one connection point with every other event here, so adding a LostFocus handler
        /// after other handlers exist costs only an Advise call.
        /// </summary>
        public event _ListBoxEvents_LostFocusEventHandler LostFocus {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                // Init, Advise and the append all happen inside this lock, so Dispose cannot run
                // between the connection check and the use of m_ConnectionPoint.
                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_LostFocusDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // A null list means nothing is connected, and this check keeps the loop from
                    // indexing a list that does not exist.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Equality rather than reference identity decides the match, so a
                            // LostFocus handler recreated from the same method and target removes
                            // the earlier subscription.
                            if (tempSinkHelper.m_LostFocusDelegate != null && tempSinkHelper.m_LostFocusDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // The loop ends after the first match in both branches, so one
                                    // call removes at most one helper.
                                    break;
                                }
                                // Runs only after this helper's Unadvise has returned, so the
                                // wrapper is not released while a cookie from this list is still
                                // advised.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Click handlers are advised one by one in the order they are added, and each one's helper
        /// is appended to the end of the shared list.
        /// </summary>
        public event _ListBoxEvents_ClickEventHandler Click {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Init is called only with the lock held, so the list replacement inside
                        // it cannot interleave with another accessor.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_ClickDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // Nothing happens when the list is null, so an extra Click remove after
                    // teardown is harmless to the provider's state.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // A match requires the Click field to be set, so helpers from other
                            // events, whose Click field stays null, are passed over.
                            if (tempSinkHelper.m_ClickDelegate != null && tempSinkHelper.m_ClickDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // Leaving the loop here keeps i and tempCount from being used
                                    // after RemoveAt has shifted the remaining entries.
                                    break;
                                }
                                // Once this runs, the provider holds no COM reference except the
                                // container, until the next add runs Init.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handled like Click; only the helper field that receives the handler differs.
        /// </summary>
        public event _ListBoxEvents_DblClickEventHandler DblClick {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // On a first subscription the lookup happens here, so a container lacking
                        // this connection point reports its error from this add.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_DblClickDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // Uses the same null guard as the other removes, covering both the case where
                    // nothing was added and the case where teardown already ran.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Compares the DblClick field only, so a Click handler that is the
                            // same delegate is not touched.
                            if (tempSinkHelper.m_DblClickDelegate != null && tempSinkHelper.m_DblClickDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // Helpers remain, so the shared connection point must stay
                                    // alive for them.
                                    break;
                                }
                                // For example, adding a DblClick handler twice makes two helpers.
                                // The first remove sees tempCount 2 and keeps the connection, and
                                // the second sees 1 and releases it.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MouseDown handlers use the same per-handler helpers. The arguments passed to each
        /// delegate come from the helper and delegate types, not from this accessor.
        /// </summary>
        public event _ListBoxEvents_MouseDownEventHandler MouseDown {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // The connection check comes before the helper is created, so a failed
                        // lookup leaves no helper behind.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_MouseDownDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // When the list exists, the connection point was set by the same Init call, so
                    // the Unadvise below has a target.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // A MouseDown handler is recognised only through the MouseDown field
                            // of its own helper.
                            if (tempSinkHelper.m_MouseDownDelegate != null && tempSinkHelper.m_MouseDownDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // The remaining helpers keep their cookies and stay advised.
                                    break;
                                }
                                // Tearing down on the last helper of any kind means that removing
                                // MouseDown can release a connection that other event kinds used
                                // earlier.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MouseMove handlers live in the helper's MouseMove field, and a helper with that field
        /// set is matched only by this remove.
        /// </summary>
        public event _ListBoxEvents_MouseMoveEventHandler MouseMove {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // A reconnect after teardown starts a new empty list, so no helper from
                        // before the teardown is ever seen again.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_MouseMoveDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // Returns quietly when nothing is connected, matching the other removes.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Unsubscribing a MouseMove handler that equals a handler on another
                            // event touches only the MouseMove subscription.
                            if (tempSinkHelper.m_MouseMoveDelegate != null && tempSinkHelper.m_MouseMoveDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // Stopping here leaves the connection point and list shared by
                                    // the remaining subscriptions.
                                    break;
                                }
                                // tempCount 1 before removal means zero after it, so the wrapper
                                // is released and the fields cleared.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MouseUp follows the same add and remove pattern, with the handler stored in the helper's
        /// MouseUp field.
        /// </summary>
        public event _ListBoxEvents_MouseUpEventHandler MouseUp {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Skipped unless nothing is currently connected.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_MouseUpDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // A null list at this point means the last subscription already ended or
                    // Dispose ran.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // The first equal MouseUp handler in subscription order is the one
                            // unadvised.
                            if (tempSinkHelper.m_MouseUpDelegate != null && tempSinkHelper.m_MouseUpDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // Other subscriptions remain, so nothing more is released.
                                    break;
                                }
                                // Released only after the list has emptied through this removal.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// KeyDown, KeyPress and KeyUp each use their own helper field, so one delegate subscribed
        /// to all three makes three helpers, and each must be removed through its own event.
        /// </summary>
        public event _ListBoxEvents_KeyDownEventHandler KeyDown {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Runs the lookup only when no subscription of any kind is active.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_KeyDownDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // An empty history of KeyDown adds, or a completed teardown, makes this remove
                    // a no-op.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Matches on the KeyDown field alone, so a helper holding the same
                            // delegate for KeyPress is skipped.
                            if (tempSinkHelper.m_KeyDownDelegate != null && tempSinkHelper.m_KeyDownDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // Other helpers are still advised, so the connection point
                                    // remains in use.
                                    break;
                                }
                                // For example, a lone KeyDown helper gives tempCount 1, so this
                                // removal releases the connection point.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// KeyPress subscriptions are independent COM sinks, one per handler.
        /// </summary>
        public event _ListBoxEvents_KeyPressEventHandler KeyPress {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // Connects here when no other event currently holds a subscription.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_KeyPressDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // Skips all work when no list exists.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only an equal delegate stored in the KeyPress field matches.
                            if (tempSinkHelper.m_KeyPressDelegate != null && tempSinkHelper.m_KeyPressDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // Helpers remain, so the connection point is kept.
                                    break;
                                }
                                // The list had a single entry, so the provider disconnects fully.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// KeyUp subscriptions follow the same pattern, with the handler stored in the helper's
        /// KeyUp field.
        /// </summary>
        public event _ListBoxEvents_KeyUpEventHandler KeyUp {
            add {
                _ListBoxEvents_SinkHelper tempSinkHelper;
                int tempCookie = 0;

                lock (this) {
                    //
                    // Initialize the connection support...
                    //
                    if (m_ConnectionPoint == null) {
                        // The lookup happens at most once per connected period, which runs from
                        // the first add to the last remove.
                        Init();
                    }

                    //
                    // Create the sink helper.
                    //
                    tempSinkHelper = new _ListBoxEvents_SinkHelper();

                    //
                    // Advise the connection point.
                    //

                    m_ConnectionPoint.Advise(tempSinkHelper, out tempCookie);

                    //
                    // Save away the cookie...
                    //				
                    tempSinkHelper.m_dwCookie = tempCookie;

                    //
                    // Save away the delegate.
                    //
                    tempSinkHelper.m_KeyUpDelegate = value;

                    //
                    // Save away the sink helper.
                    //
                    m_aEventSinkHelpers.Add(tempSinkHelper);
                }
            }
            remove {
                lock (this) {
                    // Null here means nothing is subscribed.
                    if (m_aEventSinkHelpers != null) {
                        int tempCount = m_aEventSinkHelpers.Count;
                        _ListBoxEvents_SinkHelper tempSinkHelper;

                        //
                        // Remove this delegate from the list...
                        //

                        for (int i = 0; i < tempCount; i++) {
                            tempSinkHelper = (_ListBoxEvents_SinkHelper)m_aEventSinkHelpers[i];
                            // Only the first equal KeyUp handler in the list is unadvised.
                            if (tempSinkHelper.m_KeyUpDelegate != null && tempSinkHelper.m_KeyUpDelegate.Equals(value)) {
                                //
                                // Remove this sink helper from the list...
                                //
                                m_aEventSinkHelpers.RemoveAt(i);

                                //
                                // Unhook this sink...
                                //
                                m_ConnectionPoint.Unadvise(tempSinkHelper.m_dwCookie);

                                //
                                // Cleanup our one-time support if we just removed the last sink...
                                //
                                if (tempCount > 1) {
                                    // Other subscriptions continue, so teardown is skipped.
                                    break;
                                }
                                // The last helper is gone, so the wrapper is released and a later
                                // add reconnects through Init.
                                Marshal.ReleaseComObject(m_ConnectionPoint);

                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;

                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The cast throws InvalidCastException here when the object does not implement
        /// IConnectionPointContainer, before any handler is added. No COM call is made until the
        /// first add.
        /// </summary>
        public _ListBoxEvents_EventProvider(object container) {
            m_ConnectionPointContainer = (IConnectionPointContainer)container;
        }
        /// <summary>
        /// Unadvises every sink helper and releases the connection point.
        /// </summary>
        public void Dispose() {
            // Takes the same lock as the accessors, so teardown cannot interleave with an add or
            // remove.
            lock (this) {
                // Skipped when nothing is connected, so calling Dispose twice, or before any add,
                // changes no state.
                if (m_ConnectionPoint != null) {
                    // Unadvises the helpers of every event kind using their stored cookies. The
                    // helpers stay in the list until the list itself is dropped.
                    foreach (_ListBoxEvents_SinkHelper helper in m_aEventSinkHelpers) {
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Leaves m_ConnectionPoint null, so an add after Dispose reconnects through
                    // Init rather than failing.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Called outside the lock on every path, including when nothing was connected.
            GC.SuppressFinalize(this);
        }
    }
}
