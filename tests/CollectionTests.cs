/*
 * Checks, through the interop interfaces, that the host's three collections keep their items in
 * order, give them back by zero-based index, and hold the item set on their extra property. Each
 * test builds its own items and compares them by identity, so a copied or rebuilt item would fail
 * the check.
 */
namespace Tests {
    using Autodesk.AEC.Interop.Structural;
    using StandInHost;
    using System.Collections;
    using System.Collections.Generic;
    using Xunit;
    
    public class CollectionTests {
        
        /// <summary>
        /// Drains the enumerator into an array so that one Assert.Equal checks both the order and
        /// the number of items.
        /// </summary>
        private static object[] Walk(IEnumerator enumerator) {
            List<object> items = new List<object>();
            while (enumerator.MoveNext()) {
                items.Add(enumerator.Current);
            }
            return items.ToArray();
        }
        
        [Fact]
        public void MemberComponentsAreEdited() {
            IAecsMemberComponents components = new MemberComponents();
            HostItem style = new HostItem("style");
            components.Style = style;
            // Add returns the item it stores, so the test keeps each reference for the identity
            // checks below.
            AecsMemberComponent first = components.Add();
            AecsMemberComponent second = components.Add();
            AecsMemberComponent third = components.Add();
            Assert.Same(style, components.Style);
            Assert.Equal(3, components.Count);
            Assert.Same(second, components.Item(1));
            // Removing the middle item must shift the third down, so the walk yields first then
            // third.
            components.Remove(1);
            Assert.Equal(new object[] { first, third }, Walk(components.GetEnumerator()));
        }
        
        [Fact]
        public void ComponentShapesAreRead() {
            HostItem component = new HostItem("component");
            HostItem web = new HostItem("web");
            HostItem flange = new HostItem("flange");
            // The shapes come only from the constructor arguments, and their order there is the
            // order that Item and the enumerator give.
            IAecsMemberComponentShapes shapes = new MemberComponentShapes(web, flange);
            shapes.Component = component;
            Assert.Same(component, shapes.Component);
            Assert.Equal(2, shapes.Count);
            Assert.Same(flange, shapes.Item(1));
            Assert.Equal(new object[] { web, flange }, Walk(shapes.GetEnumerator()));
        }
        
        [Fact]
        public void ConnectionNodesAreRead() {
            HostItem member = new HostItem("member");
            HostItem start = new HostItem("start");
            HostItem end = new HostItem("end");
            IAecsConnectionNodes nodes = new ConnectionNodes(start, end);
            nodes.Member = member;
            Assert.Same(member, nodes.Member);
            Assert.Equal(2, nodes.Count);
            Assert.Same(end, nodes.Item(1));
            Assert.Equal(new object[] { start, end }, Walk(nodes.GetEnumerator()));
        }
    }
}
