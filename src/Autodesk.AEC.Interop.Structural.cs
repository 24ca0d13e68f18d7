/*
 * Exposes a structural object model's COM events, option enums and collections to .NET. Adding a
 * handler to Modified on IAcadObjectEvents_Event goes to IAcadObjectEvents_EventProvider. On first
 * use the provider finds a connection point on the source object, then registers one sink helper
 * per handler through Advise. The COM source calls the sink's Modified, which forwards to that
 * handler. Removing a handler unadvises its sink, and removing the last one releases the
 * connection point so that the next add starts again with a fresh lookup.
 */
namespace Autodesk.AEC.Interop.Structural {
    using Autodesk.AutoCAD.Interop.Common;
    using System;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    using System.Collections;
    using _Collections = System.Collections;
    using EnumeratorToEnumVariantMarshaler = System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler;
    
    
    /// <summary>
    /// With no class interface, COM sees this sink only through IAcadObjectEvents, the interface
    /// handed to Advise.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public sealed class IAcadObjectEvents_SinkHelper : IAcadObjectEvents {
        
        /// <summary>
        /// Set by add_Modified just after Advise returns; remove_Modified matches handlers against
        /// it with Equals.
        /// </summary>
        public IAcadObjectEvents_ModifiedEventHandler m_ModifiedDelegate;
        
        /// <summary>
        /// Holds the cookie Advise returned, which remove_Modified passes to Unadvise; it stays 0
        /// until the sink is advised.
        /// </summary>
        public int m_dwCookie;
        
        /// <summary>
        /// The null check matters because add_Modified advises the sink before assigning the
        /// delegate, so an event arriving in that gap is dropped instead of throwing.
        /// </summary>
        public void Modified(AcadObject pObject) {
            if ((this.m_ModifiedDelegate != null)) {
                this.m_ModifiedDelegate(pObject);
            }
        }
        
