/*
 * Exposes a COM object's form events as .NET events by turning each handler subscription into its
 * own connection-point sink. Adding a handler creates a _FormEvents_SinkHelper, runs Init on first
 * use to find the connection point through the container, advises the helper on it and stores the
 * helper, with its cookie and delegate, in a shared list. Removing a handler scans that list for
 * the first helper whose field for that event equals the handler, unadvises its cookie and, once
 * the list is empty, releases the connection point and clears both fields so the next add starts
 * over. Every accessor is Synchronized on the instance and Dispose locks the same instance, so the
 * list and connection point change under one monitor. Dispose unadvises all remaining helpers in
 * one pass.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Collections;
using System.Runtime.CompilerServices;
namespace Access
{
    [ClassInterface(ClassInterfaceType.None), ComVisible(false)]
    internal sealed partial class _FormEvents_EventProvider : _FormEvents_Event, IDisposable
    {
        /// <summary>
        /// Kept for the object's lifetime and read only by Init, so the connection point can be
        /// looked up again after it has been released.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one helper per subscribed handler, for every event, in the order they were added;
        /// Init sets it together with m_ConnectionPoint, and the last removal and Dispose clear
        /// both together.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Obtained lazily on the first add; while it is null, every add accessor calls Init before
        /// advising.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// The argument is cast at once, so an object without IConnectionPointContainer throws
        /// InvalidCastException here; a null argument passes the cast and fails only when Init
        /// calls FindConnectionPoint on it.
        /// </summary>
        public _FormEvents_EventProvider(object pContainer)
        {
            m_ConnectionPointContainer = (IConnectionPointContainer)pContainer;
        }

        /// <summary>
        /// Undoes every subscription at once: each helper's cookie is unadvised, then the
        /// connection point is released and both fields cleared. The container is kept, so a later
        /// add goes through Init again.
        /// </summary>
        public void Dispose()
        {
            // lock(this) takes the same monitor that the Synchronized add and remove accessors
            // take on this instance, so Dispose cannot interleave with an add or remove.
            lock (this)
            {
                // When nothing was ever added, or the last handler was already removed, the list
                // is also null; this check therefore guards the foreach as well.
                if (m_ConnectionPoint != null)
                {
                    foreach (_FormEvents_SinkHelper helper in m_aEventSinkHelpers)
                    {
                        // Each helper received its own cookie from its own Advise call, so one
                        // Unadvise per helper detaches every sink, whichever event it serves.
                        m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    // The release comes after the loop because each Unadvise call still needs the
                    // live connection point.
                    Marshal.ReleaseComObject(m_ConnectionPoint);
                    m_ConnectionPoint = null;
                    m_aEventSinkHelpers = null;
                }
            }
            // Runs outside the lock and runs whether or not anything was advised.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Called from an add accessor only while m_ConnectionPoint is null; on success it leaves
        /// both the connection point and a new, empty helper list in place.
        /// </summary>
        private void Init()
        {
            IConnectionPoint pConnectionPoint = null;
            // The 16-byte table is the interface ID passed to FindConnectionPoint; the
            // Guid(byte[]) constructor requires exactly 16 bytes.
            Guid riid = new Guid(new byte[] { 0xfb, 220, 0x1f, 0x33, 0x31, 0xcf, 0xcd, 0x11, 0x87, 1, 0, 170, 0, 0x3f, 15, 7 });
            // If the container has no connection point for this ID, the call throws before either
            // field is assigned, so both stay null and the next add tries Init again.
            m_ConnectionPointContainer.FindConnectionPoint(ref riid, out pConnectionPoint);
            m_ConnectionPoint = pConnectionPoint;
            // Starting with a fresh list drops nothing, because every path that clears
            // m_ConnectionPoint also clears this list.
            m_aEventSinkHelpers = new ArrayList();
        }

        /// <summary>
        /// Every event below repeats this pattern: add builds and advises one helper for the one
        /// handler, and remove unadvises the first helper whose field for that event equals the
        /// handler.
        /// </summary>
        public event _FormEvents_ApplyFilterEventHandler ApplyFilter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // Each handler gets its own helper, so adding the same delegate twice advises two
                // sinks with two cookies, and two removals are needed to detach both.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                // The first subscription to any event, or the first one after the list emptied or
                // Dispose ran, goes through Init.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // The helper itself is passed as the sink; if Advise throws, the helper is never
                // stored and the list is unchanged.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie is kept so that remove and Dispose can hand it back to Unadvise.
                helper.m_dwCookie = cookie;
                // Only this event's field is set; the helper's other delegate fields stay null,
                // which lets removals for other events pass over it.
                helper.m_ApplyFilterDelegate = value;
                // Appending preserves insertion order, and that order decides which of several
                // equal handlers a removal takes.
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Null if nothing has been added, after the last handler was removed, or after
                // Dispose; removing a handler then does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // count is read once, before any removal, and is never updated; that is
                    // sufficient because the loop breaks right after it removes an item.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Matches by Delegate.Equals, meaning the same method and target, so a
                            // null value matches nothing. Helpers added for other events have this
                            // field null and are skipped.
                            if ((helper.m_ApplyFilterDelegate != null) && (helper.m_ApplyFilterDelegate.Equals(value)))
                            {
                                // The helper leaves the list before its cookie is unadvised.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the size before RemoveAt, so count <= 1 means the list
                                // is now empty. With one Click helper and one ApplyFilter helper,
                                // count is 2 and the point is kept; a later removal of the
                                // remaining helper sees count 1 and releases it.
                                if (count <= 1)
                                {
                                    // After the release both fields are nulled, so the next add on
                                    // any event runs Init and looks the connection point up again.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // The scan stops after one match, so each call undoes only one
                                // subscription.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Dirty shares the single connection point and the single helper list with every other
        /// event in this class.
        /// </summary>
        public event _FormEvents_DirtyEventHandler Dirty
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper and one Advise per Dirty handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                // Init also creates the list that the Add below appends to, so it must run before
                // both Advise and Add.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // The delegate is stored only in the helper; the provider keeps no separate
                // delegate list, so the helper list is the only record of the subscription.
                helper.m_DirtyDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // The whole scan is skipped while the list is null, so removing a Dirty handler
                // that was never added, or removing one after Dispose, does nothing.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: with the list [Load h1, Dirty h2, Dirty h2], removing h2 gives
                    // count 3; index 0 is skipped, index 1 matches and is removed, leaving [Load
                    // h1, Dirty h2].
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal Dirty delegate matches;
                            // helpers of other events never match.
                            if ((helper.m_DirtyDelegate != null) && (helper.m_DirtyDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise uses the cookie saved when this helper was advised.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Only the removal that empties the list releases the connection
                                // point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            // The index moves on only when there is no match; after a match the
                            // loop has already ended.
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Load handlers are compared only against the Load field of each helper.
        /// </summary>
        public event _FormEvents_LoadEventHandler Load
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // The helper is built before Init runs; if Init throws, this helper is simply
                // dropped along with the exception.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Advise needs m_ConnectionPoint to be non-null, which the check above ensures
                // unless Init threw.
                m_ConnectionPoint.Advise(helper, out cookie);
                // The cookie, not the delegate, is what the connection point needs later to detach
                // this sink.
                helper.m_dwCookie = cookie;
                helper.m_LoadDelegate = value;
                // The helper is added only after Advise has returned, so every stored helper
                // carries a cookie from a successful Advise.
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Example: a single Load helper gives count 1; it matches at index 0, is
                    // removed, and because count is 1 the connection point is released.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        // A do-while body always runs at least once, which is why the 0 < count
                        // test comes first.
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Equal Load delegate only;
                            // only one helper goes per call.
                            if ((helper.m_LoadDelegate != null) && (helper.m_LoadDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie goes back to the same connection point that issued
                                // it.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Current handlers go through the same shared connection point; their helpers carry only
        /// the Current delegate.
        /// </summary>
        public event _FormEvents_CurrentEventHandler Current
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                // Whether Init runs depends on the connection point field, not on the list.
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                m_ConnectionPoint.Advise(helper, out cookie);
                // Stored for the matching Unadvise in remove or Dispose.
                helper.m_dwCookie = cookie;
                helper.m_CurrentDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // A null list means no helpers exist, so there is nothing to compare the value
                // against.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // The null test on the helper's field comes first, so helpers advised
                            // for other events are passed over without calling Equals.
                            if ((helper.m_CurrentDelegate != null) && (helper.m_CurrentDelegate.Equals(value)))
                            {
                                // Removing by index shifts the later helpers down, but the scan
                                // ends right after, so no helper is skipped.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // From this point until the next add, both fields are null.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// BeforeInsert subscriptions follow the same one-helper-per-handler scheme.
        /// </summary>
        public event _FormEvents_BeforeInsertEventHandler BeforeInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // Created fresh on every add; helpers are never reused across handlers.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Any exception from Advise reaches the caller of +=, possibly after Init has
                // already stored a connection point and an empty list.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the BeforeInsert field is filled, so this helper can only ever be matched
                // by a BeforeInsert removal.
                helper.m_BeforeInsertDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Example: with [BeforeInsert a, BeforeInsert a], count is 2; index 0 matches
                    // and is removed, one helper remains, and the connection point is kept because
                    // count was 2.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // The first equal BeforeInsert helper found, in the order they were
                            // added, is taken.
                            if ((helper.m_BeforeInsertDelegate != null) && (helper.m_BeforeInsertDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Detaches just this one sink; the other helpers keep their own
                                // cookies.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Because count was taken before RemoveAt, this is true only when
                                // the removed helper was the only one.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// AfterInsert handlers use the shared point and list like the other events.
        /// </summary>
        public event _FormEvents_AfterInsertEventHandler AfterInsert
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One new helper per AfterInsert handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Advises on the shared point; each call yields a separate cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Sets only the AfterInsert field of this helper.
                helper.m_AfterInsertDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Guards against a null list before or after any subscriptions exist.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // The field test keeps an AfterInsert removal from touching helpers
                            // that carry another event's handler.
                            if ((helper.m_AfterInsertDelegate != null) && (helper.m_AfterInsertDelegate.Equals(value)))
                            {
                                // The index is valid because it is below count and the list has
                                // not changed during this scan.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                if (count <= 1)
                                {
                                    // Released only when no helper of any event is left.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// BeforeUpdate subscriptions are stored in the same list as every other event's.
        /// </summary>
        public event _FormEvents_BeforeUpdateEventHandler BeforeUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A separate sink per BeforeUpdate handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    // Re-runs after the connection point has been released, using the container
                    // kept from construction.
                    this.Init();
                }
                // The returned cookie identifies this one advise on the connection point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the BeforeUpdate field is set, so removals for other events pass over this
                // helper.
                helper.m_BeforeUpdateDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                if (m_aEventSinkHelpers != null)
                {
                    // Example: [Click c, BeforeUpdate b] with b removed gives count 2; the match
                    // is at index 1, so the Click helper stays and the point is kept.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only helpers that hold a BeforeUpdate delegate equal to the value
                            // match.
                            if ((helper.m_BeforeUpdateDelegate != null) && (helper.m_BeforeUpdateDelegate.Equals(value)))
                            {
                                // Taken out of the list first, so Dispose never sees it.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Compares the size before the removal, so 1 means the list is now
                                // empty.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Exactly one helper is removed even if several hold an equal
                                // delegate.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// AfterUpdate joins the shared helper list like the other events.
        /// </summary>
        public event _FormEvents_AfterUpdateEventHandler AfterUpdate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // Each AfterUpdate handler gets its own helper and cookie.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Advise requires the connection point set by Init or by an earlier add.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the AfterUpdate slot is set; the helper's other slots stay null.
                helper.m_AfterUpdateDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Nothing to remove while the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: three helpers with the AfterUpdate match at index 2 give three
                    // iterations; indexes 0 and 1 are skipped before the removal.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Equal AfterUpdate delegate only.
                            if ((helper.m_AfterUpdateDelegate != null) && (helper.m_AfterUpdateDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Holds only when this removal emptied the list.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // The list is dropped along with the point; Init will create a
                                    // new one.
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Delete handlers go through the same shared connection point.
        /// </summary>
        public event _FormEvents_DeleteEventHandler Delete
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A fresh helper per handler, so adding the same Delete handler twice gives two
                // separate subscriptions.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // The helper is registered with the source under a new cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Delete field is filled in.
                helper.m_DeleteDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // A null list makes removal a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal Delete delegate matches.
                            if ((helper.m_DeleteDelegate != null) && (helper.m_DeleteDelegate.Equals(value)))
                            {
                                // RemoveAt uses the index found in this scan, before any other
                                // change to the list.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: two Delete helpers give count 2, so the first removal
                                // keeps the point and the second, seeing count 1, releases it.
                                if (count <= 1)
                                {
                                    // After the release the next add starts again from Init.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// BeforeDelConfirm subscriptions follow the same pattern.
        /// </summary>
        public event _FormEvents_BeforeDelConfirmEventHandler BeforeDelConfirm
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A new helper for each BeforeDelConfirm handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    // Runs only when no connection point is held.
                    this.Init();
                }
                // Registers the helper on the shared connection point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only this event's field is set on the helper.
                helper.m_BeforeDelConfirmDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // The list is null when no subscription exists.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only a BeforeDelConfirm field that equals the value matches; helpers
                            // for other events have this field null.
                            if ((helper.m_BeforeDelConfirmDelegate != null) && (helper.m_BeforeDelConfirmDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise receives the cookie saved when this helper was added.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // count is the pre-removal size; with one helper left it is 1, and
                                // the point is released.
                                if (count <= 1)
                                {
                                    // Releases this wrapper's reference to the connection point.
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// AfterDelConfirm shares the point and the list with the other events.
        /// </summary>
        public event _FormEvents_AfterDelConfirmEventHandler AfterDelConfirm
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper per AfterDelConfirm handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // The cookie from this call is stored on the next line.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the AfterDelConfirm slot is set.
                helper.m_AfterDelConfirmDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Skipped when nothing is subscribed.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: the list [AfterDelConfirm x] with x removed gives count 1; index 0
                    // matches, and the list and point are cleared.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Equal AfterDelConfirm delegate only; one
                            // removal per call.
                            if ((helper.m_AfterDelConfirmDelegate != null) && (helper.m_AfterDelConfirmDelegate.Equals(value)))
                            {
                                // The list shrinks by one; the break below ends the scan before
                                // the shifted indexes matter.
                                m_aEventSinkHelpers.RemoveAt(index);
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Only the removal that leaves the list empty triggers the
                                // release.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Cleared together with m_ConnectionPoint, keeping both fields
                                    // in step.
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Open handlers use the same shared connection point and list.
        /// </summary>
        public event _FormEvents_OpenEventHandler Open
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // Each Open handler gets its own helper.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // If Advise throws, the handler is not recorded and the caller sees the exception.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Open field is set.
                helper.m_OpenDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // No list means nothing is subscribed and nothing is removed.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal Open delegate matches; helpers for other events have
                            // this field null.
                            if ((helper.m_OpenDelegate != null) && (helper.m_OpenDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Detaches this sink by the cookie stored when it was added.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: one Open helper and one Close helper give count 2 when
                                // Open is removed, so the point stays for Close.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // One removal per call.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Resize subscriptions also go through the shared point and list.
        /// </summary>
        public event _FormEvents_ResizeEventHandler Resize
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A new helper per Resize handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper and receives its cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Resize field is assigned.
                helper.m_ResizeDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal does nothing while the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: [Resize r, Resize r] with r removed gives count 2; index 0 goes and
                    // one Resize helper remains advised.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal Resize delegate matches.
                            if ((helper.m_ResizeDelegate != null) && (helper.m_ResizeDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The source stops calling this helper after its cookie is
                                // unadvised.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Releases the point only when the list was a single helper before
                                // the removal.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Unload handlers follow the same pattern as the other events.
        /// </summary>
        public event _FormEvents_UnloadEventHandler Unload
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper and one cookie per Unload handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Needs the connection point that Init or an earlier add established.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Unload field is set on this helper.
                helper.m_UnloadDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Nothing happens if no list exists.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only a helper whose Unload field equals the value matches; helpers
                            // for other events are skipped.
                            if ((helper.m_UnloadDelegate != null) && (helper.m_UnloadDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise is called on the same point that issued the cookie.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // True only when this was the last helper of any event.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // The next add will allocate a new list through Init.
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Close handlers share the single connection point.
        /// </summary>
        public event _FormEvents_CloseEventHandler Close
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A separate helper for each Close handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper on the shared point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Close slot is filled.
                helper.m_CloseDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // A null list makes removal a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: the list [Load l, Close c, Close c] with c removed gives count 3;
                    // index 1 matches, leaving [Load l, Close c].
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Equal Close delegate only.
                            if ((helper.m_CloseDelegate != null) && (helper.m_CloseDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Only this helper's cookie is unadvised; the others stay advised.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The count before removal decides whether the point is released.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Activate subscriptions go through the same shared point and list.
        /// </summary>
        public event _FormEvents_ActivateEventHandler Activate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A new helper per Activate handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // The helper is registered under its own cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Activate field is set.
                helper.m_ActivateDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Skipped while no helpers exist.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal Activate delegate matches; helpers for other events
                            // have this field null.
                            if ((helper.m_ActivateDelegate != null) && (helper.m_ActivateDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Detaches just this Activate helper.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: if Activate was the sole subscription, count is 1 here
                                // and the point is released.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Nulling the point makes the next add call Init again.
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Deactivate handlers share the helper list with all other events.
        /// </summary>
        public event _FormEvents_DeactivateEventHandler Deactivate
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper per Deactivate handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper and receives a cookie for it.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Deactivate slot is set.
                helper.m_DeactivateDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal does nothing while the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: [Deactivate d, Click k] with d removed gives count 2; index 0 goes
                    // and the Click helper keeps the point alive.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // The first equal Deactivate helper in the order added is removed.
                            if ((helper.m_DeactivateDelegate != null) && (helper.m_DeactivateDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise uses the cookie saved on this helper.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Pre-removal count of 1 means the list is now empty.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// GotFocus subscriptions follow the same pattern.
        /// </summary>
        public event _FormEvents_GotFocusEventHandler GotFocus
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A fresh helper per GotFocus handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper on the shared point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the GotFocus field is assigned.
                helper.m_GotFocusDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // A null list means no subscriptions.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: two GotFocus helpers holding different delegates f and g, with g
                    // removed, give count 2; index 0 does not match, and index 1 matches and is
                    // removed.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Equal GotFocus delegate only.
                            if ((helper.m_GotFocusDelegate != null) && (helper.m_GotFocusDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Stops the source from calling this helper.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Releases only when no helper remains.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// LostFocus handlers use the shared connection point.
        /// </summary>
        public event _FormEvents_LostFocusEventHandler LostFocus
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper per LostFocus handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // The cookie returned here is stored on the helper.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the LostFocus field is set.
                helper.m_LostFocusDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Nothing happens if the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal LostFocus delegate matches; helpers for other events
                            // have this field null.
                            if ((helper.m_LostFocusDelegate != null) && (helper.m_LostFocusDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Detaches this helper by its own cookie.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: a lone LostFocus helper gives count 1, so removing it
                                // also releases the point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    // Both fields return to null together, as they were before the
                                    // first add.
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Click subscriptions go through the same point and list.
        /// </summary>
        public event _FormEvents_ClickEventHandler Click
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A new helper per Click handler; adding one handler twice advises twice.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper on the shared point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Click slot is assigned.
                helper.m_ClickDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal does nothing while the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: [Click a, Click a] with a removed gives count 2; index 0 goes and
                    // one Click sink stays advised until a second removal.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal Click delegate matches; helpers for other events have
                            // this field null.
                            if ((helper.m_ClickDelegate != null) && (helper.m_ClickDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvises just the matched helper.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Releases only when the list was a single helper before this
                                // removal.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// DblClick handlers follow the same scheme.
        /// </summary>
        public event _FormEvents_DblClickEventHandler DblClick
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper per DblClick handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper and gets its cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the DblClick field is set.
                helper.m_DblClickDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // A null list makes removal a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: with no DblClick helper among three others, all three indexes are
                    // checked, nothing is removed and count stays 3.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal DblClick delegate matches.
                            if ((helper.m_DblClickDelegate != null) && (helper.m_DblClickDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The cookie stored on this helper detaches it.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Only true when the removed helper was the last one.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// MouseDown subscriptions share the point and the list.
        /// </summary>
        public event _FormEvents_MouseDownEventHandler MouseDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A fresh helper per MouseDown handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper on the shared connection point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the MouseDown field is set.
                helper.m_MouseDownDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Skipped while nothing is subscribed.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal MouseDown delegate matches; helpers for other events
                            // have this field null.
                            if ((helper.m_MouseDownDelegate != null) && (helper.m_MouseDownDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Detaches this single sink.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: MouseDown and MouseUp helpers give count 2, so removing
                                // MouseDown keeps the point for MouseUp.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// MouseMove handlers use the shared connection point and list.
        /// </summary>
        public event _FormEvents_MouseMoveEventHandler MouseMove
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper per MouseMove handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper and receives its cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the MouseMove slot is assigned.
                helper.m_MouseMoveDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal does nothing while the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: the list [MouseMove m] with m removed gives count 1; the helper
                    // goes, and both fields are cleared.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Equal MouseMove delegate only.
                            if ((helper.m_MouseMoveDelegate != null) && (helper.m_MouseMoveDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise receives this helper's stored cookie.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The count taken before the removal decides the release.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// MouseUp subscriptions follow the same pattern.
        /// </summary>
        public event _FormEvents_MouseUpEventHandler MouseUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A new helper per MouseUp handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper on the shared point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the MouseUp field is set.
                helper.m_MouseUpDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // A null list means there is nothing to remove.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal MouseUp delegate matches; helpers for other events
                            // have this field null.
                            if ((helper.m_MouseUpDelegate != null) && (helper.m_MouseUpDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Detaches only the matched helper.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Releases when this removal emptied the list.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// KeyDown handlers share the connection point with every other event.
        /// </summary>
        public event _FormEvents_KeyDownEventHandler KeyDown
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper per KeyDown handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper and receives a cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the KeyDown slot is assigned.
                helper.m_KeyDownDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Skipped when no list exists.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: [KeyDown k, KeyUp u, KeyDown k] with k removed gives count 3; index
                    // 0 goes, and the later KeyDown helper stays.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal KeyDown delegate matches.
                            if ((helper.m_KeyDownDelegate != null) && (helper.m_KeyDownDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvises just this helper.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The pre-removal count of 1 signals that the list is now empty.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// KeyPress subscriptions follow the same scheme.
        /// </summary>
        public event _FormEvents_KeyPressEventHandler KeyPress
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A fresh helper per KeyPress handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper on the shared point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the KeyPress field is set.
                helper.m_KeyPressDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal does nothing while the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal KeyPress delegate matches; helpers for other events
                            // have this field null.
                            if ((helper.m_KeyPressDelegate != null) && (helper.m_KeyPressDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // The stored cookie detaches this sink.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: a single KeyPress helper gives count 1, so its removal
                                // releases the point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// KeyUp handlers share the list with the other events.
        /// </summary>
        public event _FormEvents_KeyUpEventHandler KeyUp
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper per KeyUp handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper and gets its cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the KeyUp slot is set.
                helper.m_KeyUpDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Nothing happens if the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: [Timer t, KeyUp u] with u removed gives count 2; the match is at
                    // index 1, and the Timer helper keeps the point.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Equal KeyUp delegate only.
                            if ((helper.m_KeyUpDelegate != null) && (helper.m_KeyUpDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvises only the matched helper.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Releases only when no helper is left.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Error subscriptions go through the same point and list.
        /// </summary>
        public event _FormEvents_ErrorEventHandler Error
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A new helper per Error handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper on the shared connection point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Error field is set.
                helper.m_ErrorDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Removal does nothing while the list is null.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal Error delegate matches; helpers for other events have
                            // this field null.
                            if ((helper.m_ErrorDelegate != null) && (helper.m_ErrorDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Detaches this helper by its cookie.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: if Error was the only subscription, count is 1 and the
                                // point is released.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Timer handlers follow the same pattern.
        /// </summary>
        public event _FormEvents_TimerEventHandler Timer
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // One helper per Timer handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper and receives its cookie.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Timer slot is assigned.
                helper.m_TimerDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // Skipped while nothing is subscribed.
                if (m_aEventSinkHelpers != null)
                {
                    // Example: [Timer t, Timer t] with t removed gives count 2; index 0 goes, and
                    // the second Timer helper stays advised.
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // The first equal Timer helper in the order added is removed.
                            if ((helper.m_TimerDelegate != null) && (helper.m_TimerDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Unadvise receives this helper's stored cookie.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // The count from before the removal decides whether the point is
                                // released.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }

        /// <summary>
        /// Filter subscriptions share the point and the list with all other events.
        /// </summary>
        public event _FormEvents_FilterEventHandler Filter
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                int cookie;
                // A fresh helper per Filter handler.
                _FormEvents_SinkHelper helper = new _FormEvents_SinkHelper();
                if (m_ConnectionPoint == null)
                {
                    this.Init();
                }
                // Registers the helper on the shared point.
                m_ConnectionPoint.Advise(helper, out cookie);
                helper.m_dwCookie = cookie;
                // Only the Filter field is set, which is separate from the ApplyFilter field.
                helper.m_FilterDelegate = value;
                this.m_aEventSinkHelpers.Add(helper);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                // A null list makes removal a no-op.
                if (m_aEventSinkHelpers != null)
                {
                    int count = m_aEventSinkHelpers.Count;
                    int index = 0;
                    if (0 < count)
                    {
                        do
                        {
                            _FormEvents_SinkHelper helper = (_FormEvents_SinkHelper)m_aEventSinkHelpers[index];
                            // Only an equal Filter delegate matches; helpers carrying an
                            // ApplyFilter handler are skipped because their Filter field is null.
                            if ((helper.m_FilterDelegate != null) && (helper.m_FilterDelegate.Equals(value)))
                            {
                                m_aEventSinkHelpers.RemoveAt(index);
                                // Detaches just this one sink.
                                m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                                // Example: one Filter helper and one ApplyFilter helper give count
                                // 2, so removing Filter keeps the point.
                                if (count <= 1)
                                {
                                    Marshal.ReleaseComObject(m_ConnectionPoint);
                                    m_ConnectionPoint = null;
                                    m_aEventSinkHelpers = null;
                                }
                                // Ends the scan after one removal.
                                break;
                            }
                            index++;
                        }
                        while (index < count);
                    }
                }
            }
        }
    }
}
