/*
 * Saves and loads the form's numeric inputs as an XML settings file, and releases the form's
 * components on disposal. SaveSettings builds a Data root holding a Params element with Base,
 * Anchor and Bearing children. It then writes each input's Value as an attribute on one of those
 * children, and puts an offset count and a fixed version on the root. The save and export handlers
 * both take their path from the same save dialog, while loading uses a separate dialog and
 * LoadFromXml. A load error is shown as a message rather than passed on.
 */
using System;
using System.Xml.Linq;

namespace GALVATRA
{
    public partial class BearingForm : System.Windows.Forms.Form
    {
        private void SaveSettings(string filename)
        {
            // The three empty children must exist before the lookups below, since Element returns
            // null for a missing child and the Add calls would then throw.
            XElement config = new XElement("Data",
                new XElement("Params",
                    new XElement("Base"),
                    new XElement("Anchor"),
                    new XElement("Bearing")));
            // An attribute name may appear only once per element, and adding a duplicate to the
            // same element throws here, outside the guarded write.
            config.Element("Params").Element("Base").Add(new XAttribute("JJTRN", this.HoleDiameterInput.Value));
            config.Element("Params").Element("Anchor").Add(new XAttribute("MaxZongDiK", this.AnchorLengthInput.Value));
            config.Element("Params").Element("Anchor").Add(new XAttribute("MaxGaoDu", this.AnchorDiameterInput.Value));
            config.Element("Params").Element("Base").Add(new XAttribute("HJTZZKW", this.PlateWidthInput.Value));
            config.Add(new XAttribute("MaxDiBan", this.OffsetCountInput.Value));
            // The version is written as the string "1" on the root, next to MaxDiBan, not inside
            // Params.
            config.Add(new XAttribute("Version", "1"));
            config.Element("Params").Element("Base").Add(new XAttribute("DiZi", this.BoltSpacingInput.Value));
            config.Element("Params").Element("Bearing").Add(new XAttribute("ZcZZ", this.BearingThicknessInput.Value));
            config.Element("Params").Element("Bearing").Add(new XAttribute("Y1", this.BearingWidthInput.Value));
            config.Element("Params").Element("Bearing").Add(new XAttribute("MaxHouDu", this.GussetThicknessInput.Value));
            config.Element("Params").Element("Anchor").Add(new XAttribute("X1", this.AnchorOffsetInput.Value));
            config.Element("Params").Element("Bearing").Add(new XAttribute("MaxHDSize", this.ElevationInput.Value));
            // Only the file write is guarded. A failure shows a message and keeps the form open
            // with its values, so the exception never reaches the caller.
            try
            {
                config.Save(filename);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("保存的主文件存储在源目录之外。");
            }
        }

        private void OnSaveDialogOk(object sender, EventArgs e)
        {
            // If the dialog is cancelled, nothing is built or written.
            if (this.SaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    SaveSettings(this.SaveFileDialog.FileName);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        private void OnLoadClick(object sender, EventArgs e)
        {
            string filename = null;
            if (this.LoadFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }
            filename = this.LoadFileDialog.FileName;
            try
            {
                LoadFromXml(filename);
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("查找路径中的数据文件出错! ");
            }
        }

        private void OnExportDialogOk(object sender, EventArgs e)
        {
            if (this.SaveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                try
                {
                    // Export shares the save dialog with OnSaveDialogOk but hands the chosen path
                    // to AppendParameterElements instead of SaveSettings.
                    AppendParameterElements(this.SaveFileDialog.FileName);
                }
                catch (Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The designer container is disposed only on explicit disposal, and the base form then
        /// frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
