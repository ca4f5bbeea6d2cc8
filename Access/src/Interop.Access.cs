namespace Access
{
    internal sealed partial class _DummyEvents_EventProvider : _DummyEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Looks up the connection point for the event interface with the 16-byte IID below and
        /// starts an empty helper list. It is called only from add accessors, under the lock, when
        /// m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            System.Guid tmpIID = new System.Guid(new byte[] {0,49,191,88,128,181,207,17,137,168,0,160,201,5,65,41});
            // If this call throws, m_ConnectionPoint stays null and no list is created, so the
            // next add runs Init again.
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmpConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// Initialize and Terminate share one connection point and one helper list, and each
        /// subscription is a separate helper in that list.
        /// </summary>
        public event _DummyEvents_InitializeEventHandler Initialize
        {
            add
            {
                _DummyEvents_SinkHelper tmpSinkHelper;
                int tmpdwCookie;
                // Add and remove both lock on this instance, so the helper list, the cookies and
                // the connection point change together.
                System.Threading.Monitor.Enter(this);
                try
                {
                    // A null connection point means nothing is subscribed yet, or the last handler
                    // was removed. Init then finds the connection point and creates a new, empty
                    // helper list.
                    if ((this.m_ConnectionPoint == null))
                    {
                        this.Init();
                    }
                    // Each added handler gets its own sink helper and its own Advise call, so the
                    // source calls every helper for every event. A helper whose delegate for that
                    // event is null ignores the call.
                    tmpSinkHelper = new _DummyEvents_SinkHelper();
                    tmpdwCookie = 0;
                    this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpdwCookie);
                    // The cookie identifies this helper's advise connection; remove passes it to
                    // Unadvise.
                    tmpSinkHelper.m_dwCookie = tmpdwCookie;
                    // The delegate is assigned only after Advise returns. Until then this helper's
                    // delegate is null, so an event raised during Advise does nothing here.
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
                    // The list is null before the first add and after the last handler is removed.
                    // Removing in either state does nothing.
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        // The count is read once. The loop breaks right after the only RemoveAt,
                        // so the captured count never indexes past the shortened list.
                        int tmpEventSinkHelpersCount = this.m_aEventSinkHelpers.Count;
                        int tmpCurrentEventSinkHelper = 0;
                        if ((0 < tmpEventSinkHelpersCount))
                        {
                            do
                            {
                                _DummyEvents_SinkHelper tmpSinkHelper = ((_DummyEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                // Only the first helper whose Initialize delegate equals the value
                                // is removed, and then the loop stops. A handler added twice stays
                                // subscribed until it is removed a second time. Helpers added for
                                // Terminate have a null Initialize delegate and are skipped.
                                if (((tmpSinkHelper.m_InitializeDelegate != null) && (tmpSinkHelper.m_InitializeDelegate.Equals(value) == true)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    // tmpEventSinkHelpersCount holds the count from before
                                    // RemoveAt, so 1 here means the list is now empty. The
                                    // connection point is then released and both fields are set to
                                    // null, and the next add runs Init again to get a fresh
                                    // connection point.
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
        /// Same scheme as Initialize, matching helpers on the Terminate delegate.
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
                                if (((tmpSinkHelper.m_TerminateDelegate != null) && (tmpSinkHelper.m_TerminateDelegate.Equals(value) == true)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    // The count is from before RemoveAt, so 1 means the last
                                    // helper is gone. The connection point is released and Init
                                    // runs again on the next add.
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
        /// The container must implement IConnectionPointContainer, or the cast throws
        /// InvalidCastException. Nothing is connected until the first handler is added.
        /// </summary>
        public _DummyEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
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
    /// <summary>
    /// The helper is hidden from type library browsers. With no class interface, COM reaches it
    /// only through the event interface it implements.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _RectangleEvents_SinkHelper : _RectangleEvents
    {
        public _RectangleEvents_ClickEventHandler m_ClickDelegate;
        public _RectangleEvents_DblClickEventHandler m_DblClickDelegate;
        /// <summary>
        /// The cookie returned by Advise for this helper; Unadvise needs it to disconnect.
        /// </summary>
        public int m_dwCookie;
        public _RectangleEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _RectangleEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _RectangleEvents_MouseUpEventHandler m_MouseUpDelegate;
        public void Click()
        {
            if ((this.m_ClickDelegate != null))
            {
                this.m_ClickDelegate();
            }
        }
        /// <summary>
        /// Cancel is passed on as out, so a handler must assign it and never sees the value the
        /// source passed in. With no handler, Cancel is left as the source passed it.
        /// </summary>
        public void DblClick(ref short Cancel)
        {
            if ((this.m_DblClickDelegate != null))
            {
                this.m_DblClickDelegate(out Cancel);
            }
        }
        /// <summary>
        /// Arguments are passed by ref so that any change the handler makes goes back to the
        /// source.
        /// </summary>
        public void MouseDown(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseDownDelegate != null))
            {
                this.m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void MouseMove(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseMoveDelegate != null))
            {
                this.m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void MouseUp(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseUpDelegate != null))
            {
                this.m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        /// <summary>
        /// Internal, so only this assembly creates helpers, and each one is advised by an event
        /// provider.
        /// </summary>
        internal _RectangleEvents_SinkHelper()
        {
        }
    }
    internal sealed partial class _RectangleEvents_EventProvider : _RectangleEvents_Event, System.IDisposable
    {
        private System.Runtime.InteropServices.ComTypes.IConnectionPointContainer m_ConnectionPointContainer;
        private System.Collections.ArrayList m_aEventSinkHelpers;
        private System.Runtime.InteropServices.ComTypes.IConnectionPoint m_ConnectionPoint;
        /// <summary>
        /// Same lazy setup as the _DummyEvents provider, for the rectangle event interface. It runs
        /// only under the lock, when m_ConnectionPoint is null.
        /// </summary>
        private void Init()
        {
            System.Runtime.InteropServices.ComTypes.IConnectionPoint tmpConnectionPoint = null;
            System.Guid tmpIID = new System.Guid(new byte[] {66,67,158,188,55,240,205,17,135,1,0,170,0,63,15,7});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
            this.m_ConnectionPoint = ((System.Runtime.InteropServices.ComTypes.IConnectionPoint)(tmpConnectionPoint));
            this.m_aEventSinkHelpers = new System.Collections.ArrayList();
        }
        /// <summary>
        /// One helper per added handler, and remove matches on the Click delegate only. The rules
        /// are the same as for Initialize.
        /// </summary>
        public event _RectangleEvents_ClickEventHandler Click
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
                    if ((this.m_aEventSinkHelpers != null))
                    {
                        int tmpEventSinkHelpersCount = this.m_aEventSinkHelpers.Count;
                        int tmpCurrentEventSinkHelper = 0;
                        if ((0 < tmpEventSinkHelpersCount))
                        {
                            do
                            {
                                _RectangleEvents_SinkHelper tmpSinkHelper = ((_RectangleEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpCurrentEventSinkHelper]));
                                // Only the first helper whose Click delegate matches is removed.
                                // Helpers added for other rectangle events have a null Click
                                // delegate and are skipped.
                                if (((tmpSinkHelper.m_ClickDelegate != null) && (tmpSinkHelper.m_ClickDelegate.Equals(value) == true)))
                                {
                                    this.m_aEventSinkHelpers.RemoveAt(tmpCurrentEventSinkHelper);
                                    this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                    // The count is from before RemoveAt, so 1 means the list is
                                    // now empty. The connection point is released and both fields
                                    // are set to null.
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
        /// Same scheme, matching on the DblClick delegate. The handler's out Cancel is what the
        /// source receives.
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
                                if (((tmpSinkHelper.m_DblClickDelegate != null) && (tmpSinkHelper.m_DblClickDelegate.Equals(value) == true)))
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
        /// Same scheme, matching on the MouseDown delegate.
        /// </summary>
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
                                if (((tmpSinkHelper.m_MouseDownDelegate != null) && (tmpSinkHelper.m_MouseDownDelegate.Equals(value) == true)))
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
        /// Same scheme, matching on the MouseMove delegate. Each added handler means one more
        /// helper that the source calls for every rectangle event.
        /// </summary>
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
                                if (((tmpSinkHelper.m_MouseMoveDelegate != null) && (tmpSinkHelper.m_MouseMoveDelegate.Equals(value) == true)))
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
        /// Same scheme, matching on the MouseUp delegate.
        /// </summary>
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
                                if (((tmpSinkHelper.m_MouseUpDelegate != null) && (tmpSinkHelper.m_MouseUpDelegate.Equals(value) == true)))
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
        /// The container must implement IConnectionPointContainer, or the cast throws
        /// InvalidCastException. The connection point is looked up only on the first add.
        /// </summary>
        public _RectangleEvents_EventProvider(object container)
        {
            this.m_ConnectionPointContainer = ((System.Runtime.InteropServices.ComTypes.IConnectionPointContainer)(container));
        }
        public void Dispose()
        {
            lock (this)
            {
                if (this.m_ConnectionPoint != null)
                {
                    foreach (_RectangleEvents_SinkHelper helper in this.m_aEventSinkHelpers)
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
    /// <summary>
    /// The helper is hidden from type library browsers, and COM sees it only through the combo box
    /// event interface.
    /// </summary>
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
    public sealed class _ComboBoxEvents_SinkHelper : _ComboBoxEvents
    {
        public _ComboBoxEvents_AfterUpdateEventHandler m_AfterUpdateDelegate;
        public _ComboBoxEvents_BeforeUpdateEventHandler m_BeforeUpdateDelegate;
        public _ComboBoxEvents_ChangeEventHandler m_ChangeDelegate;
        public _ComboBoxEvents_ClickEventHandler m_ClickDelegate;
        public _ComboBoxEvents_DblClickEventHandler m_DblClickDelegate;
        public _ComboBoxEvents_EnterEventHandler m_EnterDelegate;
        public _ComboBoxEvents_ExitEventHandler m_ExitDelegate;
        public _ComboBoxEvents_GotFocusEventHandler m_GotFocusDelegate;
        public _ComboBoxEvents_KeyDownEventHandler m_KeyDownDelegate;
        public _ComboBoxEvents_KeyPressEventHandler m_KeyPressDelegate;
        public _ComboBoxEvents_KeyUpEventHandler m_KeyUpDelegate;
        public _ComboBoxEvents_LostFocusEventHandler m_LostFocusDelegate;
        public _ComboBoxEvents_MouseDownEventHandler m_MouseDownDelegate;
        public _ComboBoxEvents_MouseMoveEventHandler m_MouseMoveDelegate;
        public _ComboBoxEvents_MouseUpEventHandler m_MouseUpDelegate;
        public _ComboBoxEvents_NotInListEventHandler m_NotInListDelegate;
        /// <summary>
        /// Set from Advise by the event provider and used by Unadvise to disconnect this helper.
        /// </summary>
        public int m_dwCookie;
        /// <summary>
        /// Cancel goes to the handler as out, so the handler must assign it and cannot read the
        /// source's value. With no handler, Cancel is left unchanged.
        /// </summary>
        public void BeforeUpdate(ref short Cancel)
        {
            if ((this.m_BeforeUpdateDelegate != null))
            {
                this.m_BeforeUpdateDelegate(out Cancel);
            }
        }
        public void AfterUpdate()
        {
            if ((this.m_AfterUpdateDelegate != null))
            {
                this.m_AfterUpdateDelegate();
            }
        }
        public void Change()
        {
            if ((this.m_ChangeDelegate != null))
            {
                this.m_ChangeDelegate();
            }
        }
        /// <summary>
        /// NewData is passed by ref, so the handler's edits reach the source. Response is out, so
        /// the handler must assign it. With no handler, both are left as the source passed them.
        /// </summary>
        public void NotInList(ref string NewData, ref short Response)
        {
            if ((this.m_NotInListDelegate != null))
            {
                this.m_NotInListDelegate(ref NewData, out Response);
            }
        }
        public void Enter()
        {
            if ((this.m_EnterDelegate != null))
            {
                this.m_EnterDelegate();
            }
        }
        /// <summary>
        /// Cancel is out for the handler, which must assign it. With no handler, the source's value
        /// is left unchanged.
        /// </summary>
        public void Exit(ref short Cancel)
        {
            if ((this.m_ExitDelegate != null))
            {
                this.m_ExitDelegate(out Cancel);
            }
        }
        public void GotFocus()
        {
            if ((this.m_GotFocusDelegate != null))
            {
                this.m_GotFocusDelegate();
            }
        }
        public void LostFocus()
        {
            if ((this.m_LostFocusDelegate != null))
            {
                this.m_LostFocusDelegate();
            }
        }
        public void Click()
        {
            if ((this.m_ClickDelegate != null))
            {
                this.m_ClickDelegate();
            }
        }
        /// <summary>
        /// Same out rule for Cancel as BeforeUpdate and Exit.
        /// </summary>
        public void DblClick(ref short Cancel)
        {
            if ((this.m_DblClickDelegate != null))
            {
                this.m_DblClickDelegate(out Cancel);
            }
        }
        /// <summary>
        /// Button, Shift and the coordinates are passed by ref, so handler changes go back to the
        /// source.
        /// </summary>
        public void MouseDown(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseDownDelegate != null))
            {
                this.m_MouseDownDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void MouseMove(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseMoveDelegate != null))
            {
                this.m_MouseMoveDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        public void MouseUp(ref short Button, ref short Shift, ref float x, ref float y)
        {
            if ((this.m_MouseUpDelegate != null))
            {
                this.m_MouseUpDelegate(ref Button, ref Shift, ref x, ref y);
            }
        }
        /// <summary>
        /// KeyCode and Shift are passed by ref, so a handler can change the values the source then
        /// uses.
        /// </summary>
        public void KeyDown(ref short KeyCode, ref short Shift)
        {
            if ((this.m_KeyDownDelegate != null))
            {
                this.m_KeyDownDelegate(ref KeyCode, ref Shift);
            }
        }
        /// <summary>
        /// KeyAscii is passed by ref, so a handler can replace the value before it goes back to the
        /// source.
        /// </summary>
        public void KeyPress(ref short KeyAscii)
        {
            if ((this.m_KeyPressDelegate != null))
            {
                this.m_KeyPressDelegate(ref KeyAscii);
            }
        }
        public void KeyUp(ref short KeyCode, ref short Shift)
        {
            if ((this.m_KeyUpDelegate != null))
            {
                this.m_KeyUpDelegate(ref KeyCode, ref Shift);
            }
        }
        /// <summary>
        /// Internal, so helpers are created only inside this assembly, and each one is advised by
        /// an event provider.
        /// </summary>
        internal _ComboBoxEvents_SinkHelper()
        {
        }
    }
}
