// Stands in for Microsoft Access, the COM server whose forms, report sections and controls are
// event sources: an AccessObject is one such object. It offers the IConnectionPointContainer /
// IConnectionPoint pair through which the Access event providers connect their sinks (a sink
// that does not answer the connection point's IID is refused), and Raise plays Access firing an
// event by its DISPID: Mono's COM-callable wrappers do not implement IDispatch::Invoke, so it
// calls the member that carries that DispId on the sink's interface of that IID, and hands back
// the arguments as the sinks left them (ref and out values included). Events plays the runtime,
// which creates an event interface's provider over a COM object (Mono's COM objects do not).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;

namespace AccessHost
{
    public sealed class AccessObject : IConnectionPointContainer
    {
        private readonly Dictionary<Guid, ConnectionPoint> points = new Dictionary<Guid, ConnectionPoint>();

        /// <summary>How often a connection point was asked for, and how many of those handed out were released.</summary>
        public int Lookups, Releases;

        /// <summary>The sinks advised now, over all event interfaces.</summary>
        public int SinkCount => points.Values.Sum(p => p.Sinks.Count);

        /// <summary>
        /// Every event interface is served. The connection point goes out as a real COM object
        /// (System.__ComObject), as it would from Access, so that Marshal.ReleaseComObject accepts it.
        /// </summary>
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            if (!points.TryGetValue(riid, out var point))
                points[riid] = point = new ConnectionPoint(this, riid);
            Lookups++;
            ppCP = (IConnectionPoint)NativeUnknown.Wrap(point, () => Releases++);
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) => throw new NotImplementedException();

        /// <summary>
        /// A provider of the type that the event interface's ComEventInterface attribute names,
        /// created over this object, as the runtime does for a COM object. It is not kept here:
        /// kept, it would hold this object alive through its connection point to the end of the
        /// process, where Mono's finalizer crashes on that connection point.
        /// </summary>
        public T Events<T>()
        {
            var source = (ComEventInterfaceAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(ComEventInterfaceAttribute));
            return (T)Activator.CreateInstance(source.EventProvider, this);
        }

        /// <summary>
        /// Fires event <paramref name="dispId"/> at every sink advised now, in the order of their
        /// cookies; a sink whose interface has no such member is skipped (DISP_E_MEMBERNOTFOUND).
        /// </summary>
        public object[] Raise(int dispId, params object[] args)
        {
            foreach (var point in points.Values)
            {
                foreach (var sink in point.Sinks.Values.ToList())
                {
                    var member = sink.GetType().GetInterfaces().Where(i => i.GUID == point.Iid).SelectMany(i => i.GetMethods())
                        .FirstOrDefault(m => m.GetCustomAttribute<DispIdAttribute>()?.Value == dispId);
                    try { member?.Invoke(sink, args); }
                    catch (TargetInvocationException e) { throw e.InnerException; }
                }
            }
            return args;
        }
    }

    internal sealed class ConnectionPoint : IConnectionPoint
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200), CONNECT_E_CANNOTCONNECT = unchecked((int)0x80040202);
        private readonly AccessObject container;
        internal readonly Guid Iid;
        private int lastCookie;
        internal readonly SortedDictionary<int, object> Sinks = new SortedDictionary<int, object>();

        internal ConnectionPoint(AccessObject container, Guid iid) { this.container = container; Iid = iid; }

        /// <summary>Asks the sink (its IUnknown) for this point's IID; a sink that does not answer is refused.</summary>
        public void Advise(object pUnkSink, out int pdwCookie)
        {
            IntPtr unknown = Marshal.GetIUnknownForObject(pUnkSink), events;
            Guid iid = Iid;
            int hr = Marshal.QueryInterface(unknown, ref iid, out events);
            Marshal.Release(unknown);
            if (hr != 0) throw new COMException("the sink does not implement the connection point's interface", CONNECT_E_CANNOTCONNECT);
            Marshal.Release(events);
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!Sinks.Remove(dwCookie)) throw new COMException("no such connection", CONNECT_E_NOCONNECTION);
        }

        public void GetConnectionInterface(out Guid pIID) => pIID = Iid;
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => ppCPC = container;
        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotImplementedException();
    }

    /// <summary>
    /// A minimal native COM object (a vtable of QueryInterface, AddRef, Release in unmanaged
    /// memory) that answers every interface but IUnknown with the COM interface Mono gives for a
    /// managed object. Marshal.GetObjectForIUnknown wraps it as a System.__ComObject; calls through
    /// it reach the managed object with managed arguments unchanged.
    /// </summary>
    internal static class NativeUnknown
    {
        private delegate int QueryInterfaceFn(IntPtr self, ref Guid iid, out IntPtr ppv);
        private delegate int AddRefFn(IntPtr self);
        private static readonly QueryInterfaceFn queryInterface = QueryInterface;
        private static readonly AddRefFn addRef = AddRef, release = Release;
        private static readonly IntPtr vtable = MakeVtable();
        private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        private static readonly Dictionary<IntPtr, Action> onLastRelease = new Dictionary<IntPtr, Action>();

        private static IntPtr MakeVtable()
        {
            IntPtr v = Marshal.AllocHGlobal(3 * IntPtr.Size);
            Marshal.WriteIntPtr(v, 0, Marshal.GetFunctionPointerForDelegate(queryInterface));
            Marshal.WriteIntPtr(v, IntPtr.Size, Marshal.GetFunctionPointerForDelegate(addRef));
            Marshal.WriteIntPtr(v, 2 * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(release));
            return v;
        }

        /// <summary>Layout of one object: vtable pointer, inner IUnknown, reference count.
        /// <paramref name="released"/> runs when the last reference goes.</summary>
        internal static object Wrap(object inner, Action released)
        {
            IntPtr self = Marshal.AllocHGlobal(3 * IntPtr.Size);
            Marshal.WriteIntPtr(self, 0, vtable);
            Marshal.WriteIntPtr(self, IntPtr.Size, Marshal.GetIUnknownForObject(inner));
            Marshal.WriteIntPtr(self, 2 * IntPtr.Size, (IntPtr)1);
            lock (onLastRelease) onLastRelease[self] = released;
            object wrapper = Marshal.GetObjectForIUnknown(self);
            Release(self);
            return wrapper;
        }

        private static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr ppv)
        {
            if (iid != IID_IUnknown)
                return Marshal.QueryInterface(Marshal.ReadIntPtr(self, IntPtr.Size), ref iid, out ppv);
            AddRef(self);
            ppv = self;
            return 0;
        }

        private static int AddRef(IntPtr self)
        {
            int n = (int)Marshal.ReadIntPtr(self, 2 * IntPtr.Size) + 1;
            Marshal.WriteIntPtr(self, 2 * IntPtr.Size, (IntPtr)n);
            return n;
        }

        private static int Release(IntPtr self)
        {
            int n = (int)Marshal.ReadIntPtr(self, 2 * IntPtr.Size) - 1;
            Marshal.WriteIntPtr(self, 2 * IntPtr.Size, (IntPtr)n);
            if (n > 0) return n;
            Action released;
            lock (onLastRelease) { released = onLastRelease[self]; onLastRelease.Remove(self); }
            Marshal.Release(Marshal.ReadIntPtr(self, IntPtr.Size));
            Marshal.FreeHGlobal(self);
            released();
            return 0;
        }
    }
}
