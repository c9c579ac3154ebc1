using System;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Geometry;
using coordinatesUtil;
using Xunit;

namespace Tests
{
    /// <summary>
    /// GALVATRA's public calls: coordTran and the pt jigs.
    /// </summary>
    [Collection("Host")]
    public class PublicCallTests
    {
        private static ViewportTableRecord ActiveViewport(Drawing drawing) =>
            (ViewportTableRecord)drawing.Document.Editor.ActiveViewportId.GetObject(OpenMode.ForRead);

        [Fact]
        public void MidPointAveragesTwoPointsTheOriginToo()
        {
            Assert.Equal(new Point3d(3, 2, 1), coordTran.midPoint(new Point3d(2, 2, 0), new Point3d(4, 2, 2)));
            Assert.Equal(new Point3d(2, 1, 0), coordTran.midPoint(Point3d.Origin, new Point3d(4, 2, 0)));
        }

        [Fact]
        public void NewUcsFromAnIdSetsAUcsAtTheTopCornerOfTheExtentsOnTheActiveViewportOnce()
        {
            Drawing drawing = new Drawing();
            ObjectId box = drawing.Box(10, 20, 30, 10);

            coordTran.NewUcs(box);
            coordTran.NewUcs(box);

            UcsTable ucsTable = (UcsTable)drawing.Database.UcsTableId.GetObject(OpenMode.ForRead);
            UcsTableRecord ucs = (UcsTableRecord)ucsTable["块坐标系"].GetObject(OpenMode.ForRead);
            Assert.Equal(new Point3d(15, 25, 35), ucs.Origin);
            Assert.Equal(Vector3d.XAxis, ucs.XAxis);
            Assert.Single(ucsTable);
            Assert.Equal(ucs.ObjectId, ActiveViewport(drawing).UcsName);
            Assert.True(ActiveViewport(drawing).IconAtOrigin);
        }

        [Fact]
        public void NewUcsFromAnEntitySetsAUcsAtItsEcsOrigin()
        {
            Drawing drawing = new Drawing();
            Entity box = (Entity)drawing.Box(10, 20, 30, 10).GetObject(OpenMode.ForRead);

            coordTran.NewUcs(box);

            UcsTable ucsTable = (UcsTable)drawing.Database.UcsTableId.GetObject(OpenMode.ForRead);
            UcsTableRecord ucs = (UcsTableRecord)ucsTable["BlockAlignedCS"].GetObject(OpenMode.ForRead);
            Assert.Equal(Point3d.Origin, ucs.Origin);
            Assert.Equal(ucs.ObjectId, ActiveViewport(drawing).UcsName);
        }

        [Fact]
        public void TranslateCoordinatesGoesThroughAcedTrans()
        {
            Assert.Equal(new Point3d(1.5, -2, 7), coordTran.TranslateCoordinates(new Point3d(1.5, -2, 7), 0, 1));
        }

        [Fact]
        public void BlockJigMovesTheReferenceAndAnUnchangedPointChangesNothing()
        {
            Drawing drawing = new Drawing();
            BlockReference reference = drawing.Reference();
            pt.BlockJig jig = new pt.BlockJig(reference);

            drawing.Answer("5,6,0\n");
            Assert.Equal(PromptStatus.OK, drawing.Document.Editor.Drag(jig).Status);
            Assert.Equal(new Point3d(5, 6, 0), reference.Position);

            reference.Position = Point3d.Origin;
            drawing.Answer("5,6,0\n");
            drawing.Document.Editor.Drag(jig);
            Assert.Equal(Point3d.Origin, reference.Position);
            Assert.Same(reference, jig.GetEntity());
        }

        [Fact]
        public void BlockJigDragCancelledReportsCancelAndLeavesTheReference()
        {
            Drawing drawing = new Drawing();
            BlockReference reference = drawing.Reference();

            drawing.Answer("*Cancel*\n");
            Assert.Equal(PromptStatus.Cancel, drawing.Document.Editor.Drag(new pt.BlockJig(reference)).Status);
            Assert.Equal(Point3d.Origin, reference.Position);
        }

        [Fact]
        public void MyBlockJigHandsBackThePointAndOnCancelTheLastAcceptedOne()
        {
            Drawing drawing = new Drawing();
            ObjectId blockId = drawing.Reference().BlockTableRecord;
            pt.MyBlockJig jig = new pt.MyBlockJig();

            drawing.Answer("7,8,0\n");
            Assert.Equal(PromptStatus.OK, jig.DragMe(blockId, out Point3d picked).Status);
            Assert.Equal(new Point3d(7, 8, 0), picked);

            drawing.Answer("*Cancel*\n");
            Assert.Equal(PromptStatus.Cancel, jig.DragMe(blockId, out picked).Status);
            Assert.Equal(new Point3d(7, 8, 0), picked);
        }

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

        [Fact]
        public void BlockMovingRotatingCancelledAtTheAngleReportsFailureAfterTheMove()
        {
            Drawing drawing = new Drawing();
            BlockReference reference = drawing.Reference();
            drawing.Answer("10,20,0\n*Cancel*\n");

            Assert.False(pt.BlockMovingRotating.Jig(reference));

            Assert.Equal(new Point3d(10, 20, 0), reference.Position);
            Assert.Equal(0, reference.Rotation);
        }
    }
}
