using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.AutoCAD.DatabaseServices;
using GALVATRA;
using ResourceStrings;
using Xunit;
using static Tests.Placeholders;

namespace Tests
{
    /// <summary>
    /// The builders behind the licence gate, each run through cadeTool as the commands run it.
    /// </summary>
    [Collection("Host")]
    public class BuilderTests
    {
        private const string Placed = "1000,0,0\n0\n";

        private static void Tool(string builder)
        {
            AszzCommands commands = new AszzCommands();
            MethodInfo method = typeof(AszzCommands).GetMethod(builder, BindingFlags.NonPublic | BindingFlags.Instance);
            commands.cadeTool((AszzCommands.cadeBlock)Delegate.CreateDelegate(typeof(AszzCommands.cadeBlock), commands, method));
        }

        private static BlockReference OnlyReference(Drawing drawing) => (BlockReference)drawing.ModelSpace().Single();

        private static Entity[] Parts(BlockReference reference) =>
            ((BlockTableRecord)reference.BlockTableRecord.GetObject(OpenMode.ForRead)).Cast<ObjectId>().Select(id => (Entity)id.GetObject(OpenMode.ForRead)).ToArray();

        private static XElement SupportLibrary()
        {
            XElement root = new XElement("library");
            int[][] values =
            {
                new[] { 15274, 15282, 40 }, new[] { 15290, 15298, 120 }, new[] { 15306, 15314, 10 }, new[] { 15322, 15330, 30 },
                new[] { 15338, 15346, 1 }, new[] { 15354, 15362, 2 }, new[] { 15370, 15378, 50 }, new[] { 15386, 15394, 40 },
                new[] { 15402, 15410, 60 }, new[] { 15418, 15426, 50 }, new[] { 15450, 15458, 600 }, new[] { 15466, 15474, 10 },
                new[] { 15482, 15490, 100 }
            };
            foreach (int[] v in values)
            {
                Set(root, v[0], 0, v[1], v[2]);
            }
            Set(root, 15434, 0, 15442, "centre");
            return root;
        }

        [Fact]
        public void AsZzBuildsTheSupportBlockFromTheDefaultLibraryAndPlacesIt()
        {
            Drawing drawing = new Drawing();
            SupportLibrary().Save("3D动态块类别参数库.xml");
            drawing.Answer(Placed);
            using (new Dialogs(form => Dialogs.Click(form, "btnOK")))
            {
                Tool("CreateSupportSolid");
            }
            BlockReference reference = OnlyReference(drawing);
            // Base, support, two pads and the ring; the profile the ring is turned from is erased.
            Assert.Equal(5, Parts(reference).Length);
            // The block's origin, at the pin axis (h + pinR = 70), goes to the picked point, so the
            // base (600 long, 10 high) spans x 700 to 1300 and z -75 to -65.
            Assert.Equal(700, reference.GeometricExtents.MinPoint.X, 6);
            Assert.Equal(-75, reference.GeometricExtents.MinPoint.Z, 6);
        }

        [Fact]
        public void AsZzTakesTheLibraryPickedInTheDialogAndStopsOnCancelMissingFileOrBadValue()
        {
            Drawing drawing = new Drawing();
            string picked = Path.Combine(drawing.Folder, "picked.xml");
            XElement library = SupportLibrary();
            Set(library, 15354, 0, 15362, 1);
            library.Save(picked);
            drawing.Answer(Placed);
            using (new Dialogs(
                form =>
                {
                    drawing.Remember(Dialogs.Field<System.Windows.Forms.OpenFileDialog>(form, "openFileDialog1"));
                    Dialogs.Click(form, "btnOpen");
                    Dialogs.Click(form, "btnOK");
                },
                form => Dialogs.ChooseFile(drawing.Recalled<System.Windows.Forms.OpenFileDialog>(), picked)))
            {
                Tool("CreateSupportSolid");
            }
            Assert.Equal(4, Parts(OnlyReference(drawing)).Length);

            Drawing cancelled = new Drawing();
            SupportLibrary().Save("3D动态块类别参数库.xml");
            using (new Dialogs(form => Dialogs.Click(form, "btnCancel")))
            {
                Tool("CreateSupportSolid");
            }
            Assert.Empty(cancelled.ModelSpace());

            Drawing missing = new Drawing();
            using (new Dialogs(form => Dialogs.Click(form, "btnOK")))
            {
                Tool("CreateSupportSolid");
            }
            Assert.Empty(missing.ModelSpace());

            Drawing bad = new Drawing();
            library = SupportLibrary();
            Set(library, 15418, 0, 15426, "high");
            library.Save("3D动态块类别参数库.xml");
            using (new Dialogs(form => Dialogs.Click(form, "btnOK")))
            {
                Tool("CreateSupportSolid");
            }
            Assert.Empty(bad.ModelSpace());
            Assert.Contains("生成错误！", bad.Output.ToString());
        }
    }
}
