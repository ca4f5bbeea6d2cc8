/*
 * Bridges two .NET events, Initialize and Terminate, onto a COM connection point. Nothing is
 * connected at construction: the first handler added calls Init to find the connection point.
 * Every add then registers a fresh sink helper through Advise and keeps it, with its cookie and
 * handler, in one shared list. Removing a handler finds its helper and calls Unadvise with the
 * stored cookie; when that was the last helper of either event, it releases the connection point
 * and clears both fields so a later add reconnects. Dispose unadvises whatever helpers remain, and
 * all of this state is guarded by the monitor on the provider itself.
 */
namespace Access
{

    internal sealed partial class _DummyEvents_EventProvider : _DummyEvents_Event, System.IDisposable
    {
        /// <summary>
        /// Event source given to the constructor; only Init reads it.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// One helper per added handler, for both events, in the order added; null before the first
        /// add and after the last removal or Dispose.
        /// </summary>
        private System.Collections.ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Null means not connected; each add tests it to decide whether Init must run first.
        /// </summary>
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            // Interface identifier built from a fixed 16-byte array; it picks which connection
            // point the source returns.
            System.Guid tmpIID = new System.Guid(new byte[] {0,49,191,88,128,181,207,17,137,168,0,160,201,5,65,41});
            // Through these interop declarations a failing HRESULT surfaces as an exception, which
            // propagates out of the caller's try after its finally releases the lock.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = tmpConnectionPoint;
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        public event _DummyEvents_InitializeEventHandler Initialize
        {
            add
            {
                _DummyEvents_SinkHelper tmpSinkHelper;
                int tmpdwCookie;
                // Monitor on the provider itself, the same one lock(this) takes in Dispose, so
                // adds, removes and Dispose run one at a time.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // Connects lazily: on the first add, or on the first add after the last
                    // handler was removed.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    // A new helper per handler, so adding the same delegate twice makes two
                    // helpers with two cookies; the source then calls it twice, and it must be
                    // removed twice.
                    tmpSinkHelper = new _DummyEvents_SinkHelper();
                    tmpdwCookie = 0;
                    // The helper joins the list only after Advise returns, so a failed Advise
                    // leaves no entry without a cookie.
                    this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                    tmpSinkHelper.m_dwCookie = tmpdwCookie;
                    // Only the Initialize field is set here, which is how the Initialize remover
                    // tells this helper apart from Terminate helpers.
                    tmpSinkHelper.m_InitializeDelegate = value;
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
                    // Null when nothing is connected, so removing any handler then does nothing.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int tmpEventSinkHelpersCount = this.m_aEventSinkHelpers.Count;
                        int tmpCurrentEventSinkHelper = 0;
                        if ((0 < tmpEventSinkHelpersCount))
                        {
                            do
                            {
                                _DummyEvents_SinkHelper tmpSinkHelper = ((_DummyEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                // Delegate Equals compares target and method, so a different
                                // delegate instance over the same method and object still matches.
                                // Only the first match is removed, and a value with no match
                                // leaves everything unchanged.
                                if (((tmpSinkHelper.m_InitializeDelegate != null) && (tmpSinkHelper.m_InitializeDelegate.Equals(value))))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    // The count was read before RemoveAt, so 1 means the list is
                                    // now empty. With one Initialize and one Terminate helper the
                                    // count is 2, and the connection stays open for the other.
                                    if ((tmpEventSinkHelpersCount == 1))
                                    {
                                        // Releasing and nulling both fields returns the provider
                                        // to its unconnected state, so the next add calls Init
                                        // again.
                                        System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                        this.m_ConnectionPoint = null;
                                        this.m_aEventSinkHelpers = null;
                                    }
                                    // Stop at the first match; the loop bound still holds the
                                    // count from before RemoveAt, so going on could index past the
                                    // shrunk list.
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
        /// Same add and remove logic as Initialize, but keyed on the helper's Terminate field; both
        /// events share the one list and connection point.
        /// </summary>
        public event _DummyEvents_TerminateEventHandler Terminate
        {
            add
            {
                _DummyEvents_SinkHelper tmpSinkHelper;
                int tmpdwCookie;
                System.Threading.Monitor.Enter(this);
                try
                {
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    tmpSinkHelper = new _DummyEvents_SinkHelper();
                    tmpdwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                    tmpSinkHelper.m_dwCookie = tmpdwCookie;
                    tmpSinkHelper.m_TerminateDelegate = value;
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
                                _DummyEvents_SinkHelper tmpSinkHelper = ((_DummyEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                if (((tmpSinkHelper.m_TerminateDelegate != null) && (tmpSinkHelper.m_TerminateDelegate.Equals(value))))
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
        /// <summary>
        /// The cast throws InvalidCastException for an object that is not a connection-point
        /// container; no connection is made until a handler is added.
        /// </summary>
        public _DummyEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        /// <summary>
        /// Unadvises every remaining helper by its cookie, then releases the connection point and
        /// clears the state. A second call, or one made after all handlers were removed, finds the
        /// connection null and only suppresses finalization.
        /// </summary>
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    // Safe to enumerate because nothing is removed from the list inside this loop,
                    // and the lock keeps add and remove out.
                    foreach (_DummyEvents_SinkHelper helper in this.m_aEventSinkHelpers)
                    {
                        this.m_ConnectionPoint.Unadvise(helper.m_dwCookie);
                    }
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                    this.m_ConnectionPoint = null;
                    this.m_aEventSinkHelpers = null;
                }
            }
            System.GC.SuppressFinalize(this);
        }
    }
}
