// Stands in for Microsoft Access, the COM server whose forms, report sections and controls are
// event sources: an AccessObject is one such object. It offers the IConnectionPointContainer /
// IConnectionPoint pair through which the Access event providers connect their sinks, and
// Raise plays Access firing an event: it calls the named method on every advised sink and
// hands back the arguments as the sinks left them (ref and out values included).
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

        /// <summary>Fires event <paramref name="name"/> at every sink advised now, in the order of their cookies.</summary>
        public object[] Raise(string name, params object[] args)
        {
            foreach (var sink in points.Values.SelectMany(p => p.Sinks.Values).ToList())
            {
                try { sink.GetType().GetMethod(name).Invoke(sink, args); }
                catch (TargetInvocationException e) { throw e.InnerException; }
            }
            return args;
        }
    }

    internal sealed class ConnectionPoint : IConnectionPoint
    {
        private const int CONNECT_E_NOCONNECTION = unchecked((int)0x80040200);
        private readonly AccessObject container;
        private readonly Guid iid;
        private int lastCookie;
        internal readonly SortedDictionary<int, object> Sinks = new SortedDictionary<int, object>();

        internal ConnectionPoint(AccessObject container, Guid iid) { this.container = container; this.iid = iid; }

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++lastCookie;
            Sinks.Add(pdwCookie, pUnkSink);
        }

        public void Unadvise(int dwCookie)
        {
            if (!Sinks.Remove(dwCookie)) throw new COMException("no such connection", CONNECT_E_NOCONNECTION);
        }

        public void GetConnectionInterface(out Guid pIID) => pIID = iid;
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
