// The library's start: a short run of each job against the stand-in host in stubs/.
namespace Example {
    using Autodesk.AEC.Interop.Structural;
    using Autodesk.AutoCAD.Interop.Common;
    using StandInHost;
    using System;
    
    public static class Program {
        
        /// <summary>
        /// Runs the demos in a fixed order, since the event part at the end reuses the components
        /// collection built in the middle and edits it again.
        /// </summary>
        public static void Main() {
            Console.WriteLine("Constants:");
            // By the enum test's rules these print 6 (1 + 3 × row 1 + column 2), 3, 32767 and 2.
            Console.WriteLine("  {0} = {1}", AecsJustification.aecsJustificationCenterRight, ((int)(AecsJustification.aecsJustificationCenterRight)));
            Console.WriteLine("  {0} = {1}", AecsConnectionType.aecsConnectionTypeBoth, ((int)(AecsConnectionType.aecsConnectionTypeBoth)));
            Console.WriteLine("  {0} = {1}", AecsMemberVertex.aecsMemberVertexMax, ((int)(AecsMemberVertex.aecsMemberVertexMax)));
            Console.WriteLine("  {0} = {1}", AecsShapeDetailLevel.aecsDetailLevelDetail, ((int)(AecsShapeDetailLevel.aecsDetailLevelDetail)));
            
            Console.WriteLine("Member components:");
            // The collection starts empty; each Add names its item "component N" with N one more
            // than the count, so three Adds give components 1 to 3.
            IAecsMemberComponents components = new MemberComponents();
            components.Style = new HostItem("W310x60");
            components.Add();
            components.Add();
            components.Add();
            // Item takes a zero-based index, so Item(1) is "component 2".
            Console.WriteLine("  Style = {0}, Count = {1}, Item(1) = {2}", components.Style, components.Count, components.Item(1));
            foreach (AecsMemberComponent component in components) {
                Console.WriteLine("  foreach: " + component);
            }
            // Removing index 0 drops "component 1" and shifts the rest down, leaving a count of 2.
            components.Remove(0);
            Console.WriteLine("  after Remove(0): Count = " + components.Count);
            try {
                // With a count of 2, only indexes 0 and 1 are valid; 7 makes IndexOf throw
                // ArgumentException before the list is read.
                components.Item(7);
            }
            catch (ArgumentException error) {
                Console.WriteLine("  Item(7) fails: " + error.Message);
            }
            
            Console.WriteLine("Component shapes:");
            // Shapes and nodes are fixed when the collection is built, and their interfaces are
            // used here with no Add or Remove.
            IAecsMemberComponentShapes shapes = new MemberComponentShapes(new HostItem("top flange"), new HostItem("web"), new HostItem("bottom flange"));
            // After the earlier Remove(0), index 0 holds "component 2".
            shapes.Component = components.Item(0);
            Console.WriteLine("  Component = {0}, Count = {1}, Item(1) = {2}", shapes.Component, shapes.Count, shapes.Item(1));
            foreach (AecsMemberComponentShape shape in shapes) {
                Console.WriteLine("  foreach: " + shape);
            }
            
            Console.WriteLine("Connection nodes:");
            IAecsConnectionNodes nodes = new ConnectionNodes(new HostItem("start node"), new HostItem("end node"));
            nodes.Member = new HostItem("beam B1");
            Console.WriteLine("  Member = {0}, Count = {1}, Item(1) = {2}", nodes.Member, nodes.Count, nodes.Item(1));
            foreach (AecsConnectionNode node in nodes) {
                Console.WriteLine("  foreach: " + node);
            }
            
            Console.WriteLine("Watching the member components for changes:");
            // The host object itself implements the event interface, so the cast succeeds; adding
            // a handler goes through a provider that the host creates on the first add.
            IAcadObjectEvents_Event events = ((IAcadObjectEvents_Event)(components));
            // The demo keeps the host's connection point so that it can print its sink and
            // reference counts as handlers come and go.
            ConnectionPoint connectionPoint = ((MemberComponents)(components)).ConnectionPoint;
            IAcadObjectEvents_ModifiedEventHandler first = delegate(AcadObject pObject) {
                Console.WriteLine("    first handler: {0} modified", pObject);
            };
            IAcadObjectEvents_ModifiedEventHandler second = delegate(AcadObject pObject) {
                Console.WriteLine("    second handler: {0} modified", pObject);
            };
            events.Modified += first;
            events.Modified += second;
            Console.WriteLine("  two handlers added; Add():");
            // One Add raises Modified once, and each of the two handlers prints.
            components.Add();
            events.Modified -= first;
            Console.WriteLine("  first removed; Remove(0):");
            // Only the second handler is left to print for this edit.
            components.Remove(0);
            // By the event tests, removing a delegate that was never added leaves the sinks as
            // they are, so this prints 1.
            events.Modified -= delegate(AcadObject pObject) { };
            Console.WriteLine("  a handler never added removed: host sinks = " + connectionPoint.Sinks.Count);
            events.Modified -= second;
            // By the event tests, removing the last handler leaves no sinks and 0 COM references.
            Console.WriteLine("  last removed: host sinks = {0}, COM references = {1} (released)", connectionPoint.Sinks.Count, connectionPoint.References);
            // By the event tests, an add after that full release connects again, so this prints 1
            // sink.
            events.Modified += first;
            Console.WriteLine("  first added again: host sinks = {0}; Add():", connectionPoint.Sinks.Count);
            // Only the first handler prints here.
            components.Add();
        }
    }
}
