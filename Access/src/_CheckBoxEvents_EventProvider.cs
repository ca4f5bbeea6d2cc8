/*
 * Lets managed code subscribe delegates to the events of the wrapped COM object, using sink
 * objects registered on one connection point of that object. The constructor keeps the object as
 * an IConnectionPointContainer. The first add_ call runs Init, which finds the connection point
 * and creates the sink list. Each add_ method creates one _CheckBoxEvents_SinkHelper per handler,
 * registers it with Advise and keeps the cookie that Advise returns. The matching remove_ method
 * finds that sink by delegate equality and calls Unadvise; when it was the last sink, it releases
 * the connection point so the next add_ starts over. Dispose unadvises every remaining sink, and
 * every one of these methods locks on this instance.
 */
namespace Access
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Threading;

    internal sealed partial class _CheckBoxEvents_EventProvider : Access._CheckBoxEvents_Event, IDisposable
    {
        /// <summary>
        /// Set once by the constructor. Init asks it for the connection point, which can happen
        /// more than once if the last sink is removed and handlers are then added again.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink per add_ call, in the order added. It is null until the first add_, and
        /// null again after the last sink is removed or after Dispose; the remove_ methods treat
        /// null as nothing to remove.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Doubles as the initialized flag: the add_ methods call Init while it is null, and
        /// remove_ and Dispose set it back to null after releasing it.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;

        /// <summary>
        /// Looks up the connection point for the identifier built below and starts an empty sink
        /// list. It is called only from add_ methods, with the lock held, and only while
        /// m_ConnectionPoint is null; by then the list is also null, because both fields are set
        /// and cleared together.
        /// </summary>
        private void Init()
        {
            IConnectionPoint point1 = null;
            // Built from the 16-byte array as given and passed by reference, as
            // FindConnectionPoint requires.
            Guid guid1 = new Guid(new byte[] { 
                0x47, 0x43, 0x9e, 0xbc, 0x37, 240, 0xcd, 0x11, 0x87, 1, 0, 170, 0, 0x3f, 15, 7
             });
            // The result is stored only after the call returns. If FindConnectionPoint throws,
            // m_ConnectionPoint stays null, no list is created, and the next add_ tries again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref guid1, out point1);
            this.m_ConnectionPoint = point1;
            this.m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Subscribes Handler to Click by registering a new sink for it. Adding the same delegate
        /// twice registers two sinks, and each one needs its own remove_Click.
        /// </summary>
        public void add_Click(Access._CheckBoxEvents_ClickEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                // The ref lockTaken overload records whether the monitor was actually entered, so
                // the finally block exits it only in that case.
                Monitor.Enter(this, ref lockTaken);
                // Lazy setup: the connection point and the sink list exist from the first add_
                // until the last sink is removed or Dispose runs.
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                // Advise hands the sink to the COM object, which calls it when events fire, and
                // returns the cookie that Unadvise needs later. If Advise throws, the sink is not
                // stored in the list and the finally block still releases the lock.
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                // Only the Click slot is filled here, so remove_Click finds this sink through that
                // field.
                item.m_ClickDelegate = Handler;
                // This list entry is what remove_Click searches and what Dispose unadvises.
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one Click handler. It scans the sinks in the order added and removes the
        /// first whose Click delegate equals Handler (same method and target), then unadvises that
        /// sink by its cookie. A Handler that was never added, or a call when no sinks exist, does
        /// nothing.
        /// </summary>
        public void remove_Click(Access._CheckBoxEvents_ClickEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                // The list is null when nothing was ever added, after the last sink was removed,
                // or after Dispose ran.
                if (this.m_aEventSinkHelpers != null)
                {
                    // count is the size before removal; it serves both as the loop bound and in
                    // the last-sink test below.
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        // Matching uses only the Click field, so a sink is removed here only if
                        // its Click delegate equals Handler.
                        if ((helper1.m_ClickDelegate != null) && helper1.m_ClickDelegate.Equals(Handler))
                        {
                            // Removing while looping causes no skipped entries here, because the
                            // loop breaks right after and the shifted indexes are never visited.
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            // count == 1 means the removed sink was the only one. Example: adding
                            // Click and then Enter gives count 2, so removing Click keeps the
                            // connection point. Removing Enter then sees count 1 and releases it,
                            // so the next add_ calls Init again.
                            if (count == 1)
                            {
                                // Releases this wrapper's reference to the connection point. The
                                // field is nulled right after so nothing uses the released
                                // wrapper.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            // Only the first match is removed per call.
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same steps as add_Click, with the handler stored in the BeforeUpdate slot. Whichever
        /// event is subscribed first triggers Init; later calls reuse the connection point.
        /// </summary>
        public void add_BeforeUpdate(Access._CheckBoxEvents_BeforeUpdateEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                // Each subscription is a separate Advise, so three BeforeUpdate handlers mean
                // three sinks and three cookies.
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_BeforeUpdateDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Matches on the BeforeUpdate slot only. Example: with sinks for Click and BeforeUpdate
        /// present, removing the BeforeUpdate handler sees count 2, so the connection point stays
        /// for the Click sink.
        /// </summary>
        public void remove_BeforeUpdate(Access._CheckBoxEvents_BeforeUpdateEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_BeforeUpdateDelegate != null) && helper1.m_BeforeUpdateDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            // The cookie stored at Advise time identifies this sink to the
                            // connection point. The entry is already out of the list, so Dispose
                            // will not unadvise it again.
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers Handler for AfterUpdate through its own sink. The sink joins the list only
        /// after Advise succeeds and its cookie is stored, so every list entry carries a cookie
        /// that Unadvise can use.
        /// </summary>
        public void add_AfterUpdate(Access._CheckBoxEvents_AfterUpdateEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_AfterUpdateDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first sink whose AfterUpdate delegate equals Handler. A null Handler matches
        /// nothing, because Equals with null returns false for a non-null delegate.
        /// </summary>
        public void remove_AfterUpdate(Access._CheckBoxEvents_AfterUpdateEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_AfterUpdateDelegate != null) && helper1.m_AfterUpdateDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                // Releasing the connection point and nulling both fields together
                                // keeps the rule that the list and the connection point are either
                                // both set or both null.
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes an Enter handler. Holding the lock across Init, Advise and the list add means
        /// a concurrent remove_ or Dispose on this instance cannot release the connection point
        /// between these steps.
        /// </summary>
        public void add_Enter(Access._CheckBoxEvents_EnterEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_EnterDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same search as remove_Click, on the Enter slot. Example: with sinks [Click, Enter,
        /// Exit], index 1 matches and RemoveAt leaves [Click, Exit]. Enter's cookie is then
        /// unadvised, and because count was 3 the connection point is kept.
        /// </summary>
        public void remove_Enter(Access._CheckBoxEvents_EnterEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_EnterDelegate != null) && helper1.m_EnterDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Stores Handler in the Exit slot of a fresh sink. Init is skipped when the connection
        /// point already exists, so all event kinds share one connection point and one sink list.
        /// </summary>
        public void add_Exit(Access._CheckBoxEvents_ExitEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_ExitDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one Exit handler. If the same delegate was added twice, each call removes
        /// one sink. Only the call that removes the last sink of any kind releases the connection
        /// point.
        /// </summary>
        public void remove_Exit(Access._CheckBoxEvents_ExitEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_ExitDelegate != null) && helper1.m_ExitDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a GotFocus handler. If a remove_ call has already released the connection
        /// point, this call finds it null, and Init looks it up again and starts a new empty list.
        /// </summary>
        public void add_GotFocus(Access._CheckBoxEvents_GotFocusEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_GotFocusDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Looks only at the GotFocus slot. If no sink matches, the loop ends without touching the
        /// list or the connection point.
        /// </summary>
        public void remove_GotFocus(Access._CheckBoxEvents_GotFocusEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_GotFocusDelegate != null) && helper1.m_GotFocusDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Adds a LostFocus sink. The cookie variable is zeroed first, then overwritten by Advise,
        /// then copied to the sink.
        /// </summary>
        public void add_LostFocus(Access._CheckBoxEvents_LostFocusEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_LostFocusDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removal works as in remove_Click, on the LostFocus slot. Unadvise runs after RemoveAt,
        /// so if Unadvise throws, the sink is already gone from the list and the finally block
        /// still releases the lock.
        /// </summary>
        public void remove_LostFocus(Access._CheckBoxEvents_LostFocusEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_LostFocusDelegate != null) && helper1.m_LostFocusDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a DblClick handler with its own Advise call and its own cookie.
        /// </summary>
        public void add_DblClick(Access._CheckBoxEvents_DblClickEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_DblClickDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Searches for delegate equality on the DblClick slot. Delegates made from the same method
        /// and target compare equal, so a handler recreated from the same method group removes the
        /// one added earlier.
        /// </summary>
        public void remove_DblClick(Access._CheckBoxEvents_DblClickEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_DblClickDelegate != null) && helper1.m_DblClickDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Subscribes a MouseDown handler. If Handler is a combined multicast delegate, the whole
        /// combination goes into one sink.
        /// </summary>
        public void add_MouseDown(Access._CheckBoxEvents_MouseDownEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_MouseDownDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Removes the first MouseDown sink whose delegate equals Handler. Equality of multicast
        /// delegates compares the whole invocation list, so passing only one part of a combined
        /// handler finds no match and does nothing.
        /// </summary>
        public void remove_MouseDown(Access._CheckBoxEvents_MouseDownEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_MouseDownDelegate != null) && helper1.m_MouseDownDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Same pattern for MouseMove. Subscribing after Dispose still works, because Dispose nulls
        /// the connection point and Init looks it up again from the container kept since
        /// construction.
        /// </summary>
        public void add_MouseMove(Access._CheckBoxEvents_MouseMoveEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_MouseMoveDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Releases the connection point only when this removal empties the list. After that the
        /// list is null, so a further remove_ of any event returns at the null check.
        /// </summary>
        public void remove_MouseMove(Access._CheckBoxEvents_MouseMoveEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_MouseMoveDelegate != null) && helper1.m_MouseMoveDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Registers a MouseUp sink. If Init throws, m_ConnectionPoint stays null, no sink is
        /// created, and the next add_ tries Init again.
        /// </summary>
        public void add_MouseUp(Access._CheckBoxEvents_MouseUpEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_MouseUpDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Matches on the MouseUp slot. The cast of each list entry relies on the add_ methods here
        /// adding only _CheckBoxEvents_SinkHelper objects.
        /// </summary>
        public void remove_MouseUp(Access._CheckBoxEvents_MouseUpEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_MouseUpDelegate != null) && helper1.m_MouseUpDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Adds a KeyDown sink. The cookie is copied to the sink before the list add, so
        /// remove_KeyDown and Dispose can always pass it to Unadvise.
        /// </summary>
        public void add_KeyDown(Access._CheckBoxEvents_KeyDownEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_KeyDownDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Example: with sinks [KeyDown A, KeyDown B], removing B checks index 0 (no match), then
        /// matches at index 1. count was 2, so only B's cookie is unadvised and the connection
        /// point stays.
        /// </summary>
        public void remove_KeyDown(Access._CheckBoxEvents_KeyDownEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_KeyDownDelegate != null) && helper1.m_KeyDownDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// KeyPress subscription, following the same order as every other add_ method: lock, Init
        /// if needed, Advise, store the cookie and the delegate, then add to the list.
        /// </summary>
        public void add_KeyPress(Access._CheckBoxEvents_KeyPressEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_KeyPressDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Unsubscribes one KeyPress handler. The lock is taken before the list is read, so a
        /// concurrent add_ cannot change the count between that read and RemoveAt.
        /// </summary>
        public void remove_KeyPress(Access._CheckBoxEvents_KeyPressEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_KeyPressDelegate != null) && helper1.m_KeyPressDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Like the other add_ methods, this reuses the shared connection point and list and calls
        /// Init only while the connection point is null.
        /// </summary>
        public void add_KeyUp(Access._CheckBoxEvents_KeyUpEventHandler Handler)
        {
            Access._CheckBoxEvents_SinkHelper item;
            int cookie;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_ConnectionPoint == null)
                {
                    this.Init();
                }
                item = new Access._CheckBoxEvents_SinkHelper();
                cookie = 0;
                this.m_ConnectionPoint.Advise(item, out cookie);
                item.m_dwCookie = cookie;
                item.m_KeyUpDelegate = Handler;
                this.m_aEventSinkHelpers.Add(item);
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// KeyUp removal. As in every remove_ method, the lock is released in finally even if
        /// Unadvise or ReleaseComObject throws.
        /// </summary>
        public void remove_KeyUp(Access._CheckBoxEvents_KeyUpEventHandler Handler)
        {
            int count;
            int index;
            Access._CheckBoxEvents_SinkHelper helper1;
            bool lockTaken = false;
            try
            {
                Monitor.Enter(this, ref lockTaken);
                if (this.m_aEventSinkHelpers != null)
                {
                    count = this.m_aEventSinkHelpers.Count;
                    for (index = 0; index < count; index++)
                    {
                        helper1 = (Access._CheckBoxEvents_SinkHelper)this.m_aEventSinkHelpers[index];
                        if ((helper1.m_KeyUpDelegate != null) && helper1.m_KeyUpDelegate.Equals(Handler))
                        {
                            this.m_aEventSinkHelpers.RemoveAt(index);
                            this.m_ConnectionPoint.Unadvise(helper1.m_dwCookie);
                            if (count == 1)
                            {
                                Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                this.m_ConnectionPoint = null;
                                this.m_aEventSinkHelpers = null;
                            }
                            break;
                        }
                    }
                }
            }
            finally
            {
                if (lockTaken)
                {
                    Monitor.Exit(this);
                }
            }
        }

        /// <summary>
        /// Casts the given object to IConnectionPointContainer. A non-null object without that
        /// interface makes the cast throw InvalidCastException here rather than at the first add_.
        /// No connection point is looked up until a handler is added.
        /// </summary>
        public _CheckBoxEvents_EventProvider(object RCWObject)
        {
            this.m_ConnectionPointContainer = (IConnectionPointContainer)RCWObject;
        }

        /// <summary>
        /// Unadvises every remaining sink by its cookie, releases the connection point and clears
        /// both fields, under the same lock the add_ and remove_ methods use. When no connection
        /// point is held (never subscribed, all sinks removed, or already disposed), only
        /// SuppressFinalize runs, so a second call has no further effect.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Each sink was advised separately, so each needs its own Unadvise with its
                    // own cookie.
                    foreach (_CheckBoxEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // Released only after all Unadvise calls, since those go through this same
                    // reference.
                    Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and tells the runtime not to run a finalizer for this object.
            GC.SuppressFinalize(this);
        }
    }
}
