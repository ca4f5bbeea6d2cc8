namespace Access
{
    using System;
    using System.Collections;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;

    internal sealed partial class _ImageEvents_EventProvider : _ImageEvents_Event, IDisposable
    {
        /// <summary>
        /// Cast from the object passed to the constructor. Init asks it for the event source
        /// connection point, so it must be set before any add_ call.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        /// <summary>
        /// Holds one sink helper per added handler, each with its own Advise cookie. It is null
        /// before the first add and again after the last remove, which is how remove_ calls know
        /// that nothing is attached.
        /// </summary>
        private ArrayList m_aEventSinkHelpers;
        /// <summary>
        /// Shared by every event kind on this provider. Null means not yet connected or fully
        /// disconnected, and the next add_ reconnects through Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        /// <summary>
        /// Called under the lock by the first add_ and again after a full disconnect. It creates a
        /// fresh, empty helper list, so any earlier list must already have been dropped.
        /// </summary>
        private void Init()
        {
            IConnectionPoint tmp;
            // Get IConnectionPoint that point->source interface.
            Guid guid = new Guid(new byte[] {
                             0x44,0x43,0x9e,0xbc,0x37,0xf0,0xcd,0x11,0x87,
                             0x01,0x00,0xaa,0x00,0x3f,0x0f,0x07});
            // The GUID names the source interface whose events reach the sink helpers.
            // FindConnectionPoint fails if the container does not expose it.
            m_ConnectionPointContainer.FindConnectionPoint(ref guid, out tmp);
            m_ConnectionPoint = tmp;

            // Create the ArrayList for the m_aEventSinkHelpers
            m_aEventSinkHelpers = new ArrayList();
        }//Init()


        /// <summary>
        /// Each call makes a separate COM subscription, so adding the same handler twice delivers
        /// each click twice until it is removed twice.
        /// </summary>
        public void add_Click(_ImageEvents_ClickEventHandler handler)
        {
            // The lock covers the lazy Init and every change to the helper list, so concurrent
            // add_ and remove_ calls cannot both connect or both change the list.
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }//if (m_ConnectionPoint == null)
                // Create a new SinkHelper.
                _ImageEvents_SinkHelper sinkHelper = new _ImageEvents_SinkHelper();
                int cookie;
                // Advise must succeed before the helper is listed. If it throws, nothing is added
                // and the list stays as it was.
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                // Keep the cookie, because Unadvise needs this exact value to end this
                // subscription.
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_ClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }//add_Click()

       
        /// <summary>
        /// Removes only the first helper whose click delegate equals handler. A handler that was
        /// never added, or a call made before any add, does nothing.
        /// </summary>
        public void remove_Click(_ImageEvents_ClickEventHandler handler)
        {
            lock (this)
            {
                // If we have a event sink for this event.
                if (m_aEventSinkHelpers != null)
                {
                    // Read before RemoveAt, so a value of 1 means this removal empties the list.
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; helperCount != 0 &&
                                                i < helperCount; i++)
                    {
                        _ImageEvents_SinkHelper sinkHelper = (_ImageEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Check to see if the delegate matches.
                        if (sinkHelper.m_ClickDelegate != null && sinkHelper.m_ClickDelegate.Equals(handler))
                        {
                            // Un-advise the event.
                            m_aEventSinkHelpers.RemoveAt(i);
                            // Unadvise with the stored cookie stops the source from calling this
                            // helper.
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // If we just removed the last one, clean up.
                            if (helperCount == 1)
                            {
                                // The last subscription is gone, so release the connection point
                                // and drop both fields; the next add_ then starts again from Init.
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            // Stop after one match. RemoveAt has shifted the later entries, so
                            // continuing would skip one.
                            break;
                        }//if (sinkHelper.m_ClickDelegate != null && 
                    }//for (int i = 0; i < helperCount; i++)
                }//if (m_aEventSinkHelpers != null)
            }//lock (this)
        }//remove_Click()

        /// <summary>
        /// Follows the same steps as add_Click, but stores the handler in the double-click
        /// delegate.
        /// </summary>
        public void add_DblClick(_ImageEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }//if (m_ConnectionPoint == null)
                // Create a new SinkHelper.
                _ImageEvents_SinkHelper sinkHelper = new _ImageEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_DblClickDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }//add_DblClick()

       
        /// <summary>
        /// Follows the same rules as remove_Click, but matches against the double-click delegate.
        /// </summary>
        public void remove_DblClick(_ImageEvents_DblClickEventHandler handler)
        {
            lock (this)
            {
                // If we have a event sink for this event.
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; helperCount != 0 &&
                                                i < helperCount; i++)
                    {
                        _ImageEvents_SinkHelper sinkHelper = (_ImageEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Check to see if the delegate matches.
                        if (sinkHelper.m_DblClickDelegate != null && sinkHelper.m_DblClickDelegate.Equals(handler))
                        {
                            // Un-advise the event.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // If we just removed the last one, clean up.
                            if (helperCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }//if (sinkHelper.m_DblClickDelegate != null && 
                    }//for (int i = 0; i < helperCount; i++)
                }//if (m_aEventSinkHelpers != null)
            }//lock (this)
        }//remove_DblClick()

        /// <summary>
        /// Follows the same steps as add_Click for mouse-down.
        /// </summary>
        public void add_MouseDown(_ImageEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }//if (m_ConnectionPoint == null)
                // Create a new SinkHelper.
                _ImageEvents_SinkHelper sinkHelper = new _ImageEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseDownDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }//add_MouseDown()

       
        /// <summary>
        /// Follows the same rules as remove_Click, but matches against the mouse-down delegate.
        /// </summary>
        public void remove_MouseDown(_ImageEvents_MouseDownEventHandler handler)
        {
            lock (this)
            {
                // If we have a event sink for this event.
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; helperCount != 0 &&
                                                i < helperCount; i++)
                    {
                        _ImageEvents_SinkHelper sinkHelper = (_ImageEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Check to see if the delegate matches.
                        if (sinkHelper.m_MouseDownDelegate != null && sinkHelper.m_MouseDownDelegate.Equals(handler))
                        {
                            // Un-advise the event.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // If we just removed the last one, clean up.
                            if (helperCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }//if (sinkHelper.m_MouseDownDelegate != null && 
                    }//for (int i = 0; i < helperCount; i++)
                }//if (m_aEventSinkHelpers != null)
            }//lock (this)
        }//remove_MouseDown()

        /// <summary>
        /// Follows the same steps as add_Click for mouse-move.
        /// </summary>
        public void add_MouseMove(_ImageEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }//if (m_ConnectionPoint == null)
                // Create a new SinkHelper.
                _ImageEvents_SinkHelper sinkHelper = new _ImageEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseMoveDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }//add_MouseMove()

       
        /// <summary>
        /// Follows the same rules as remove_Click, but matches against the mouse-move delegate.
        /// </summary>
        public void remove_MouseMove(_ImageEvents_MouseMoveEventHandler handler)
        {
            lock (this)
            {
                // If we have a event sink for this event.
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; helperCount != 0 &&
                                                i < helperCount; i++)
                    {
                        _ImageEvents_SinkHelper sinkHelper = (_ImageEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Check to see if the delegate matches.
                        if (sinkHelper.m_MouseMoveDelegate != null && sinkHelper.m_MouseMoveDelegate.Equals(handler))
                        {
                            // Un-advise the event.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // If we just removed the last one, clean up.
                            if (helperCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }//if (sinkHelper.m_MouseMoveDelegate != null && 
                    }//for (int i = 0; i < helperCount; i++)
                }//if (m_aEventSinkHelpers != null)
            }//lock (this)
        }//remove_MouseMove()

        /// <summary>
        /// Follows the same steps as add_Click for mouse-up.
        /// </summary>
        public void add_MouseUp(_ImageEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                if (m_ConnectionPoint == null)
                {
                    Init();
                }//if (m_ConnectionPoint == null)
                // Create a new SinkHelper.
                _ImageEvents_SinkHelper sinkHelper = new _ImageEvents_SinkHelper();
                int cookie;
                m_ConnectionPoint.Advise(sinkHelper, out cookie);
                sinkHelper.m_dwCookie = cookie;
                sinkHelper.m_MouseUpDelegate = handler;
                m_aEventSinkHelpers.Add(sinkHelper);
            }
        }//add_MouseUp()

       
        /// <summary>
        /// Follows the same rules as remove_Click, but matches against the mouse-up delegate.
        /// </summary>
        public void remove_MouseUp(_ImageEvents_MouseUpEventHandler handler)
        {
            lock (this)
            {
                // If we have a event sink for this event.
                if (m_aEventSinkHelpers != null)
                {
                    int helperCount = m_aEventSinkHelpers.Count;
                    for (int i = 0; helperCount != 0 &&
                                                i < helperCount; i++)
                    {
                        _ImageEvents_SinkHelper sinkHelper = (_ImageEvents_SinkHelper)m_aEventSinkHelpers[i];
                        // Check to see if the delegate matches.
                        if (sinkHelper.m_MouseUpDelegate != null && sinkHelper.m_MouseUpDelegate.Equals(handler))
                        {
                            // Un-advise the event.
                            m_aEventSinkHelpers.RemoveAt(i);
                            m_ConnectionPoint.Unadvise(sinkHelper.m_dwCookie);
                            // If we just removed the last one, clean up.
                            if (helperCount == 1)
                            {
                                Marshal.ReleaseComObject(m_ConnectionPoint);
                                m_ConnectionPoint = null;
                                m_aEventSinkHelpers = null;
                            }
                            break;
                        }//if (sinkHelper.m_MouseUpDelegate != null && 
                    }//for (int i = 0; i < helperCount; i++)
                }//if (m_aEventSinkHelpers != null)
            }//lock (this)
        }//remove_MouseUp()


        /// <summary>
        /// The argument must implement IConnectionPointContainer or the cast throws
        /// InvalidCastException. No connection is made until the first add_.
        /// </summary>
        public _ImageEvents_EventProvider(Object connectionPoint)
        {
            m_ConnectionPointContainer = 
                (IConnectionPointContainer)connectionPoint;
        }//_ImageEvents_EventProvider()

        public void Dispose()
        {
            lock (this)
            {
                if (m_ConnectionPoint != null)
                {
                    foreach (_ImageEvents_SinkHelper helper in m_aEventSinkHelpers)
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
    }//_ImageEvents_EventProvider
}