        internal IAcadObjectEvents_SinkHelper() {
            this.m_dwCookie = 0;
            this.m_ModifiedDelegate = null;
        }
    }
    
    /// <summary>
    /// The raising object reaches the handler as a COM interface pointer wrapped as AcadObject.
    /// </summary>
    [ComVisible(false)]
    public delegate void IAcadObjectEvents_ModifiedEventHandler([In()] [MarshalAs(UnmanagedType.Interface)] AcadObject pObject);
    
    /// <summary>
    /// The runtime creates the provider named here over a COM object when a handler is added.
    /// </summary>
    [ComEventInterface(typeof(IAcadObjectEvents), typeof(IAcadObjectEvents_EventProvider))]
    [ComVisible(false)]
    [TypeLibType(TypeLibTypeFlags.FHidden)]
    public interface IAcadObjectEvents_Event {
        
        event IAcadObjectEvents_ModifiedEventHandler Modified;
    }
    
    internal sealed partial class IAcadObjectEvents_EventProvider : IAcadObjectEvents_Event, IDisposable {
        
        /// <summary>
        /// Taken from the constructor argument and queried again each time Init runs.
        /// </summary>
        private IConnectionPointContainer m_ConnectionPointContainer;
        
        /// <summary>
        /// Holds one sink per added handler, in add order. It is null before the first add and
        /// again after the last removal.
        /// </summary>
        private _Collections.ArrayList m_aEventSinkHelpers;
        
        /// <summary>
        /// Null before the first add and after the last removal; add_Modified treats null as the
        /// signal to run Init.
        /// </summary>
        private IConnectionPoint m_ConnectionPoint;
        
        private void Init() {
            // These bytes form the interface ID passed to FindConnectionPoint, so they must match
            // the sink's event interface exactly.
            Guid tmpIid = new Guid(new byte[] {
                        180,
                        247,
                        123,
                        31,
                        200,
                        188,
                        112,
                        70,
                        132,
                        14,
                        96,
                        63,
                        88,
                        82,
                        87,
                        233});
            this.m_ConnectionPointContainer.FindConnectionPoint(ref tmpIid, out this.m_ConnectionPoint);
            // Init runs only while m_ConnectionPoint is null, so replacing the list here never
            // drops live sinks.
            this.m_aEventSinkHelpers = new _Collections.ArrayList();
        }
        
        public void add_Modified(IAcadObjectEvents_ModifiedEventHandler handler) {
            // Locking on the provider instance serializes add and remove, so the list, the
            // connection point and the last-sink release stay consistent.
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_ConnectionPoint == null)) {
                    this.Init();
                }
                IAcadObjectEvents_SinkHelper tmpSinkHelper = new IAcadObjectEvents_SinkHelper();
                int tmpCookie = 0;
                // The cookie comes back through a local variable and is stored on the sink so
                // remove_Modified can later unadvise exactly this sink.
                this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
                tmpSinkHelper.m_dwCookie = tmpCookie;
                tmpSinkHelper.m_ModifiedDelegate = handler;
                // Adding the same handler twice creates two sinks, so it is called twice per event
                // and needs two removes.
                this.m_aEventSinkHelpers.Add(tmpSinkHelper);
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// Searches linearly for the first sink whose delegate equals the handler. A handler that
        /// was never added, or a call before any add, changes nothing.
        /// </summary>
        public void remove_Modified(IAcadObjectEvents_ModifiedEventHandler handler) {
            System.Threading.Monitor.Enter(this);
            try {
                if ((this.m_aEventSinkHelpers != null)) {
                    int tmpCount = this.m_aEventSinkHelpers.Count;
                    int tmpIndex = 0;
                    if ((0 < tmpCount)) {
                        do  {
                            IAcadObjectEvents_SinkHelper tmpSinkHelper = ((IAcadObjectEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                            if (((tmpSinkHelper.m_ModifiedDelegate != null) 
                                        && tmpSinkHelper.m_ModifiedDelegate.Equals(handler))) {
                                // The sink leaves the list before Unadvise, so if Unadvise throws,
                                // the list no longer holds it.
                                this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                                this.m_ConnectionPoint.Unadvise(tmpSinkHelper.m_dwCookie);
                                // tmpCount was read before RemoveAt, so 1 means the list is now
                                // empty. With two sinks, the first removal sees 2 and keeps the
                                // connection point; the second sees 1 and releases it.
                                if ((tmpCount == 1)) {
                                    System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                                    this.m_ConnectionPoint = null;
                                    this.m_aEventSinkHelpers = null;
                                }
                                // Only the first match is removed per call.
                                break;
                            }
                            tmpIndex = (tmpIndex + 1);
                        }
                        while ((tmpIndex < tmpCount));
                    }
                }
            }
            finally {
                System.Threading.Monitor.Exit(this);
            }
        }
        
        /// <summary>
        /// The cast throws if eventSource is not a connection point container. No COM connection is made
        /// until the first handler is added.
        /// </summary>
        public IAcadObjectEvents_EventProvider(object eventSource) {
            this.m_ConnectionPointContainer = ((IConnectionPointContainer)(eventSource));
        }
        
        /// <summary>
        /// Invokes Object's Finalize through reflection, then suppresses finalization. The sink
        /// list and connection point are left as they are; they are released only through
        /// remove_Modified.
        /// </summary>
        public void Dispose() {
            typeof(object).GetMethod("Finalize", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(this, null);
            System.GC.SuppressFinalize(this);
        }
    }
    
    internal sealed partial class IAcadObjectEvents_EventProvider {
        
        /// <summary>
        /// The explicit implementation routes the interface event to add_Modified and
        /// remove_Modified, so subscriptions made through IAcadObjectEvents_Event take the same
        /// lock.
        /// </summary>
        event IAcadObjectEvents_ModifiedEventHandler IAcadObjectEvents_Event.Modified {
            add {
                this.add_Modified(value);
            }
            remove {
                this.remove_Modified(value);
            }
        }
    }
    
    [Guid("E8BCD506-BF69-431B-9153-1FF0DEF8F613")]
    public enum AecsComponentsJustify {
        
        /// <summary>
        /// aecsJustifyHighestPriority is 0, so it is the value of default(AecsComponentsJustify).
        /// </summary>
        aecsJustifyHighestPriority = 0,
        
        aecsAll = 1,
    }
    
    /// <summary>
    /// Values run from 1 to 5 with no zero member, so default(AecsConnectionType) is not a named
    /// value.
    /// </summary>
    [Guid("E8BCD510-BF69-431B-9153-1FF0DEF8F613")]
    public enum AecsConnectionType {
        
        aecsConnectionTypeStart = 1,
        
        aecsConnectionTypeEnd = 2,
        
        aecsConnectionTypeBoth = 3,
        
        aecsConnectionTypeMiddle = 4,
        
        aecsConnectionTypeNone = 5,
    }
    
    [Guid("E8BCD502-BF69-431B-9153-1FF0DEF8F613")]
    public enum AecsJustification {
        
        aecsJustificationBaseline = 0,
        
        aecsJustificationTopLeft = 1,
        
        aecsJustificationTopCenter = 2,
        
        aecsJustificationTopRight = 3,
        
        aecsJustificationCenterLeft = 4,
        
        aecsJustificationCenterCenter = 5,
        
        aecsJustificationCenterRight = 6,
        
        aecsJustificationBottomLeft = 7,
        
        aecsJustificationBottomCenter = 8,
        
        aecsJustificationBottomRight = 9,
    }
    
    [Guid("E8BCD508-BF69-431B-9153-1FF0DEF8F613")]
    public enum AecsMemberType {
        
        aecsMemberTypeBeam = 0,
        
        aecsMemberTypeColumn = 1,
        
        aecsMemberTypeBrace = 2,
    }
    
    /// <summary>
    /// Start and End are negative, so they never equal any value from 0 up to aecsMemberVertexMax.
    /// </summary>
    [Guid("E8BCD50A-BF69-431B-9153-1FF0DEF8F613")]
    public enum AecsMemberVertex {
        
        aecsMemberVertexStart = -1,
        
        aecsMemberVertexEnd = -2,
        
        aecsMemberVertexMax = 32767,
    }
    
    [Guid("E8BCD504-BF69-431B-9153-1FF0DEF8F613")]
    public enum AecsOverallJustify {
        
        aecsJustifyMaximum = 0,
        
        aecsJustifyEachNode = 1,
    }
    
    [Guid("E8BCD50E-BF69-431B-9153-1FF0DEF8F613")]
    public enum AecsShapeDetailLevel {
        
        aecsDetailLevelSketch = 0,
        
        aecsDetailLevelDesign = 1,
        
        aecsDetailLevelDetail = 2,
    }
    
    /// <summary>
    /// The interface is dual, so it is callable through its vtable or IDispatch. Item has DispId 0
    /// and is the default member, which lets COM clients index the collection directly.
    /// </summary>
    [ComImport()]
    [DefaultMember("Item")]
    [Guid("E8BCE50B-BF69-431B-9153-1FF0DEF8F613")]
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface IAecsMemberComponents : _Collections.IEnumerable {
        
        /// <summary>
        /// Style is read and written as a COM interface pointer typed as AecsMemberStyle.
        /// </summary>
        [DispId(328704)]
        AecsMemberStyle Style {
            [DispId(328704)]
            [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(328704)]
            [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(328705)]
        int Count {
            [DispId(328705)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Index is marshaled as a VARIANT, so any boxed value is passed through; which kinds the
        /// collection accepts is decided on the COM side.
        /// </summary>
        [DispId(0)]
        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AecsMemberComponent Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator ID. The custom marshaler wraps the returned COM
        /// enumerator as an IEnumerator, and new hides IEnumerable's method so foreach uses this
        /// one.
        /// </summary>
        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new _Collections.IEnumerator GetEnumerator();
        
        /// <summary>
        /// The new component comes back as an interface pointer typed as AecsMemberComponent.
        /// </summary>
        [DispId(328706)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AecsMemberComponent Add();
        
        /// <summary>
        /// Index is passed as a VARIANT, in the same way as Item.
        /// </summary>
        [DispId(328707)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        void Remove([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
    }
    
    [ComImport()]
    [DefaultMember("Item")]
    [Guid("E8BCE50F-BF69-431B-9153-1FF0DEF8F613")]
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface IAecsMemberComponentShapes : _Collections.IEnumerable {
        
        /// <summary>
        /// Component is read and written as an interface pointer, typed as AecsMemberComponent.
        /// </summary>
        [DispId(329472)]
        AecsMemberComponent Component {
            [DispId(329472)]
            [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
            [return: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(329472)]
            [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.Interface)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(329473)]
        int Count {
            [DispId(329473)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Works like Item on IAecsMemberComponents, but returns a shape typed as
        /// AecsMemberComponentShape.
        /// </summary>
        [DispId(0)]
        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AecsMemberComponentShape Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new _Collections.IEnumerator GetEnumerator();
    }
    
    [ComImport()]
    [DefaultMember("Item")]
    [Guid("E8BCE519-BF69-431B-9153-1FF0DEF8F613")]
    [TypeLibType((TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable))]
    public interface IAecsConnectionNodes : _Collections.IEnumerable {
        
        /// <summary>
        /// Member is marshaled as a bare IUnknown and typed as object, so callers must cast it to
        /// whatever interface they need.
        /// </summary>
        [DispId(330497)]
        object Member {
            [DispId(330497)]
            [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
            [return: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
            [DispId(330497)]
            [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
            [param: In()]
            [param: MarshalAs(UnmanagedType.IUnknown)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            set;
        }
        
        [DispId(330496)]
        int Count {
            [DispId(330496)]
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }
        
        /// <summary>
        /// Index is passed as a VARIANT; the node comes back typed as AecsConnectionNode.
        /// </summary>
        [DispId(0)]
        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        AecsConnectionNode Item([In()] [MarshalAs(UnmanagedType.Struct)] object Index);
        
        [TypeLibFunc(TypeLibFuncFlags.FNonBrowsable)]
        [DispId(-4)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, Cust" +
            "omMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        new _Collections.IEnumerator GetEnumerator();
    }
    
    /// <summary>
    /// These four interfaces declare no members. In this code they serve only as the types of the
    /// collection items and properties above.
    /// </summary>
    public interface AecsMemberStyle {
    }
    
    public interface AecsMemberComponent {
    }
    
    public interface AecsMemberComponentShape {
    }
    
    public interface AecsConnectionNode {
    }
}
