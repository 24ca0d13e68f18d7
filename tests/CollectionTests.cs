namespace Tests {
    using Autodesk.AEC.Interop.Structural;
    using StandInHost;
    using System.Collections.Generic;
    using Xunit;
    
    public class CollectionTests {
        
        private static List<object> Walk(IAecsMemberComponents collection) {
            List<object> items = new List<object>();
            foreach (object item in collection) {
                items.Add(item);
            }
            return items;
        }
        
        [Fact]
        public void MemberComponentsAreEdited() {
            IAecsMemberComponents components = new MemberComponents();
            HostItem style = new HostItem("style");
            components.Style = style;
            AecsMemberComponent first = components.Add();
            AecsMemberComponent second = components.Add();
            AecsMemberComponent third = components.Add();
            Assert.Same(style, components.Style);
            Assert.Equal(3, components.Count);
            Assert.Same(second, components.Item(1));
            Assert.Equal(new object[] { first, second, third }, Walk(components));
            components.Remove(1);
            Assert.Equal(new object[] { first, third }, Walk(components));
        }
        
        [Fact]
        public void ComponentShapesAreRead() {
            HostItem web = new HostItem("web");
            HostItem flange = new HostItem("flange");
            HostItem component = new HostItem("component");
            IAecsMemberComponentShapes shapes = new MemberComponentShapes(web, flange);
            shapes.Component = component;
            Assert.Same(component, shapes.Component);
            Assert.Equal(2, shapes.Count);
            Assert.Same(flange, shapes.Item(1));
            List<object> walked = new List<object>();
            foreach (object shape in shapes) {
                walked.Add(shape);
            }
            Assert.Equal(new object[] { web, flange }, walked);
        }
        
        [Fact]
        public void ConnectionNodesAreRead() {
            HostItem start = new HostItem("start");
            HostItem end = new HostItem("end");
            HostItem member = new HostItem("member");
            IAecsConnectionNodes nodes = new ConnectionNodes(start, end);
            nodes.Member = member;
            Assert.Same(member, nodes.Member);
            Assert.Equal(2, nodes.Count);
            Assert.Same(end, nodes.Item(1));
            List<object> walked = new List<object>();
            foreach (object node in nodes) {
                walked.Add(node);
            }
            Assert.Equal(new object[] { start, end }, walked);
        }
    }
}
