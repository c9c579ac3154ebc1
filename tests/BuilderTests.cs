using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Autodesk.AutoCAD.ApplicationServices;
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

        /// <summary>
        /// The builder left the document unlocked.
        /// </summary>
        private static void Unlocked(Drawing drawing) => Assert.Equal(DocumentLockMode.NotLocked, drawing.Document.LockMode());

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
                    drawing.Remember(Dialogs.FileDialog<System.Windows.Forms.OpenFileDialog>(form, "openFileDialog1"));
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

            // A base of no length fails inside the transaction.
            Drawing flat = new Drawing();
            library = SupportLibrary();
            Set(library, 15450, 0, 15458, 0);
            library.Save("3D动态块类别参数库.xml");
            using (new Dialogs(form => Dialogs.Click(form, "btnOK")))
            {
                Tool("CreateSupportSolid");
            }
            Assert.Empty(flat.ModelSpace());
            Unlocked(flat);
        }

        private static XElement BearingSettings(bool boxes)
        {
            XElement root = new XElement("bearing");
            if (boxes)
            {
                Set(root, 0, 0, 13264, StringTable.GetString(13276));
                Set(root, 0, 0, 13368, 4);
                int[][] values =
                {
                    new[] { 13320, 13328, 13336, 100 }, new[] { 13344, 13352, 13360, 0 }, new[] { 13376, 13384, 13392, 200 },
                    new[] { 13400, 13408, 13416, 100 }, new[] { 13424, 13432, 13440, 50 }, new[] { 13448, 13456, 13464, 500 },
                    new[] { 13472, 13480, 13488, 40 }, new[] { 13496, 13504, 13512, 10 }, new[] { 13520, 13528, 13536, 100 },
                    new[] { 13544, 13552, 13560, 80 }
                };
                foreach (int[] v in values) Set(root, v[0], v[1], v[2], v[3]);
            }
            else
            {
                Set(root, 0, 0, 13264, "cone");
                Set(root, 0, 0, 13764, 3);
                int[][] values =
                {
                    new[] { 13568, 13576, 13584, 150 }, new[] { 13592, 13600, 13608, 60 }, new[] { 13616, 13624, 13632, 0 },
                    new[] { 13640, 13648, 13656, 600 }, new[] { 13664, 13672, 13680, 40 }, new[] { 13688, 13696, 13704, 20 },
                    new[] { 13712, 13720, 13728, 1000 }
                };
                foreach (int[] v in values) Set(root, v[0], v[1], v[2], v[3]);
                Set(root, 13736, 13744, 13752, "other");
            }
            return root;
        }

        private static void RunBearing(Drawing drawing)
        {
            drawing.Answer(Placed);
            using (new Dialogs(form => Dialogs.Press(form, "okButton")))
            {
                Tool("BuildBearingSolid");
            }
        }

        [Fact]
        public void ZcZzBuildsARingOfBoxesWithRibsForTheMatchingType()
        {
            Drawing drawing = new Drawing();
            BearingSettings(true).Save(StringTable.GetString(13206));
            RunBearing(drawing);
            BlockReference reference = OnlyReference(drawing);
            // Box and two ribs, each with three copies a quarter turn apart.
            Assert.Equal(12, Parts(reference).Length);
            // Boxes 500 off the centre reach 550 from it; the ribs rise to z -100 + 80.
            Assert.Equal(1000 - 550, reference.GeometricExtents.MinPoint.X, 6);
            Assert.Equal(-20, reference.GeometricExtents.MaxPoint.Z, 6);
        }

        [Fact]
        public void ZcZzBuildsConesWithAnchorsForAnyOtherTypeAndStopsOnMissingFileOrBadValue()
        {
            Drawing drawing = new Drawing();
            BearingSettings(false).Save(StringTable.GetString(13206));
            RunBearing(drawing);
            BlockReference reference = OnlyReference(drawing);
            Assert.Equal(6, Parts(reference).Length);
            // offsetZ = -sqrt(500² - 300²)/2 - 100 + 50 + 50 = -200; the anchor sits 100 lower and
            // is 20 high.
            Assert.Equal(-310, reference.GeometricExtents.MinPoint.Z, 6);

            Drawing missing = new Drawing();
            RunBearing(missing);
            Assert.Empty(missing.ModelSpace());

            Drawing bad = new Drawing();
            XElement settings = BearingSettings(false);
            Set(settings, 0, 0, 13764, "many");
            settings.Save(StringTable.GetString(13206));
            RunBearing(bad);
            Assert.Empty(bad.ModelSpace());
            Assert.Contains(StringTable.GetString(13784), bad.Output.ToString());
            Unlocked(bad);
        }

        private static void RunSupportModel(Drawing drawing, object memberType, int thickness = 20)
        {
            XElement root = new XElement("support");
            Set(root, 14844, 0, 14852, memberType);
            Text(root, 14864, 14872, 50);
            Text(root, 14882, 14890, 300);
            Text(root, 14898, 14906, 4);
            Set(root, 14914, 0, 14922, thickness);
            Set(root, 14930, 0, 14938, 200);
            Text(root, 14946, 0, 1000);
            Set(root, 15000, 15008, 15018, 150);
            Set(root, 15050, 15058, 15066, 80);
            Set(root, 15072, 15080, 15088, 8);
            Set(root, 15094, 15102, 15110, 100);
            Set(root, 15118, 15126, 15136, 100);
            Set(root, 15144, 15152, 15162, 10);
            root.Save(StringTable.GetString(14786));
            drawing.Answer(Placed);
            using (new Dialogs(form => Dialogs.Click(form, "btnOK")))
            {
                Tool("CreateSupportModel");
            }
        }

        [Fact]
        public void TsZzBuildsPlatesAndFrustumMembers()
        {
            Drawing drawing = new Drawing();
            RunSupportModel(drawing, StringTable.GetString(15032));
            BlockReference reference = OnlyReference(drawing);
            Assert.Equal(8, Parts(reference).Length);
            // Plates 20 thick with their top at -offset; members from there up to height - offset.
            Assert.Equal(-70, reference.GeometricExtents.MinPoint.Z, 6);
            Assert.Equal(250, reference.GeometricExtents.MaxPoint.Z, 6);
        }

        [Theory]
        [InlineData(15024, 8)]
        [InlineData(15040, 8)]
        [InlineData(14990, 4)]
        public void TsZzMemberTypeChoosesAngleOrHBeamAndOtherTypesGetPlatesOnly(int memberType, int parts)
        {
            Drawing drawing = new Drawing();
            RunSupportModel(drawing, StringTable.GetString(memberType));
            Assert.Equal(parts, Parts(OnlyReference(drawing)).Length);
        }

        [Fact]
        public void TsZzWithoutItsSettingsFileOrWithAFlatPlateAddsNothing()
        {
            Drawing drawing = new Drawing();
            drawing.Answer(Placed);
            using (new Dialogs(form => Dialogs.Click(form, "btnOK")))
            {
                Tool("CreateSupportModel");
            }
            Assert.Empty(drawing.ModelSpace());

            Drawing flat = new Drawing();
            RunSupportModel(flat, StringTable.GetString(15032), 0);
            Assert.Empty(flat.ModelSpace());
            Unlocked(flat);
        }

        [Fact]
        public void EsZzBuildsLugSupportsAroundTheVesselFromTheSizeTable()
        {
            Drawing drawing = new Drawing();
            // The dialog's results live in static fields; closing it with its window button keeps
            // them. Its own type names never meet the tables' hidden names here, so the type is
            // the table's placeholder name.
            SupportSettingsForm.NominalDiameter = 2000;
            SupportSettingsForm.intEzNumber = 4;
            SupportSettingsForm.intEsNumber = 1;
            SupportSettingsForm.strEsType = StringTable.GetString(15642);
            drawing.Answer(Placed);
            using (new Dialogs(form => form.Close()))
            {
                Tool("CreateLugSupports");
            }
            BlockReference reference = OnlyReference(drawing);
            // Base plate, two ribs and the pad, four times around the vessel; the rib outline is
            // erased once its region is made.
            Assert.Equal(16, Parts(reference).Length);
            // The pad is N = 160 high; its bottom is at z = -(b/2 + N - h - l) = -18, and the
            // block's origin sits at that height.
            Assert.Equal(0, reference.GeometricExtents.MinPoint.Z, 6);
            Assert.Equal(160, reference.GeometricExtents.MaxPoint.Z, 6);
        }

        [Fact]
        public void EsZzAddsNothingWhenCancelledOrWhenTheTypeMatchesNoTable()
        {
            Drawing drawing = new Drawing();
            using (new Dialogs(form => Dialogs.Press(form, "btnCancel")))
            {
                Tool("CreateLugSupports");
            }
            Assert.Empty(drawing.ModelSpace());

            // Every size stays 0 and the base plate cannot be made; the block is taken away again.
            Drawing unmatched = new Drawing();
            using (new Dialogs(form => Dialogs.Press(form, "btnOK")))
            {
                Assert.Throws<Autodesk.AutoCAD.Runtime.Exception>(() => Tool("CreateLugSupports"));
            }
            Assert.Empty(unmatched.ModelSpace());
            Assert.Single(((BlockTable)unmatched.Database.BlockTableId.GetObject(OpenMode.ForRead)).Cast<ObjectId>());
            Unlocked(unmatched);
        }

        private static XElement LoftSettings()
        {
            XElement root = new XElement("ZCInfo");
            Text(root, 15776, 0, 30);
            Text(root, 15784, 0, 200);
            Text(root, 15794, 0, 10);
            Text(root, 15804, 0, 3);
            Text(root, 15812, 0, "no");
            Text(root, 15832, 15842, 100);
            Text(root, 15854, 15864, 100);
            Text(root, 15876, 15886, 60);
            Set(root, 15898, 0, 15908, StringTable.GetString(16000));
            Text(root, 15916, 15926, 40);
            Text(root, 15938, 15948, 80);
            Text(root, 15960, 15970, 50);
            Set(root, 15982, 0, 15992, "rectangle");
            return root;
        }

        [Fact]
        public void LzcZzLoftsSupportsFromTheDefaultSettingsFile()
        {
            Drawing drawing = new Drawing();
            SupportInputForm.strPath = "";
            LoftSettings().Save(StringTable.GetString(15716));
            drawing.Answer(Placed);
            using (new Dialogs(form => Dialogs.Click(form, "btnOK")))
            {
                Tool("CreateSupport");
            }
            BlockReference reference = OnlyReference(drawing);
            Assert.Equal(3, Parts(reference).Length);
            // The loft from the circle at z 30 to the rectangle at z 0 is lowered by 30 + 10.
            Assert.Equal(-40, reference.GeometricExtents.MinPoint.Z, 6);
            Assert.Equal(-10, reference.GeometricExtents.MaxPoint.Z, 6);
            Unlocked(drawing);
        }

        [Fact]
        public void LzcZzTakesTheFileLoadedInTheDialogAndWithoutAFileAddsNothing()
        {
            Drawing drawing = new Drawing();
            // The file is both the dialog's own file (which it loads) and the builder's settings.
            XElement settings = LoftSettings();
            foreach (string name in new[] { "topBH2", "topBH3", "dlBH3", "z1Elevation" })
            {
                settings.Add(new XElement(name, 5));
            }
            settings.Add(new XElement("dlDb", "true"));
            settings.Add(new XElement("zc0", new XAttribute("lx", "0"), new XElement("zcJl", 5), new XElement("zcSj", 5), new XElement("zcXj", 5)));
            settings.Add(new XElement("column", new XAttribute("lx", "1"), new XElement("zcJl", 5), new XElement("zcSj", 5), new XElement("zcXj", 5)));
            Text(settings, 15804, 0, 2);
            string loaded = Path.Combine(drawing.Folder, "loaded.xml");
            settings.Save(loaded);
            drawing.Answer(Placed);
            using (new Dialogs(
                form =>
                {
                    drawing.Remember(Dialogs.FileDialog<System.Windows.Forms.OpenFileDialog>(form, "openFileDialog1"));
                    Dialogs.Click(form, "btnLoadFile");
                    Dialogs.Click(form, "btnOK");
                },
                form => Dialogs.ChooseFile(drawing.Recalled<System.Windows.Forms.OpenFileDialog>(), loaded)))
            {
                Tool("CreateSupport");
            }
            Assert.Equal(2, Parts(OnlyReference(drawing)).Length);

            Drawing missing = new Drawing();
            SupportInputForm.strPath = "";
            using (new Dialogs(form => Dialogs.Click(form, "btnOK")))
            {
                Tool("CreateSupport");
            }
            Assert.Empty(missing.ModelSpace());
        }

        private static void WriteHelixParameters(string mirrored, int inDiameter = 80)
        {
            XElement values = new XElement("dongliubian",
                new XElement("cankao_diameter", 2000), new XElement("cankao_height", 720), new XElement("dafang_height", 1000),
                new XElement("jinguandao_height", 50), new XElement("jinguandao_outdiameter", 100), new XElement("jinguandao_indiameter", inDiameter),
                new XElement("baohudan_height", 200), new XElement("isFangshenDaofenliu", mirrored), new XElement("gshd_kuandu", 60),
                new XElement("gshd_chang", 120), new XElement("gshd_gao", 40), new XElement("gshd_pa", 20),
                new XElement("guandao_fenliu_chang", 100), new XElement("guandao_fenliu_kuandu", 300), new XElement("guandao_fenliu_gao", 90));
            new XElement("parameters", values).Save("parameters.xml");
        }

        private static void RunHelix(Drawing drawing, string jig, string button = "btnOK")
        {
            drawing.Answer(jig);
            using (new Dialogs(form => Dialogs.Click(form, button)))
            {
                Tool("BuildHelixSpring");
            }
        }

        [Fact]
        public void CEgptBuildsTheHelixBlockFromParametersXml()
        {
            Drawing drawing = new Drawing();
            WriteHelixParameters("0");
            RunHelix(drawing, "0,0,0\n0\n");
            BlockReference reference = OnlyReference(drawing);
            // Rails, rungs, plates, the top pieces, the arc rails and their posts.
            Assert.True(Parts(reference).Length > 100);
            // The 100 x 80 rail swept along the outer helix (radius 1000 + 50 + 100 = 1150) reaches
            // x 1200 where the helix starts.
            Assert.Equal(1200, reference.GeometricExtents.MaxPoint.X, 6);
        }

        [Fact]
        public void CEgptMirrorsOnlyForOneAndStopsOnCancelMissingFileOrBadValue()
        {
            Drawing drawing = new Drawing();
            WriteHelixParameters("1");
            RunHelix(drawing, "0,0,0\n0\n");
            Assert.Equal(-1200, OnlyReference(drawing).GeometricExtents.MinPoint.X, 6);

            Drawing cancelled = new Drawing();
            WriteHelixParameters("0");
            RunHelix(cancelled, "", "btnCancel");
            Assert.Empty(cancelled.ModelSpace());

            Drawing missing = new Drawing();
            RunHelix(missing, "");
            Assert.Empty(missing.ModelSpace());

            Drawing bad = new Drawing();
            WriteHelixParameters("0", 0);
            RunHelix(bad, "");
            Assert.Empty(bad.ModelSpace());
            Assert.Contains("危险数据请重新配置。。。。。。", bad.Output.ToString());
            Unlocked(bad);
        }

        [Fact]
        public void TheToolKeepsNoReferenceWhenTheJigIsCancelled()
        {
            Drawing drawing = new Drawing();
            WriteHelixParameters("0");
            RunHelix(drawing, "*Cancel*\n");
            Assert.Empty(drawing.ModelSpace());
            // The block itself was built and committed before the jig.
            Assert.Equal(2, ((BlockTable)drawing.Database.BlockTableId.GetObject(OpenMode.ForRead)).Cast<ObjectId>().Count());
        }
    }
}
