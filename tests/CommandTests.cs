using System;
using Autodesk.AutoCAD.DatabaseServices;
using GALVATRA;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The commands that move selected parts, the about box and test(), answered through the
    /// stand-in editor.
    /// </summary>
    [Collection("Host")]
    public class CommandTests
    {
        [Fact]
        public void CeBoardPutsTheLowerFaceOfTheSelectionAtTheTypedHeight()
        {
            Drawing drawing = new Drawing();
            ObjectId box = drawing.Box(0, 0, 50, 10);
            drawing.Answer(box.Handle + "\n120\n");

            new AszzCommands().OneKeyToBoard();

            Assert.Equal(120, drawing.Extents(box).MinPoint.Z, 6);
        }

        [Fact]
        public void CeBoardKeywordSTakesTheHeightOfAPickedPointAndACancelledPickMovesNothing()
        {
            Drawing drawing = new Drawing();
            ObjectId box = drawing.Box(0, 0, 50, 10);
            drawing.Answer(box.Handle + "\nS\n3,4,-30\n");
            new AszzCommands().OneKeyToBoard();
            Assert.Equal(-30, drawing.Extents(box).MinPoint.Z, 6);

            drawing.Answer(box.Handle + "\ns\n*Cancel*\n");
            new AszzCommands().OneKeyToBoard();
            Assert.Equal(-30, drawing.Extents(box).MinPoint.Z, 6);
        }

        [Fact]
        public void ThroXMovesTheSelectionToTheReferenceCentreX()
        {
            Drawing drawing = new Drawing();
            ObjectId reference = drawing.Box(100, 50, 0, 20);
            ObjectId moved = drawing.Box(0, 0, 0, 10);
            drawing.Answer(reference.Handle + "\n" + moved.Handle + "\n");

            new AszzCommands().ThroX();

            Assert.Equal(95, drawing.Extents(moved).MinPoint.X, 6);
            Assert.Equal(-5, drawing.Extents(moved).MinPoint.Y, 6);

            // A cancelled reference pick ends the command.
            drawing.Answer("*Cancel*\n" + moved.Handle + "\n");
            new AszzCommands().ThroX();
            Assert.Equal(95, drawing.Extents(moved).MinPoint.X, 6);
        }

        [Fact]
        public void ThroYMovesTheSelectionToTheReferenceCentreY()
        {
            Drawing drawing = new Drawing();
            ObjectId reference = drawing.Box(100, 50, 0, 20);
            ObjectId moved = drawing.Box(0, 0, 0, 10);
            drawing.Answer(reference.Handle + "\n" + moved.Handle + "\n");

            new AszzCommands().ThroY();

            Assert.Equal(-5, drawing.Extents(moved).MinPoint.X, 6);
            Assert.Equal(45, drawing.Extents(moved).MinPoint.Y, 6);

            drawing.Answer("*Cancel*\n" + moved.Handle + "\n");
            new AszzCommands().ThroY();
            Assert.Equal(45, drawing.Extents(moved).MinPoint.Y, 6);
        }

        [Fact]
        public void ThroZMovesTheSelectionToTheReferenceCentreZ()
        {
            Drawing drawing = new Drawing();
            ObjectId reference = drawing.Box(100, 50, 70, 20);
            ObjectId moved = drawing.Box(0, 0, 0, 10);
            drawing.Answer(reference.Handle + "\n" + moved.Handle + "\n");

            new AszzCommands().ThroZ();

            Assert.Equal(-5, drawing.Extents(moved).MinPoint.X, 6);
            Assert.Equal(65, drawing.Extents(moved).MinPoint.Z, 6);

            drawing.Answer("*Cancel*\n" + moved.Handle + "\n");
            new AszzCommands().ThroZ();
            Assert.Equal(65, drawing.Extents(moved).MinPoint.Z, 6);
        }

        [Theory]
        [InlineData("TStep\n{0}\n0,0,0\n10,0,0\n4\n0,20,0\n5\n", 14, 25)]
        [InlineData("\n{0}\n0,0,0\n10,0,0\n\n0,20,0\n\n", 0, 0)]
        [InlineData("SStep\n{0}\n0,0,0\n10,0,0\n4\n", 14, 0)]
        [InlineData("QStep\n{0}\n0,0,0\n0,20,0\n5\n", 0, 25)]
        [InlineData("Other\n", 0, 0)]
        [InlineData("TStep\n{0}\n0,0,0\n10,0,0\n*Cancel*\n", 0, 0)]
        [InlineData("TStep\n{0}\n3,3,0\n*Cancel*\n", 0, 0)]
        [InlineData("TStep\n{0}\n0,0,0\n10,0,0\n4\n*Cancel*\n", 0, 0)]
        [InlineData("QStep\n{0}\n3,3,0\n*Cancel*\n", 0, 0)]
        public void AcPosXYMovesByTheTypedLessThePickedDistanceOnTheKeywordsAxesAndACancelMovesNothing(string answers, double dx, double dy)
        {
            Drawing drawing = new Drawing();
            ObjectId box = drawing.Box(0, 0, 0, 10);
            drawing.Answer(string.Format(answers, box.Handle));

            new AszzCommands().AcPosXY();

            Assert.Equal(-5 + dx, drawing.Extents(box).MinPoint.X, 6);
            Assert.Equal(-5 + dy, drawing.Extents(box).MinPoint.Y, 6);
        }

        [Fact]
        public void AcPosYPutsTheReferencePointAtThePickedYPlusTheDistance()
        {
            Drawing drawing = new Drawing();
            ObjectId box = drawing.Box(0, 0, 0, 10);
            drawing.Answer("7,100,0\n" + box.Handle + "\n3,40,0\n5\n");

            new AszzCommands().AcPosY();

            Assert.Equal(-5 + 65, drawing.Extents(box).MinPoint.Y, 6);
            Assert.Equal(-5, drawing.Extents(box).MinPoint.X, 6);

            // A cancelled target pick or an empty distance moves nothing.
            foreach (string answers in new[] { "*Cancel*\n{0}\n3,40,0\n5\n", "7,100,0\n{0}\n3,40,0\n\n" })
            {
                drawing.Answer(string.Format(answers, box.Handle));
                new AszzCommands().AcPosY();
                Assert.Equal(-5 + 65, drawing.Extents(box).MinPoint.Y, 6);
            }
        }

        [Fact]
        public void AcPosZPutsTheReferencePointAtTheElevationPlusTheDifferenceAndTheDefaultKeepsIt()
        {
            Drawing drawing = new Drawing();
            ObjectId box = drawing.Box(0, 0, 0, 10);
            drawing.Answer(box.Handle + "\n0,0,5\n0,0,100\n10\n");
            new AszzCommands().AcPosZ();
            Assert.Equal(-5 + 105, drawing.Extents(box).MinPoint.Z, 6);

            drawing.Answer(box.Handle + "\n0,0,5\n0,0,100\n\n");
            new AszzCommands().AcPosZ();
            Assert.Equal(-5 + 105, drawing.Extents(box).MinPoint.Z, 6);

            // A cancelled elevation pick or height difference moves nothing.
            drawing.Answer(box.Handle + "\n0,0,5\n*Cancel*\n");
            new AszzCommands().AcPosZ();
            drawing.Answer(box.Handle + "\n0,0,5\n0,0,100\n*Cancel*\n");
            new AszzCommands().AcPosZ();
            Assert.Equal(-5 + 105, drawing.Extents(box).MinPoint.Z, 6);
        }

        [Theory]
        [InlineData("Option1\n", "\n pamameter:Option1")]
        [InlineData("\n", "\n pamameter:pengyouquan")]
        [InlineData("0\n7\n", "\n unkown 7")]
        public void TestReportsTheKeywordOrTheNumber(string answers, string alert)
        {
            Drawing drawing = new Drawing();
            drawing.Answer(answers);

            new AszzCommands().test();

            Assert.EndsWith(alert + Environment.NewLine, drawing.Output.ToString());
        }

        [Fact]
        public void CadeAboutShowsTheAssemblysDescriptionAndClosesOnOk()
        {
            new Drawing();
            string product = null, company = null, description = null, caption = null;
            using (Dialogs dialogs = new Dialogs(form =>
            {
                product = Dialogs.Field<System.Windows.Forms.Label>(form, "labelProductName").Text;
                company = Dialogs.Field<System.Windows.Forms.Label>(form, "labelCompanyName").Text;
                description = Dialogs.Field<System.Windows.Forms.TextBox>(form, "textBoxDescription").Text;
                caption = form.Text;
                Dialogs.Field<System.Windows.Forms.Button>(form, "okButton").PerformClick();
            }))
            {
                new AszzCommands().cadeAbout();
                Assert.Equal(new[] { "AboutForm" }, dialogs.Shown);
            }
            Assert.Equal("GALVATRA", product);
            Assert.Equal("GALVATRA", company);
            Assert.Equal("3D support and bearing blocks from dialogs and parameter files", description);
            Assert.Equal("s0", caption);
        }
    }
}
