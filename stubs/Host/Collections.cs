// Stand-in of the CAD host program's structural collections, which the host serves over COM:
// each is a host object, and an edit raises Modified to its watchers.
namespace StandInHost {
    using Autodesk.AEC.Interop.Structural;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    
    public abstract class HostCollection<T> : HostObject {
        
        protected readonly List<T> Items;
        
        protected HostCollection(T[] items) {
            this.Items = new List<T>(items);
        }
        
        public int Count {
            get {
                return this.Items.Count;
            }
        }
        
        public T Item(object Index) {
            return this.Items[this.IndexOf(Index)];
        }
        
        public IEnumerator GetEnumerator() {
            return this.Items.GetEnumerator();
        }
        
        protected int IndexOf(object Index) {
            int index = ((int)(Index));
            if (((index < 0) 
                        || (index >= this.Items.Count))) {
                throw new ArgumentException(("Index " + index + " is out of range."));
            }
            return index;
        }
    }
    
    public sealed class MemberComponents : HostCollection<AecsMemberComponent>, IAecsMemberComponents {
        
        private AecsMemberStyle style;
        
        public MemberComponents() : 
                base(new AecsMemberComponent[0]) {
        }
        
        public AecsMemberStyle Style {
            get {
                return this.style;
            }
            set {
                this.style = value;
                this.OnModified();
            }
        }
        
        public AecsMemberComponent Add() {
            AecsMemberComponent component = new HostItem(("component " + (this.Items.Count + 1)));
            this.Items.Add(component);
            this.OnModified();
            return component;
        }
        
        public void Remove(object Index) {
            this.Items.RemoveAt(this.IndexOf(Index));
            this.OnModified();
        }
    }
    
    public sealed class MemberComponentShapes : HostCollection<AecsMemberComponentShape>, IAecsMemberComponentShapes {
        
        private AecsMemberComponent component;
        
        public MemberComponentShapes(params AecsMemberComponentShape[] shapes) : 
                base(shapes) {
        }
        
        public AecsMemberComponent Component {
            get {
                return this.component;
            }
            set {
                this.component = value;
                this.OnModified();
            }
        }
    }
    
    public sealed class ConnectionNodes : HostCollection<AecsConnectionNode>, IAecsConnectionNodes {
        
        private object member;
        
        public ConnectionNodes(params AecsConnectionNode[] nodes) : 
                base(nodes) {
        }
        
        public object Member {
            get {
                return this.member;
            }
            set {
                this.member = value;
                this.OnModified();
            }
        }
    }
    
    /// <summary>
    /// A plain item of the host: a style, component, shape or connection node, known by its name.
    /// </summary>
    public sealed class HostItem : AecsMemberStyle, AecsMemberComponent, AecsMemberComponentShape, AecsConnectionNode {
        
        private readonly string name;
        
        public HostItem(string name) {
            this.name = name;
        }
        
        public override string ToString() {
            return this.name;
        }
    }
}
