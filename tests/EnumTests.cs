/*
 * Pins every value of the structural interop enums and the arithmetic rules between some of them,
 * so that a changed constant fails a test.
 */
namespace Tests {
    using Autodesk.AEC.Interop.Structural;
    using System;
    using System.Linq;
    using Xunit;
    
    public class EnumTests {
        
        /// <summary>
        /// Enum.GetNames sorts members by their value read as unsigned, which is why the vertex
        /// enum lists Max (32767) before End (-2) and Start (-1).
        /// </summary>
        private static string Describe(Type type) {
            return string.Join(" ", Enum.GetNames(type).Select(name => (name + "=" + Convert.ToInt32(Enum.Parse(type, name)))));
        }
        
        [Fact]
        public void ConstantsKeepTheFilesValuesAndRules() {
            Assert.Equal("aecsJustifyHighestPriority=0 aecsAll=1", Describe(typeof(AecsComponentsJustify)));
            Assert.Equal("aecsConnectionTypeStart=1 aecsConnectionTypeEnd=2 aecsConnectionTypeBoth=3 aecsConnectionTypeMiddle=4 aecsConnectionTypeNone=5", Describe(typeof(AecsConnectionType)));
            Assert.Equal("aecsMemberTypeBeam=0 aecsMemberTypeColumn=1 aecsMemberTypeBrace=2", Describe(typeof(AecsMemberType)));
            Assert.Equal("aecsMemberVertexMax=32767 aecsMemberVertexEnd=-2 aecsMemberVertexStart=-1", Describe(typeof(AecsMemberVertex)));
            Assert.Equal("aecsJustifyMaximum=0 aecsJustifyEachNode=1", Describe(typeof(AecsOverallJustify)));
            Assert.Equal("aecsDetailLevelSketch=0 aecsDetailLevelDesign=1 aecsDetailLevelDetail=2", Describe(typeof(AecsShapeDetailLevel)));
            // Ten members: Baseline at 0 plus a three-by-three grid of positions.
            Assert.Equal(10, Enum.GetValues(typeof(AecsJustification)).Length);
            Assert.Equal(0, ((int)(AecsJustification.aecsJustificationBaseline)));
            string[] rows = new string[] { "Top", "Center", "Bottom" };
            string[] columns = new string[] { "Left", "Center", "Right" };
            for (int row = 0; (row < 3); row = (row + 1)) {
                for (int column = 0; (column < 3); column = (column + 1)) {
                    // Each grid value is 1 + 3 × row + column, so TopLeft is 1, CenterRight is 6
                    // and BottomRight is 9.
                    Assert.Equal(((1 + (3 * row)) + column), ((int)(Enum.Parse(typeof(AecsJustification), ("aecsJustification" + rows[row] + columns[column])))));
                }
            }
            // Both equals Start OR End by value: 1 | 2 = 3.
            Assert.Equal(AecsConnectionType.aecsConnectionTypeBoth, (AecsConnectionType.aecsConnectionTypeStart | AecsConnectionType.aecsConnectionTypeEnd));
            Assert.Equal(short.MaxValue, ((int)(AecsMemberVertex.aecsMemberVertexMax)));
        }
    }
}
