extern alias ObtaTorLib;
using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.GraphicsInterface;
using Xunit;
using coordTran = ObtaTorLib::coordinatesUtil.coordTran;

namespace Tests
{
    /// <summary>
    /// ObtaTor as a library: its jigs, coordTran, and the internal jig entity and marker glyph.
    /// </summary>
    [Collection("Host")]
    public class ObtaTorTests
    {
        private static Point3d P(double x, double y) => new Point3d(x, y, 0);

        [Fact]
        public void BlockMovingRotatingPlacesAndTurnsTheBlockAndACancelledPointFails()
        {
            Drawing drawing = new Drawing();
            BlockReference reference = drawing.Reference();
            drawing.Answer("200,100,0\n90\n");
            Assert.True(ObtaTorLib::ObtaTor.BlockMovingRotating.Jig(reference));
            Assert.Equal(new Point3d(200, 100, 0), reference.Position);
            Assert.Equal(Math.PI / 2, reference.Rotation, 9);

            drawing.Answer("*Cancel*\n");
            Assert.False(ObtaTorLib::ObtaTor.BlockMovingRotating.Jig(reference));
            Assert.Equal(new Point3d(200, 100, 0), reference.Position);
        }

        [Fact]
        public void MyBlockJigHandsBackThePickedPoint()
        {
            Drawing drawing = new Drawing();
            drawing.Answer("3,4,5\n");
            PromptResult result = new ObtaTorLib::ObtaTor.MyBlockJig().DragMe(drawing.Reference().BlockTableRecord, out Point3d picked);
            Assert.Equal(PromptStatus.OK, result.Status);
            Assert.Equal(new Point3d(3, 4, 5), picked);
        }

        [Fact]
        public void DeterminantAndIntersect3FollowCramersRule()
        {
            Assert.Equal(5, coordTran.determinant(2, 1, 3, 4));
            Assert.True(coordTran.intersect3(P(0, 0), P(2, 0), P(1, -1), P(1, 1)));
            // An end point on the other segment counts; parallel and overlapping ones do not.
            Assert.True(coordTran.intersect3(P(0, 0), P(2, 0), P(2, -1), P(2, 1)));
            Assert.False(coordTran.intersect3(P(0, 0), P(2, 0), P(3, -1), P(3, 1)));
            Assert.False(coordTran.intersect3(P(0, 0), P(2, 0), P(1, 0), P(3, 0)));
        }

        [Fact]
        public void CheckTwoLineCroseNeedsTheStraddleBothWays()
        {
            // The second segment straddles the line through the first but lies beyond its end.
            Assert.True(coordTran.CheckCrose(P(0, 0), P(2, 0), P(3, -1), P(3, 1)));
            Assert.False(coordTran.CheckTwoLineCrose(P(0, 0), P(2, 0), P(3, -1), P(3, 1)));
            Assert.True(coordTran.CheckTwoLineCrose(P(0, 0), P(2, 2), P(0, 2), P(2, 0)));
        }

        [Fact]
        public void LineCrossAndRectCrossUseTheEntitiesIntersections()
        {
            Assert.True(coordTran.lineCross(P(0, 0), P(2, 2), P(0, 2), P(2, 0)));
            Assert.False(coordTran.lineCross(P(0, 0), P(1, 1), P(3, 0), P(4, 1)));
            Assert.True(coordTran.RectCross(P(0, 0), P(2, 2), P(1, 1), P(3, 3)));
            // Only the boundaries are tested, so a rectangle inside the other does not cross it.
            Assert.False(coordTran.RectCross(P(0, 0), P(10, 10), P(2, 2), P(3, 3)));
        }

        private static ObjectId AddLine(Drawing drawing, Point3d start, Point3d end)
        {
            using (Transaction transaction = drawing.Database.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)transaction.GetObject(drawing.Database.CurrentSpaceId, OpenMode.ForWrite);
                Line line = new Line(start, end);
                ObjectId id = space.AppendEntity(line);
                transaction.AddNewlyCreatedDBObject(line, true);
                transaction.Commit();
                return id;
            }
        }

        [Fact]
        public void CollisionFindsAnEntityInTheWindowThatTouchesTheAnnotation()
        {
            Drawing drawing = new Drawing();
            ObjectId annotation = AddLine(drawing, P(0, 0), P(10, 0));
            AddLine(drawing, P(5, -5), P(5, 5));
            AddLine(drawing, P(50, -5), P(50, 5));
            Assert.True(coordTran.Collision(annotation, P(4, -6), P(6, 6)));
            Assert.False(coordTran.Collision(annotation, P(40, -6), P(60, 6)));
            // The annotation itself lies in this window.
            Assert.False(coordTran.Collision(annotation, P(1, -1), P(4, 1)));
            Assert.False(coordTran.Collision(annotation, P(100, 100), P(110, 110)));
        }

        [Fact]
        public void MidPointUcsAndTranslateCoordinates()
        {
            Drawing drawing = new Drawing();
            Assert.Equal(new Point3d(1, 3, 6), coordTran.midPoint(new Point3d(0, 2, 4), new Point3d(2, 4, 8)));
            Assert.Equal(new Point3d(1, 2, 4), coordTran.midPoint(new Point3d(0, 0, 0), new Point3d(2, 4, 8)));
            ObjectId box = drawing.Box(0, 0, 0, 10);
            coordTran.NewUcs(box);
            UcsTable ucsTable = (UcsTable)drawing.Database.UcsTableId.GetObject(OpenMode.ForRead);
            Assert.Equal(new Point3d(5, 5, 5), ((UcsTableRecord)ucsTable["regArrowUcs"].GetObject(OpenMode.ForRead)).Origin);
            coordTran.NewUcs((Entity)box.GetObject(OpenMode.ForRead));
            Assert.Equal(Point3d.Origin, ((UcsTableRecord)ucsTable["regArrowUcs"].GetObject(OpenMode.ForRead)).Origin);
            Assert.Equal(new Point3d(1, 2, 3), coordTran.TranslateCoordinates(new Point3d(1, 2, 3), 1, 0));
        }

        [Fact]
        public void BlockPositionJigEntityMovesTheBlockUnlessThePointIsUnchanged()
        {
            Drawing drawing = new Drawing();
            BlockReference reference = drawing.Reference();
            ObtaTorLib::BlockPositionJig.BlockPositionJigEntity jig = new ObtaTorLib::BlockPositionJig.BlockPositionJigEntity(reference);
            drawing.Answer("4,5,6\n");
            drawing.Document.Editor.Drag(jig);
            Assert.Equal(new Point3d(4, 5, 6), reference.Position);

            reference.Position = Point3d.Origin;
            drawing.Answer("4,5,6\n");
            drawing.Document.Editor.Drag(jig);
            Assert.Equal(Point3d.Origin, reference.Position);
            Assert.Same(reference, jig.GetEntity());
        }

        [Fact]
        public void MarkerGlyphDrawsADiamondAroundTheLastLocation()
        {
            ObtaTorLib::ObtaTor.MarkerGlyph glyph = new ObtaTorLib::ObtaTor.MarkerGlyph();
            ViewportDraw draw = new ViewportDraw();
            CustomObjectSnapMode.GlyphSize = 3;
            glyph.SetLocation(P(1, 1));
            glyph.SetLocation(new Point3d(10, 5, 0));

            glyph.ViewportDraw(draw);

            Assert.Equal(new[] { P(13, 5), P(10, 8), P(7, 5), P(10, 2) }, draw.Geometry.Polygons[0]);
            Assert.Single(draw.Geometry.Texts);
        }
    }
}
