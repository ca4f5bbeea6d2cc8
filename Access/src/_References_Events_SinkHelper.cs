/*
 * Receives item-added and item-removed notifications through the _References_Events interface and
 * passes each one, with its Reference argument, to the delegate stored in the matching public
 * field. A notification whose field is null is dropped. The internal constructor starts the sink
 * with no handlers and m_dwCookie at zero.
 */
namespace Access
{
    using System.Runtime.InteropServices;

    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class _References_Events_SinkHelper : _References_Events
    {
        public _References_Events_ItemAddedEventHandler m_ItemAddedDelegate;
        public _References_Events_ItemRemovedEventHandler m_ItemRemovedDelegate;
        public int m_dwCookie;
        public void ItemAdded(Reference argReference)
        {
            if (m_ItemAddedDelegate != null)
            {
                m_ItemAddedDelegate(argReference);
                return;
            }
        }
        public void ItemRemoved(Reference argReference)
        {
            if (m_ItemRemovedDelegate != null)
            {
                m_ItemRemovedDelegate(argReference);
                return;
            }
        }

        internal _References_Events_SinkHelper()
        {
            m_dwCookie = 0;
            m_ItemAddedDelegate = null;
            m_ItemRemovedDelegate = null;
        }
    }
}
