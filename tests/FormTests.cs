using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using GALVATRA;
using ResourceStrings;
using Xunit;
using static Tests.Placeholders;

namespace Tests
{
    /// <summary>
    /// The dialogs' own jobs, driven as a user would: values set, buttons clicked.
    /// </summary>
    [Collection("Host")]
    public class FormTests
    {
        private static decimal Number(Form form, string field) => Dialogs.Field<NumericUpDown>(form, field).Value;

        private static Action<Form> Message(Action<string> seen) => form => { seen(Dialogs.Field<string>(form, "msgbox_text")); form.Close(); };

        [Fact]
        public void BearingFormLoadsTheDefaultFileOnOpenAndSaveAsWritesTheCurrentValues()
        {
            new Drawing();
            XElement root = new XElement("settings");
            Set(root, 0, 0, 19728, "layout");
            Set(root, 19996, 20004, 20012, 1500);
            Set(root, 20020, 20028, 20036, StringTable.GetString(20048));
            int[][] values =
            {
                new[] { 20060, 20068, 20076, 100 }, new[] { 20084, 20092, 20100, 10 }, new[] { 20108, 20116, 20124, 300 },
                new[] { 20132, 20140, 20148, 1000 }, new[] { 20156, 20164, 20172, 25 }, new[] { 20180, 20188, 20196, 200 }
            };
            foreach (int[] v in values) Set(root, v[0], v[1], v[2], v[3]);
            Set(root, 0, 0, 20204, 5);
            root.Save(StringTable.GetString(19642));
            decimal leftWidth = 0;
            bool firstOption = false;
            using (new Dialogs(form =>
            {
                leftWidth = Number(form, "LeftWidthInput");
                firstOption = Dialogs.Field<RadioButton>(form, "FirstOptionButton").Checked;
                Dialogs.Press(form, "saveAsButton");
            }))
            {
                new BearingForm().ShowDialog();
            }
            Assert.Equal(1500, leftWidth);
            Assert.True(firstOption);
            XElement saved = XElement.Load(StringTable.GetString(19584));
            Assert.Equal("230", saved.Element("Params").Element("Base").Attribute("JJTRN").Value);
            Assert.Equal("3", saved.Attribute("MaxDiBan").Value);
        }

        [Fact]
        public void BearingFormImportFillsTheBearingValuesAndABadFileShowsTheMessage()
        {
            Drawing drawing = new Drawing();
            XElement root = new XElement("settings");
            Set(root, 0, 0, 19728, StringTable.GetString(19740));
            int[][] values =
            {
                new[] { 19748, 19756, 19764, 100 }, new[] { 19772, 19780, 19788, 150 }, new[] { 19796, 19804, 19812, 20 },
                new[] { 19820, 19828, 19836, 600 }, new[] { 19852, 19860, 19868, 200 }, new[] { 19876, 19884, 19892, 10 },
                new[] { 19900, 19908, 19916, 150 }, new[] { 19924, 19932, 19940, 400 }, new[] { 19948, 19956, 19964, 1000 },
                new[] { 19972, 19980, 19988, 50 }
            };
            foreach (int[] v in values) Set(root, v[0], v[1], v[2], v[3]);
            Set(root, 0, 0, 19844, 5);
            string good = Path.Combine(drawing.Folder, "bearing.xml"), bad = Path.Combine(drawing.Folder, "bad.xml");
            root.Save(good);
            File.WriteAllText(bad, "<settings>");
            decimal holeDiameter = 0, offsetCount = 0;
            string[] messages = new string[2];
            using (new Dialogs(
                form =>
                {
                    drawing.Remember(Dialogs.FileDialog<OpenFileDialog>(form, "LoadFileDialog"));
                    Dialogs.Press(form, "exportButton");
                    holeDiameter = Number(form, "HoleDiameterInput");
                    offsetCount = Number(form, "OffsetCountInput");
                    Dialogs.Press(form, "exportButton");
                    Dialogs.Press(form, "resetButton");
                    Dialogs.Press(form, "okButton");
                },
                form => Dialogs.ChooseFile(drawing.Recalled<OpenFileDialog>(), good),
                form => Dialogs.ChooseFile(drawing.Recalled<OpenFileDialog>(), bad),
                Message(text => messages[0] = text),
                form => Dialogs.ChooseFile(drawing.Recalled<OpenFileDialog>(), bad),
                Message(text => messages[1] = text)))
            {
                new BearingForm().ShowDialog();
            }
            Assert.Equal(100, holeDiameter);
            Assert.Equal(5, offsetCount);
            Assert.Equal(new[] { StringTable.GetString(19700), "查找路径中的数据文件出错! " }, messages);
        }

        [Fact]
        public void BearingFormSaveDialogsWriteTheChosenFileAndTheParameterSaveFindsNoNamesHere()
        {
            Drawing drawing = new Drawing();
            string saved = Path.Combine(drawing.Folder, "saved.xml"), exported = Path.Combine(drawing.Folder, "exported.xml");
            string unwritable = Path.Combine(drawing.Folder, "missing", "saved.xml"), message = null;
            bool openAfterFailure = false;
            using (new Dialogs(
                form =>
                {
                    drawing.Remember(Dialogs.FileDialog<SaveFileDialog>(form, "SaveFileDialog"));
                    // A failed save shows its message and keeps the form open with its values.
                    Dialogs.Press(form, "importButton");
                    openAfterFailure = form.Visible;
                    Dialogs.Press(form, "importButton");
                    // The parameter file's element names are hidden strings that do not meet here,
                    // so building it fails before anything is written.
                    Assert.Throws<NullReferenceException>(() => Dialogs.Press(form, "closeButton"));
                    Assert.Throws<NullReferenceException>(() => Dialogs.Press(form, "cancelButton"));
                    Dialogs.Press(form, "openButton");
                },
                form => Dialogs.ChooseFile(drawing.Recalled<SaveFileDialog>(), unwritable),
                Message(text => message = text),
                form => Dialogs.ChooseFile(drawing.Recalled<SaveFileDialog>(), saved),
                form => Dialogs.ChooseFile(drawing.Recalled<SaveFileDialog>(), exported)))
            {
                new BearingForm().ShowDialog();
            }
            Assert.True(openAfterFailure);
            Assert.Equal("保存的主文件存储在源目录之外。", message);
            Assert.Equal("750", XElement.Load(saved).Element("Params").Element("Base").Attribute("HJTZZKW").Value);
            Assert.False(File.Exists(exported));
            Assert.False(File.Exists(StringTable.GetString(19154)));
        }

