using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Xunit;

namespace Tests
{
    [Collection("Host")]
    public class JigTests
    {
        [Fact]
        public void BlockMovingRotatingMovesThenTurnsTheReference()
        {
            Drawing drawing = new Drawing();
            BlockReference reference = drawing.Reference();
            drawing.Answer("10,20,0\n90\n");

            Assert.True(pt.BlockMovingRotating.Jig(reference));

            Assert.Equal(new Point3d(10, 20, 0), reference.Position);
            Assert.Equal(Math.PI / 2, reference.Rotation, 9);
        }
    }
}
