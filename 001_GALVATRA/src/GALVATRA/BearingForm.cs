/*
 * A dialog of numeric inputs and two radio options that writes its values to XML files and reads
 * them back. OK builds an XML tree whose names and constant values all come from the string table,
 * adds the current control values as attributes, saves it to a fixed table path and closes the
 * form. Export hands another fixed path to SaveSettings and closes. Open-default and import both
 * call LoadFromXml, with a fixed path or one picked in the open dialog; only import catches load
 * failures.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Linq;

namespace GALVATRA
{
    public partial class BearingForm : Form
    {
        private IContainer components;
        private TabControl mainTabs;
        private TabPage inputTab;
        private TabPage outputTab;
        private Button okButton;
        private Button cancelButton;
        private GroupBox baseGroup;
        private NumericUpDown LeftWidthInput;
        private Label baseWidthLabel;
        private GroupBox heightGroup;
        private NumericUpDown RightWidthInput;
        private Label heightLabel;
        private NumericUpDown TopHeightInput;
        private Label thicknessLabel;
        private NumericUpDown BottomHeightInput;
        private NumericUpDown BaseLengthInput;
        private Label depthLabel;
        private Label loadLabel;
        private GroupBox loadGroup;
        private NumericUpDown BaseDepthInput;
        private NumericUpDown LoadForceInput;
        private Label loadFactorLabel;
        private Label loadUnitLabel;
        private GroupBox anchorGroup;
        private Label anchorLabel;
        private NumericUpDown AnchorOffsetInput;
        private Label anchorUnitLabel;
        private GroupBox boltGroup;
        private NumericUpDown BearingWidthInput;
        private Label boltCountLabel;
        private NumericUpDown BearingThicknessInput;
        private NumericUpDown BoltSpacingInput;
        private Label boltDiameterLabel;
        private Label boltSpacingLabel;
        private GroupBox weldGroup;
        private NumericUpDown PlateWidthInput;
        private Label weldSizeLabel;
        private NumericUpDown HoleDiameterInput;
        private Label weldLengthLabel;
        private NumericUpDown AnchorDiameterInput;
        private NumericUpDown AnchorLengthInput;
        private Label weldSpacingLabel;
        private Label weldCountLabel;
        private Button openButton;
        private Button saveAsButton;
        private GroupBox radiusGroup;
        private NumericUpDown DesignLoadInput;
        private Label radiusLabel;
        /// <summary>
        /// Its Checked state picks which of two constant attribute values OK writes.
        /// </summary>
        private RadioButton FirstOptionButton;
        private RadioButton SecondOptionButton;
        private NumericUpDown ElevationInput;
        private NumericUpDown OffsetInput;
        private Label offsetLabel;
        private NumericUpDown GussetThicknessInput;
        private Label rotationLabel;
        private Button exportButton;
        private Button importButton;
        /// <summary>
        /// Gives import its path; a cancelled dialog loads nothing.
        /// </summary>
        private OpenFileDialog LoadFileDialog;
        private SaveFileDialog SaveFileDialog;
        private Button resetButton;
        private Button closeButton;

        public BearingForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Closing on every event routed here ends the dialog without reading or saving any input.
        /// </summary>
        private void OnInputChanged(object sender, EventArgs e)
        {
            Close();
        }

        private void OnOutputChanged(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// The save runs before Close, so the input controls are read while the form is still open.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            string path2 = ResourceStrings.StringTable.Get(19154);
            AppendParameterElements(path2);
            Close();
        }

        /// <summary>
        /// The root holds one child with three empty grandchildren, and every later step adds
        /// attributes to that shape. Element returns null for a name it does not find, and the
        /// following Add then throws a NullReferenceException outside the try, so lookup names must
        /// match the created names exactly. Adding the same attribute name twice to one element
        /// throws InvalidOperationException.
        /// </summary>
        private void AppendParameterElements(string path)
        {
            XElement settings = new XElement(
                ResourceStrings.StringTable.Get(19212),
                new XElement(
                    ResourceStrings.StringTable.Get(19232),
                    new XElement(ResourceStrings.StringTable.Get(19240)),
                    new XElement(ResourceStrings.StringTable.Get(19248)),
                    new XElement(ResourceStrings.StringTable.Get(19256))));

            // LINQ to XML writes decimal values in invariant form and keeps their scale, so a
            // control value of 12.50 is stored as "12.50" whatever the user's culture.
            settings.Element(ResourceStrings.StringTable.Get(19264))
                .Element(ResourceStrings.StringTable.Get(19272))
                .Add(new XAttribute(ResourceStrings.StringTable.Get(19280), LeftWidthInput.Value));

            // Only the string-table constant reaches the file here, not any numeric value.
            if (FirstOptionButton.Checked)
            {
                settings.Element(ResourceStrings.StringTable.Get(19288))
                    .Element(ResourceStrings.StringTable.Get(19296))
                    .Add(new XAttribute(ResourceStrings.StringTable.Get(19304),
                        ResourceStrings.StringTable.Get(19316)));
            }
            else
            {
                settings.Element(ResourceStrings.StringTable.Get(19328))
                    .Element(ResourceStrings.StringTable.Get(19336))
                    .Add(new XAttribute(ResourceStrings.StringTable.Get(19344),
                        ResourceStrings.StringTable.Get(19356)));
            }

            settings.Element(ResourceStrings.StringTable.Get(19368))
                .Element(ResourceStrings.StringTable.Get(19376))
                .Add(new XAttribute(ResourceStrings.StringTable.Get(19384), BaseLengthInput.Value));

            settings.Element(ResourceStrings.StringTable.Get(19392))
                .Element(ResourceStrings.StringTable.Get(19400))
                .Add(new XAttribute(ResourceStrings.StringTable.Get(19408), BottomHeightInput.Value));

            settings.Element(ResourceStrings.StringTable.Get(19416))
                .Element(ResourceStrings.StringTable.Get(19424))
                .Add(new XAttribute(ResourceStrings.StringTable.Get(19432), TopHeightInput.Value));

            settings.Element(ResourceStrings.StringTable.Get(19440))
                .Element(ResourceStrings.StringTable.Get(19448))
                .Add(new XAttribute(ResourceStrings.StringTable.Get(19456), RightWidthInput.Value));

            settings.Element(ResourceStrings.StringTable.Get(19464))
                .Element(ResourceStrings.StringTable.Get(19472))
                .Add(new XAttribute(ResourceStrings.StringTable.Get(19480), BaseDepthInput.Value));

            settings.Element(ResourceStrings.StringTable.Get(19488))
                .Element(ResourceStrings.StringTable.Get(19496))
                .Add(new XAttribute(ResourceStrings.StringTable.Get(19504), LoadForceInput.Value));

            // These two attributes go on the root rather than on a grandchild, so readers find
            // them at the top level.
            settings.Add(new XAttribute(ResourceStrings.StringTable.Get(19512), DesignLoadInput.Value));
            settings.Add(new XAttribute(ResourceStrings.StringTable.Get(19520),
                ResourceStrings.StringTable.Get(19532)));

            // Only the disk write is guarded; errors from building the tree above reach the caller
            // unhandled.
            try
            {
                settings.Save(path);
            }
            catch (Exception)
            {
                // A failed save shows one fixed message and closes the form, so the user's entries
                // are not kept for a retry.
                MessageBox.Show(ResourceStrings.StringTable.Get(19540));
                Close();
            }
        }

        private void OnExportClick(object sender, EventArgs e)
        {
            // If SaveSettings throws, Close is never reached and the form stays open.
            string path2 = ResourceStrings.StringTable.Get(19584);
            SaveSettings(path2);
            Close();
        }

        private void OnOpenDefaultClick(object sender, EventArgs e)
        {
            string path2 = ResourceStrings.StringTable.Get(19642);
            // There is no try here, unlike import, so a failed load of the fixed path propagates
            // out of the click handler.
            LoadFromXml(path2);
        }

        private void OnImportClick(object sender, EventArgs e)
        {
            // Anything but OK, including Cancel, returns with the form unchanged.
            if (LoadFileDialog.ShowDialog() != DialogResult.OK)
                return;

            string path2 = LoadFileDialog.FileName;

            try
            {
                // Any exception from the load is caught, shown as one fixed message, and the form
                // stays open for another try.
                LoadFromXml(path2);
            }
            catch (Exception)
            {
                MessageBox.Show(ResourceStrings.StringTable.Get(19700));
            }
        }
    }
}
