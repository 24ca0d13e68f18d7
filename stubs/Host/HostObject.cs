// Stand-in of an object of the CAD host program, which is not rebuilt here: it serves the
// connection point for IAcadObjectEvents and raises Modified to its sinks when it changes.
namespace StandInHost {
    using Autodesk.AEC.Interop.Structural;
    using Autodesk.AutoCAD.Interop.Common;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.ComTypes;
    
    public class HostObject : AcadObject, IConnectionPointContainer, IAcadObjectEvents_Event {
        
        public readonly ConnectionPoint ConnectionPoint = new ConnectionPoint();
        
        private IAcadObjectEvents_Event provider;
        
        /// <summary>
        /// Does the runtime's part for a COM object: the provider that the interface names is
        /// created once, over this object, and takes every add and remove.
        /// </summary>
        public event IAcadObjectEvents_ModifiedEventHandler Modified {
            add {
                this.Provider.Modified += value;
            }
            remove {
                this.Provider.Modified -= value;
            }
        }
        
        private IAcadObjectEvents_Event Provider {
            get {
                if ((this.provider == null)) {
                    ComEventInterfaceAttribute attribute = ((ComEventInterfaceAttribute)(Attribute.GetCustomAttribute(typeof(IAcadObjectEvents_Event), typeof(ComEventInterfaceAttribute))));
                    this.provider = ((IAcadObjectEvents_Event)(Activator.CreateInstance(attribute.EventProvider, this)));
                }
                return this.provider;
            }
        }
        
        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP) {
            if ((riid != typeof(IAcadObjectEvents).GUID)) {
                throw new COMException("No connection point for this interface.", ConnectionPoint.CONNECT_E_NOCONNECTION);
            }
            ppCP = ((IConnectionPoint)(this.ConnectionPoint.ComObject));
        }
        
        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum) {
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// Tells every advised sink that this object has changed.
        /// </summary>
        protected void OnModified() {
            foreach (IAcadObjectEvents sink in new List<IAcadObjectEvents>(this.ConnectionPoint.Sinks.Values)) {
                sink.Modified(this);
            }
        }
    }
}