        [Fact]
        public void SupportInputFormOkSavesTempFileAndOpeningLoadsItBack()
        {
            Drawing drawing = new Drawing();
            using (new Dialogs(form =>
            {
                Dialogs.Field<NumericUpDown>(form, "nudTopBH2").Value = 1234;
                Dialogs.Field<RadioButton>(form, "rbZC0").Checked = true;
                Dialogs.Field<CheckBox>(form, "chkDlDb").Checked = true;
                Dialogs.Click(form, "btnOK");
            }))
            {
                new SupportInputForm().ShowDialog();
            }
            Assert.True(File.Exists("temp_dlc.xml"));
            decimal topBH2 = 0;
            bool zc0 = false, dlDb = false, lengthEnabled = false;
            using (new Dialogs(form =>
            {
                topBH2 = Number(form, "nudTopBH2");
                zc0 = Dialogs.Field<RadioButton>(form, "rbZC0").Checked;
                dlDb = Dialogs.Field<CheckBox>(form, "chkDlDb").Checked;
                lengthEnabled = Dialogs.Field<GroupBox>(form, "gbZCLength").Enabled;
                Dialogs.Click(form, "btnCANCEL");
            }))
            {
                new SupportInputForm().ShowDialog();
            }
            Assert.Equal(1234, topBH2);
            Assert.True(zc0);
            Assert.True(dlDb);
            Assert.True(lengthEnabled);

            // A malformed file is reported and the form still opens.
            File.WriteAllText("temp_dlc.xml", "<ZCInfo><topBH2>x</topBH2></ZCInfo>");
            using (new Dialogs(form => Dialogs.Click(form, "btnCANCEL")))
            {
                new SupportInputForm().ShowDialog();
            }
            Assert.Contains("文件加载失败：", drawing.Output.ToString());
        }

        [Fact]
        public void SupportInputFormLoadsAFileIntoStrPathSavesAsAndRefusesAMalformedFile()
        {
            Drawing drawing = new Drawing();
            string copy = Path.Combine(drawing.Folder, "copy.xml"), bad = Path.Combine(drawing.Folder, "bad.xml");
            File.WriteAllText(bad, "<ZCInfo><topBH2>x</topBH2></ZCInfo>");
            string pathAfterGood = null;
            using (new Dialogs(
                form =>
                {
                    drawing.Remember(form);
                    Dialogs.FileDialog<SaveFileDialog>(form, "saveFileDialog1");
                    Dialogs.FileDialog<OpenFileDialog>(form, "openFileDialog1");
                    Dialogs.Click(form, "btnSaveAs");
                    Dialogs.Click(form, "btnLoadFile");
                    pathAfterGood = SupportInputForm.strPath;
                    Dialogs.Click(form, "btnLoadFile");
                    Dialogs.Click(form, "btnCANCEL");
                },
                form => Dialogs.ChooseFile(Dialogs.Field<SaveFileDialog>(drawing.Recalled<Form>(), "saveFileDialog1"), copy),
                form => Dialogs.ChooseFile(Dialogs.Field<OpenFileDialog>(drawing.Recalled<Form>(), "openFileDialog1"), copy),
                form => Dialogs.ChooseFile(Dialogs.Field<OpenFileDialog>(drawing.Recalled<Form>(), "openFileDialog1"), bad)))
            {
                new SupportInputForm().ShowDialog();
            }
            Assert.Equal("1000", XElement.Load(copy).Element("topBH2").Value);
            Assert.Equal(copy, pathAfterGood);
            Assert.Equal("", SupportInputForm.strPath);
            Assert.Contains("文件加载失败：", drawing.Output.ToString());
        }

        [Fact]
        public void SupportSettingsFormOkSetsTheChoicesAndCancelSetsTheCountToZero()
        {
            new Drawing();
            using (new Dialogs(form =>
            {
                Dialogs.Field<NumericUpDown>(form, "nudDiameter").Value = 2500;
                Dialogs.Field<NumericUpDown>(form, "nudQuantity").Value = 6;
                Dialogs.Field<RadioButton>(form, "rdoType2").Checked = true;
                Dialogs.Field<RadioButton>(form, "rdoPosition5").Checked = true;
                Dialogs.Press(form, "btnOK");
            }))
            {
                new SupportSettingsForm().ShowDialog();
            }
            Assert.Equal(2500, SupportSettingsForm.NominalDiameter);
            Assert.Equal(6, SupportSettingsForm.intEzNumber);
            Assert.Equal(StringTable.GetString(3068), SupportSettingsForm.strEsType);
            Assert.Equal(5, SupportSettingsForm.intEsNumber);

            using (new Dialogs(form => Dialogs.Press(form, "btnCancel")))
            {
                new SupportSettingsForm().ShowDialog();
            }
            Assert.Equal(0, SupportSettingsForm.intEzNumber);
        }
    }
}
