using Autodesk.AutoCAD.DatabaseServices;
using GALVATRA;
using Xunit;

namespace Tests
{
    [Collection("Host")]
    public class CommandTests
    {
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
        }
    }
}
