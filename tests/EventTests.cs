/*
 * Checks that handlers added to Modified on a member components host are called with that host
 * when an edit raises the event, and that removals take handlers off again. xUnit builds a new
 * class instance for each test, so every test starts with a fresh host and a call count of zero.
 */
namespace Tests {
    using Autodesk.AEC.Interop.Structural;
    using Autodesk.AutoCAD.Interop.Common;
    using StandInHost;
    using System.Collections.Generic;
    using Xunit;
    
    public class EventTests {
        
        private readonly MemberComponents host = new MemberComponents();
        
        private int calls;
        
        /// <summary>
        /// Fails the test if the event passes any object other than the host.
        /// </summary>
        private void Count(AcadObject pObject) {
            Assert.Same(this.host, pObject);
            this.calls = (this.calls + 1);
        }
        
        [Fact]
        public void ModifiedReachesEveryHandlerWithTheObject() {
            IAcadObjectEvents_Event events = ((IAcadObjectEvents_Event)(this.host));
            List<AcadObject> seen = new List<AcadObject>();
            events.Modified += seen.Add;
            events.Modified += this.Count;
            ((IAecsMemberComponents)(this.host)).Add();
            Assert.Equal(new AcadObject[] { this.host }, seen);
            Assert.Equal(1, this.calls);
        }
        
        [Fact]
        public void EachRemovalUnadvisesOneSinkOfThatHandler() {
            IAcadObjectEvents_Event events = ((IAcadObjectEvents_Event)(this.host));
            events.Modified += this.Count;
            events.Modified += this.Count;
            // A delegate that was never added matches no sink, so both sinks stay.
            events.Modified -= delegate(AcadObject pObject) { };
            Assert.Equal(2, this.host.ConnectionPoint.Sinks.Count);
            // One removal takes off only one of the two identical handlers, so the next edit
            // counts once.
            events.Modified -= this.Count;
            ((IAecsMemberComponents)(this.host)).Add();
            Assert.Equal(1, this.calls);
        }
        
        [Fact]
        public void LastRemovalReleasesTheConnectionPointAndAnAddReconnects() {
            IAcadObjectEvents_Event events = ((IAcadObjectEvents_Event)(this.host));
            events.Modified += this.Count;
            events.Modified -= this.Count;
            Assert.Empty(this.host.ConnectionPoint.Sinks);
            Assert.Equal(0, this.host.ConnectionPoint.References);
            // Adding after the full release must connect again, as the single call below shows.
            events.Modified += this.Count;
            ((IAecsMemberComponents)(this.host)).Add();
            Assert.Equal(1, this.calls);
        }
    }
}
