// Stand-in of the CAD host program's connection point for IAcadObjectEvents: a native COM object
// built from a vtable of delegates, so that the caller holds it as a real COM object.
namespace StandInHost {
    using Autodesk.AutoCAD.Interop.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    
    public sealed class ConnectionPoint {
        
        private const int E_NOINTERFACE = unchecked((int)(0x80004002));
        
        internal const int CONNECT_E_NOCONNECTION = unchecked((int)(0x80040200));
        
        private delegate int QueryInterfaceMethod(IntPtr pThis, ref Guid riid, out IntPtr ppv);
        
        private delegate int RefCountMethod(IntPtr pThis);
        
        private delegate int AdviseMethod(IntPtr pThis, IntPtr pUnkSink, out int pdwCookie);
        
        private delegate int UnadviseMethod(IntPtr pThis, int dwCookie);
        
        // IUnknown's three slots, then IConnectionPoint's: GetConnectionInterface,
        // GetConnectionPointContainer, Advise, Unadvise, EnumConnections. Uncalled slots stay empty.
        private static readonly Delegate[] Methods = new Delegate[] {
                new QueryInterfaceMethod(QueryInterface),
                new RefCountMethod(AddRef),
                new RefCountMethod(Release),
                null,
                null,
                new AdviseMethod(Advise),
                new UnadviseMethod(Unadvise),
                null};
        
        private static readonly IntPtr VTable = CreateVTable();
        
        /// <summary>
        /// The advised sinks by cookie.
        /// </summary>
        public readonly Dictionary<int, IAcadObjectEvents> Sinks = new Dictionary<int, IAcadObjectEvents>();
        
        /// <summary>
        /// The COM reference count; 0 once the caller has released the object.
        /// </summary>
        public int References;
        
        private int lastCookie;
        
        private readonly IntPtr pointer;
        
        public ConnectionPoint() {
            this.pointer = Marshal.AllocHGlobal((2 * IntPtr.Size));
            Marshal.WriteIntPtr(this.pointer, VTable);
            Marshal.WriteIntPtr(this.pointer, IntPtr.Size, GCHandle.ToIntPtr(GCHandle.Alloc(this)));
        }
        
        /// <summary>
        /// The runtime's wrapper of the native object, as a COM caller receives it.
        /// </summary>
        public object ComObject {
            get {
                return Marshal.GetObjectForIUnknown(this.pointer);
            }
        }
        
        private static IntPtr CreateVTable() {
            IntPtr table = Marshal.AllocHGlobal((Methods.Length * IntPtr.Size));
            for (int i = 0; (i < Methods.Length); i = (i + 1)) {
                Marshal.WriteIntPtr(table, (i * IntPtr.Size), ((Methods[i] == null) ? IntPtr.Zero : Marshal.GetFunctionPointerForDelegate(Methods[i])));
            }
            return table;
        }
        
        private static ConnectionPoint From(IntPtr pThis) {
            return ((ConnectionPoint)(GCHandle.FromIntPtr(Marshal.ReadIntPtr(pThis, IntPtr.Size)).Target));
        }
        
        private static int QueryInterface(IntPtr pThis, ref Guid riid, out IntPtr ppv) {
            ppv = IntPtr.Zero;
            if (((riid != typeof(System.Runtime.InteropServices.ComTypes.IConnectionPoint).GUID) 
                        && (riid != new Guid("00000000-0000-0000-C000-000000000046")))) {
                return E_NOINTERFACE;
            }
            ppv = pThis;
            AddRef(pThis);
            return 0;
        }
        
        private static int AddRef(IntPtr pThis) {
            ConnectionPoint connectionPoint = From(pThis);
            connectionPoint.References = (connectionPoint.References + 1);
            return connectionPoint.References;
        }
        
        /// <summary>
        /// A COM object frees itself once its reference count reaches zero, but this stub only
        /// lowers References and keeps its native block and handle allocated.
        /// </summary>
        private static int Release(IntPtr pThis) {
            ConnectionPoint connectionPoint = From(pThis);
            connectionPoint.References = (connectionPoint.References - 1);
            return connectionPoint.References;
        }
        
        /// <summary>
        /// A COM connection point first checks that the sink supports the outgoing interface and
        /// answers CONNECT_E_CANNOTCONNECT if it does not. This stub casts the sink without that
        /// check.
        /// </summary>
        private static int Advise(IntPtr pThis, IntPtr pUnkSink, out int pdwCookie) {
            ConnectionPoint connectionPoint = From(pThis);
            connectionPoint.lastCookie = (connectionPoint.lastCookie + 1);
            pdwCookie = connectionPoint.lastCookie;
            connectionPoint.Sinks.Add(pdwCookie, ((IAcadObjectEvents)(Marshal.GetObjectForIUnknown(pUnkSink))));
            return 0;
        }
        
        private static int Unadvise(IntPtr pThis, int dwCookie) {
            return (From(pThis).Sinks.Remove(dwCookie) ? 0 : CONNECT_E_NOCONNECTION);
        }
    }
}
