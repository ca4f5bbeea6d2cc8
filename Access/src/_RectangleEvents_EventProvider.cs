/*
 * Bridges .NET subscriptions to the _RectangleEvents events onto a COM connection point. The first
 * add on any of the five events calls Init, which finds the connection point on the container
 * given to the constructor and creates the shared helper list. Each added handler gets its own
 * _RectangleEvents_SinkHelper, registered with Advise and kept with its cookie in that list.
 * Removing a handler unadvises its helper, and removing the last helper releases the connection
 * point, so a later add starts over with Init. All accessors and Dispose lock on this instance and
 * so serialize on one monitor.
 */
namespace Access
{

    internal sealed partial class _RectangleEvents_EventProvider : _RectangleEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Set once by the constructor; only Init reads it, each time the connection point has to
        /// be looked up again.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One helper per added handler, shared by all five events; null before the first add and
        /// again after the last remove or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected: the add accessors test this field to decide whether Init must
        /// run first, and Dispose tests it to skip cleanup.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            // The 16 bytes become the IID passed to FindConnectionPoint; the Guid(byte[])
            // constructor needs an array of exactly that length.
            System.Guid tmpIID = new System.Guid(new byte[] {66,67,158,188,55,240,205,17,135,1,0,170,0,63,15,7});
            // Asks the container for the connection point of that IID; the container is the object
            // passed to the constructor.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            // The list is created together with the connection point, so the two are non-null at
            // the same time.
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public event _RectangleEvents_ClickEventHandler Click
        {
            add
            {
                _RectangleEvents_SinkHelper tmpSinkHelper;
                int tmpdwCookie;
                // Monitor.Enter on this, released in finally, is the same lock the remove
                // accessors and Dispose take, so the list and connection point change under one
                // monitor.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Lazy connection: nothing is looked up until the first handler is added, or
                    // the first after the connection point was released.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    tmpSinkHelper = new _RectangleEvents_SinkHelper();
                    tmpdwCookie = 0;
                    // Advise runs before the helper is stored, so if it throws the list is
                    // unchanged; until the delegate is assigned on the next lines, an event from
                    // the source finds the field null and the helper ignores it.
                    this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                    tmpSinkHelper.m_dwCookie = tmpdwCookie;
                    // Only the Click field is set, so this helper forwards Click alone and the
                    // remove accessors of the other events skip it.
                    tmpSinkHelper.m_ClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Null when no handler was ever added or the last one was removed; removing
                    // then does nothing.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // Count is taken before any removal, so after RemoveAt the value 1 means
                        // the list is now empty.
                        int tmpEventSinkHelpersCount = this.m_aEventSinkHelpers.Count;
                        int tmpCurrentEventSinkHelper = 0;
                        // The do-while needs this guard because its body runs once before the
                        // condition is checked.
                        if ((0 < tmpEventSinkHelpersCount))
                        {
                            do
                            {
                                // The cast holds because only _RectangleEvents_SinkHelper objects
                                // are ever added to the list.
                                _RectangleEvents_SinkHelper tmpSinkHelper = ((_RectangleEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                // The first helper whose Click delegate equals value is removed,
                                // so a handler added twice needs two removes; helpers for other
                                // events have a null Click field and are skipped.
                                if (((tmpSinkHelper.m_ClickDelegate != null) && (tmpSinkHelper.m_ClickDelegate.Equals(value))))
                                {
                                    // Example: with list [A for Click, B for MouseUp], removing
                                    // A's handler gives count 2 and a match at index 0, so A is
                                    // removed and unadvised, and because count is not 1 the
                                    // connection point stays with list [B].
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    if ((tmpEventSinkHelpersCount == 1))
                                    {
                                        // Last helper gone: releasing and nulling the connection
                                        // point and list makes the next add run Init again.
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    // Leaving at once after RemoveAt keeps the shifted indices and
                                    // the stale count from being used.
                                    break;
                                }
                                tmpCurrentEventSinkHelper = (tmpCurrentEventSinkHelper + 1);
                            }
                            while ((tmpCurrentEventSinkHelper < tmpEventSinkHelpersCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// DblClick, MouseDown, MouseMove and MouseUp below repeat the Click accessors exactly,
        /// each storing and matching only its own delegate field.
        /// </summary>
        public event _RectangleEvents_DblClickEventHandler DblClick
        {
            add
            {
                _RectangleEvents_SinkHelper tmpSinkHelper;
                int tmpdwCookie;
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    tmpSinkHelper = new _RectangleEvents_SinkHelper();
                    tmpdwCookie = 0;
                    // Each Advise returns a separate cookie, so every handler is a separate COM
                    // registration.
                    this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                    tmpSinkHelper.m_dwCookie = tmpdwCookie;
                    tmpSinkHelper.m_DblClickDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int tmpEventSinkHelpersCount = this.m_aEventSinkHelpers.Count;
                        int tmpCurrentEventSinkHelper = 0;
                        if ((0 < tmpEventSinkHelpersCount))
                        {
                            do
                            {
                                _RectangleEvents_SinkHelper tmpSinkHelper = ((_RectangleEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                // Only helpers created by the DblClick add have this field set.
                                if (((tmpSinkHelper.m_DblClickDelegate != null) && (tmpSinkHelper.m_DblClickDelegate.Equals(value))))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    if ((tmpEventSinkHelpersCount == 1))
                                    {
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                tmpCurrentEventSinkHelper = (tmpCurrentEventSinkHelper + 1);
                            }
                            while ((tmpCurrentEventSinkHelper < tmpEventSinkHelpersCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        public event _RectangleEvents_MouseDownEventHandler MouseDown
        {
            add
            {
                _RectangleEvents_SinkHelper tmpSinkHelper;
                int tmpdwCookie;
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    tmpSinkHelper = new _RectangleEvents_SinkHelper();
                    tmpdwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                    tmpSinkHelper.m_dwCookie = tmpdwCookie;
                    // Sets the MouseDown field only; the sink passes Button, Shift, x and y to it
                    // by reference.
                    tmpSinkHelper.m_MouseDownDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int tmpEventSinkHelpersCount = this.m_aEventSinkHelpers.Count;
                        int tmpCurrentEventSinkHelper = 0;
                        if ((0 < tmpEventSinkHelpersCount))
                        {
                            do
                            {
                                _RectangleEvents_SinkHelper tmpSinkHelper = ((_RectangleEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                if (((tmpSinkHelper.m_MouseDownDelegate != null) && (tmpSinkHelper.m_MouseDownDelegate.Equals(value))))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    if ((tmpEventSinkHelpersCount == 1))
                                    {
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                tmpCurrentEventSinkHelper = (tmpCurrentEventSinkHelper + 1);
                            }
                            while ((tmpCurrentEventSinkHelper < tmpEventSinkHelpersCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        public event _RectangleEvents_MouseMoveEventHandler MouseMove
        {
            add
            {
                _RectangleEvents_SinkHelper tmpSinkHelper;
                int tmpdwCookie;
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    tmpSinkHelper = new _RectangleEvents_SinkHelper();
                    tmpdwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                    tmpSinkHelper.m_dwCookie = tmpdwCookie;
                    // MouseMove helpers share the list with all other events, so one connection
                    // point serves every subscription.
                    tmpSinkHelper.m_MouseMoveDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int tmpEventSinkHelpersCount = this.m_aEventSinkHelpers.Count;
                        int tmpCurrentEventSinkHelper = 0;
                        if ((0 < tmpEventSinkHelpersCount))
                        {
                            do
                            {
                                _RectangleEvents_SinkHelper tmpSinkHelper = ((_RectangleEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                if (((tmpSinkHelper.m_MouseMoveDelegate != null) && (tmpSinkHelper.m_MouseMoveDelegate.Equals(value))))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    if ((tmpEventSinkHelpersCount == 1))
                                    {
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        // Nulling both fields here is what lets the next add on
                                        // any of the five events reconnect.
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                tmpCurrentEventSinkHelper = (tmpCurrentEventSinkHelper + 1);
                            }
                            while ((tmpCurrentEventSinkHelper < tmpEventSinkHelpersCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        public event _RectangleEvents_MouseUpEventHandler MouseUp
        {
            add
            {
                _RectangleEvents_SinkHelper tmpSinkHelper;
                int tmpdwCookie;
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    tmpSinkHelper = new _RectangleEvents_SinkHelper();
                    tmpdwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                    tmpSinkHelper.m_dwCookie = tmpdwCookie;
                    // Last of the five events; same add pattern as Click.
                    tmpSinkHelper.m_MouseUpDelegate = value;
                    this.m_aEventSinkHelpers.Add(tmpSinkHelper);
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
            remove
            {
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int tmpEventSinkHelpersCount = this.m_aEventSinkHelpers.Count;
                        int tmpCurrentEventSinkHelper = 0;
                        if ((0 < tmpEventSinkHelpersCount))
                        {
                            do
                            {
                                _RectangleEvents_SinkHelper tmpSinkHelper = ((_RectangleEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                if (((tmpSinkHelper.m_MouseUpDelegate != null) && (tmpSinkHelper.m_MouseUpDelegate.Equals(value))))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    // Count 1 here is the list's size before this removal, the
                                    // same rule as in Click.
                                    if ((tmpEventSinkHelpersCount == 1))
                                    {
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    break;
                                }
                                tmpCurrentEventSinkHelper = (tmpCurrentEventSinkHelper + 1);
                            }
                            while ((tmpCurrentEventSinkHelper < tmpEventSinkHelpersCount));
                        }
                    }
                }
                finally
                {
                    System.Threading.Monitor.Exit(this);
                }
            }
        }
        /// <summary>
        /// Only stores the container; the cast throws InvalidCastException if it does not implement
        /// IConnectionPointContainer, and no COM call happens until the first add.
        /// </summary>
        public _RectangleEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        /// <summary>
        /// Unadvises every remaining helper and releases the connection point under the same lock
        /// as the accessors.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                // A null connection point means no helpers are registered, so Dispose on an unused
                // or already disposed provider does nothing.
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_RectangleEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        // Each helper is unadvised with the cookie saved at add time before the
                        // connection point is released.
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    // After this, a later add would call Init again and reconnect.
                    this.m_aEventSinkHelpers = null;
                }
            }
            // Outside the lock; tells the runtime not to run a finalizer for this object.
            System.GC.SuppressFinalize(this);
        }
    }
}
