/*
 * A dialog of numeric and choice inputs for two supports ("zc0" and "column") plus several plate
 * and elevation values, persisted as one XML document. SupportInputForm_Load fills the controls
 * from temp_dlc.xml, OK writes them back to that same relative path and closes, and the file
 * buttons read or write a user-chosen path. saveXml and LoadXML share one element layout, so a
 * file written by one can be read by the other. The radio handlers keep exactly one of each
 * support's two input group boxes enabled.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.IO;

namespace GALVATRA
{
    public class SupportInputForm : Form
    {
        /// <summary>
        /// Static, so the last file chosen through btnLoadFile is shared by every instance of the
        /// form. It is reset to "" when that file fails to load.
        /// </summary>
        public static string strPath = "";

        public SupportInputForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CheckedChanged fires on both radio buttons of a pair when the selection moves, so each
        /// handler acts only for the button that became checked. Without that guard the unchecking
        /// button would flip the groups back.
        /// </summary>
        private void rbZC0_CheckedChanged(object sender, EventArgs e)
        {
            if (rbZC0.Checked)
            {
                gbZCLength.Enabled = true;
                gbZCDistance.Enabled = false;
            }
        }

        private void rbZC1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbZC1.Checked)
            {
                gbZCDistance.Enabled = true;
                gbZCLength.Enabled = false;
            }
        }

        private void rbColumn0_CheckedChanged(object sender, EventArgs e)
        {
            if (rbColumn0.Checked)
            {
                gbColumnLength.Enabled = true;
                gbColumnDistance.Enabled = false;
            }
        }

        private void rbColumn1_CheckedChanged(object sender, EventArgs e)
        {
            if (rbColumn1.Checked)
            {
                gbColumnDistance.Enabled = true;
                gbColumnLength.Enabled = false;
            }
        }

        /// <summary>
        /// Closes without writing anything, so temp_dlc.xml keeps its previous contents.
        /// </summary>
        private void btnCANCEL_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // A relative name resolves against the process's current directory. The load handler
            // reads the same name, which is how confirmed values reappear the next time the form
            // opens.
            string sFilePath = "temp_dlc.xml";
            saveXml(sFilePath);
            this.Close();
        }

        /// <summary>
        /// Builds the complete element skeleton first, then fills it in. Every element LoadXML
        /// reads therefore exists in any file written here. The values are written with
        /// decimal.ToString in the current culture, matching Convert.ToDecimal on load.
        /// </summary>
        private void saveXml(string path)
        {
            XElement xe = new XElement("ZCInfo",
                        new XElement("zc0", new XElement("zcJl"),
                                             new XElement("zcSj"),
                                             new XElement("zcXj")),
                        new XElement("column", new XElement("zcJl"),
                                               new XElement("zcSj"),
                                               new XElement("zcXj")),
                        new XElement("topBH2"),
                        new XElement("topBH3"),
                        new XElement("dlBH3"),
                        new XElement("z1Elevation"),
                        new XElement("dlDb")
                       );

            // lx records which radio button is checked: "0" for the first button and "1" for the
            // second. LoadXML maps "0" back to the first button and any other value to the second.
            if (rbZC0.Checked) xe.Element("zc0").Add(new XAttribute("lx", "0"));
            else xe.Element("zc0").Add(new XAttribute("lx", "1"));

            xe.Element("zc0").Element("zcJl").Value = nudZCLength.Value.ToString();
            xe.Element("zc0").Element("zcSj").Value = nudZCUpDistance.Value.ToString();
            xe.Element("zc0").Element("zcXj").Value = nudZCDownDistance.Value.ToString();

            if (rbColumn0.Checked) xe.Element("column").Add(new XAttribute("lx", "0"));
            else xe.Element("column").Add(new XAttribute("lx", "1"));

            xe.Element("column").Element("zcJl").Value = nudColumnLength.Value.ToString();
            xe.Element("column").Element("zcSj").Value = nudColumnUpDistance.Value.ToString();
            xe.Element("column").Element("zcXj").Value = nudColumnDownDistance.Value.ToString();

            xe.Element("topBH2").Value = nudTopBH2.Value.ToString();
            xe.Element("topBH3").Value = nudTopBH3.Value.ToString();
            xe.Element("dlBH3").Value = nudDLBH3.Value.ToString();
            xe.Element("z1Elevation").Value = nudPipeElevation.Value.ToString();

            // Written as lowercase "true" or "false" because LoadXML compares against exactly
            // "true".
            if (chkDlDb.Checked) xe.Element("dlDb").Value = "true";
            else xe.Element("dlDb").Value = "false";

            try
            {
                xe.Save(path);
            }
            catch (System.Exception)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("保存失败XML文件不存在！");
            }
        }

        /// <summary>
        /// Returns silently when the file is missing, so the designer defaults stay. Controls are
        /// filled in the order shown. If an element is absent, or a value is outside a control's
        /// Minimum or Maximum, an exception stops the load, and the controls set before that point
        /// keep their new values. For example, a topBH2 of 5000 exceeds nudTopBH2's maximum of 3000
        /// and stops the load at its first assignment.
        /// </summary>
        private void LoadXML(string path)
        {
            try
            {
                if (!File.Exists(path)) return;

                XElement xe;
                XmlReaderSettings settings = new XmlReaderSettings();
                // DTD processing is prohibited and no resolver is set, so the reader never fetches
                // external entities.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                using (XmlReader reader = XmlReader.Create(path, settings))
                {
                    xe = XElement.Load(reader);
                }

                nudTopBH2.Value = Convert.ToDecimal(xe.Element("topBH2").Value);
                nudTopBH3.Value = Convert.ToDecimal(xe.Element("topBH3").Value);
                nudDLBH3.Value = Convert.ToDecimal(xe.Element("dlBH3").Value);
                nudPipeElevation.Value = Convert.ToDecimal(xe.Element("z1Elevation").Value);

                // Any value other than exactly "true", including "True", leaves the check box
                // cleared.
                if (xe.Element("dlDb").Value == "true") chkDlDb.Checked = true;
                else chkDlDb.Checked = false;

                nudZCLength.Value = Convert.ToDecimal(xe.Element("zc0").Element("zcJl").Value);
                nudZCUpDistance.Value = Convert.ToDecimal(xe.Element("zc0").Element("zcSj").Value);
                nudZCDownDistance.Value = Convert.ToDecimal(xe.Element("zc0").Element("zcXj").Value);

                if (xe.Element("zc0").Attribute("lx").Value == "0") rbZC0.Checked = true;
                else rbZC1.Checked = true;

                nudColumnLength.Value = Convert.ToDecimal(xe.Element("column").Element("zcJl").Value);
                nudColumnUpDistance.Value = Convert.ToDecimal(xe.Element("column").Element("zcSj").Value);
                nudColumnDownDistance.Value = Convert.ToDecimal(xe.Element("column").Element("zcXj").Value);

                if (xe.Element("column").Attribute("lx").Value == "0") rbColumn0.Checked = true;
                else rbColumn1.Checked = true;
            }
            catch (System.Exception ex)
            {
                Autodesk.AutoCAD.ApplicationServices.Core.Application.ShowAlertDialog("文件加载失败：" + ex.Message);
                // Rethrown after the alert so each caller decides what to do. The load handler
                // ignores the failure, and btnLoadFile clears strPath.
                throw;
            }
        }

        private void SupportInputForm_Load(object sender, EventArgs e)
        {
            string sFilePath = "temp_dlc.xml";
            try
            {
                // LoadXML has shown the failure; the form opens with the values it could read.
                LoadXML(sFilePath);
            }
            catch (System.Exception)
            { }
        }

        private void btnLoadFile_Click(object sender, EventArgs e)
        {
            // Cancelling the dialog leaves strPath and the controls unchanged.
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            strPath = openFileDialog1.FileName;

            try
            {
                LoadXML(strPath);
            }
            catch (System.Exception)
            { strPath = ""; }
        }

        /// <summary>
        /// Writes the current values to the chosen file without closing the form and without
        /// touching temp_dlc.xml.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    saveXml(saveFileDialog1.FileName);
                }
                catch (System.Exception)
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Designer container; it stays null here, hence the null check in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SupportInputForm));
            this.rbZC0 = new System.Windows.Forms.RadioButton();
            this.rbZC1 = new System.Windows.Forms.RadioButton();
            this.groupBox_ZC0 = new System.Windows.Forms.GroupBox();
            this.gbZCDistance = new System.Windows.Forms.GroupBox();
            this.nudZCDownDistance = new System.Windows.Forms.NumericUpDown();
            this.lblZCDownDistance = new System.Windows.Forms.Label();
            this.nudZCUpDistance = new System.Windows.Forms.NumericUpDown();
            this.lblZCUpDistance = new System.Windows.Forms.Label();
            this.gbZCLength = new System.Windows.Forms.GroupBox();
            this.nudZCLength = new System.Windows.Forms.NumericUpDown();
            this.lblZCLength = new System.Windows.Forms.Label();
            this.groupBox_field = new System.Windows.Forms.GroupBox();
            this.gbColumnDistance = new System.Windows.Forms.GroupBox();
            this.nudColumnDownDistance = new System.Windows.Forms.NumericUpDown();
            this.lblColumnDownDistance = new System.Windows.Forms.Label();
            this.nudColumnUpDistance = new System.Windows.Forms.NumericUpDown();
            this.lblColumnUpDistance = new System.Windows.Forms.Label();
            this.gbColumnLength = new System.Windows.Forms.GroupBox();
            this.nudColumnLength = new System.Windows.Forms.NumericUpDown();
            this.lblColumnLength = new System.Windows.Forms.Label();
            this.rbColumn0 = new System.Windows.Forms.RadioButton();
            this.rbColumn1 = new System.Windows.Forms.RadioButton();
            this.lblTopBH2 = new System.Windows.Forms.Label();
            this.nudTopBH2 = new System.Windows.Forms.NumericUpDown();
            this.nudTopBH3 = new System.Windows.Forms.NumericUpDown();
            this.lblTopBH3 = new System.Windows.Forms.Label();
            this.btnLoadFile = new System.Windows.Forms.Button();
            this.btnSaveAs = new System.Windows.Forms.Button();
            this.btnCANCEL = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.nudPipeElevation = new System.Windows.Forms.NumericUpDown();
            this.lblPiperElevation = new System.Windows.Forms.Label();
            this.nudDLBH3 = new System.Windows.Forms.NumericUpDown();
            this.lblDLBH3 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.chkDlDb = new System.Windows.Forms.CheckBox();
            this.groupBox_ZC0.SuspendLayout();
            this.gbZCDistance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudZCDownDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZCUpDistance)).BeginInit();
            this.gbZCLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudZCLength)).BeginInit();
            this.groupBox_field.SuspendLayout();
            this.gbColumnDistance.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnDownDistance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnUpDistance)).BeginInit();
            this.gbColumnLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnLength)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopBH2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopBH3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipeElevation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDLBH3)).BeginInit();
            this.SuspendLayout();
            // 
            // rbZC0
            // 
            this.rbZC0.AutoSize = true;
            this.rbZC0.Location = new System.Drawing.Point(35, 31);
            this.rbZC0.Name = "rbZC0";
            this.rbZC0.Size = new System.Drawing.Size(35, 16);
            this.rbZC0.TabIndex = 1;
            this.rbZC0.Text = "嵌固";
            this.rbZC0.UseVisualStyleBackColor = true;
            this.rbZC0.CheckedChanged += new System.EventHandler(this.rbZC0_CheckedChanged);
            // 
            // rbZC1
            // 
            this.rbZC1.AutoSize = true;
            this.rbZC1.Checked = true;
            this.rbZC1.Location = new System.Drawing.Point(203, 31);
            this.rbZC1.Name = "rbZC1";
            this.rbZC1.Size = new System.Drawing.Size(47, 16);
            this.rbZC1.TabIndex = 2;
            this.rbZC1.TabStop = true;
            this.rbZC1.Text = "铰接/滑动";
            this.rbZC1.UseVisualStyleBackColor = true;
            this.rbZC1.CheckedChanged += new System.EventHandler(this.rbZC1_CheckedChanged);
            // 
            // groupBox_ZC0
            // 
            this.groupBox_ZC0.Controls.Add(this.gbZCDistance);
            this.groupBox_ZC0.Controls.Add(this.gbZCLength);
            this.groupBox_ZC0.Controls.Add(this.rbZC0);
            this.groupBox_ZC0.Controls.Add(this.rbZC1);
            this.groupBox_ZC0.Location = new System.Drawing.Point(12, 12);
            this.groupBox_ZC0.Name = "groupBox_ZC0";
            this.groupBox_ZC0.Size = new System.Drawing.Size(336, 175);
            this.groupBox_ZC0.TabIndex = 3;
            this.groupBox_ZC0.TabStop = false;
            this.groupBox_ZC0.Text = "支撑0";
            // 
            // gbZCDistance
            // 
            this.gbZCDistance.Controls.Add(this.nudZCDownDistance);
            this.gbZCDistance.Controls.Add(this.lblZCDownDistance);
            this.gbZCDistance.Controls.Add(this.nudZCUpDistance);
            this.gbZCDistance.Controls.Add(this.lblZCUpDistance);
            this.gbZCDistance.Location = new System.Drawing.Point(168, 53);
            this.gbZCDistance.Name = "gbZCDistance";
            this.gbZCDistance.Size = new System.Drawing.Size(147, 112);
            this.gbZCDistance.TabIndex = 4;
            this.gbZCDistance.TabStop = false;
            // 
            // nudZCDownDistance
            // 
            this.nudZCDownDistance.DecimalPlaces = 1;
            this.nudZCDownDistance.Location = new System.Drawing.Point(54, 66);
            this.nudZCDownDistance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudZCDownDistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudZCDownDistance.Name = "nudZCDownDistance";
            this.nudZCDownDistance.Size = new System.Drawing.Size(69, 21);
            this.nudZCDownDistance.TabIndex = 3;
            this.nudZCDownDistance.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            // 
            // lblZCDownDistance
            // 
            this.lblZCDownDistance.AutoSize = true;
            this.lblZCDownDistance.Location = new System.Drawing.Point(7, 71);
            this.lblZCDownDistance.Name = "lblZCDownDistance";
            this.lblZCDownDistance.Size = new System.Drawing.Size(47, 12);
            this.lblZCDownDistance.TabIndex = 2;
            this.lblZCDownDistance.Text = "下部距离";
            // 
            // nudZCUpDistance
            // 
            this.nudZCUpDistance.DecimalPlaces = 1;
            this.nudZCUpDistance.Location = new System.Drawing.Point(54, 23);
            this.nudZCUpDistance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudZCUpDistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudZCUpDistance.Name = "nudZCUpDistance";
            this.nudZCUpDistance.Size = new System.Drawing.Size(69, 21);
            this.nudZCUpDistance.TabIndex = 1;
            this.nudZCUpDistance.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // lblZCUpDistance
            // 
            this.lblZCUpDistance.AutoSize = true;
            this.lblZCUpDistance.Location = new System.Drawing.Point(7, 25);
            this.lblZCUpDistance.Name = "lblZCUpDistance";
            this.lblZCUpDistance.Size = new System.Drawing.Size(47, 12);
            this.lblZCUpDistance.TabIndex = 0;
            this.lblZCUpDistance.Text = "上部距离";
            // 
            // gbZCLength
            // 
            this.gbZCLength.Controls.Add(this.nudZCLength);
            this.gbZCLength.Controls.Add(this.lblZCLength);
            this.gbZCLength.Enabled = false;
            this.gbZCLength.Location = new System.Drawing.Point(15, 53);
            this.gbZCLength.Name = "gbZCLength";
            this.gbZCLength.Size = new System.Drawing.Size(147, 112);
            this.gbZCLength.TabIndex = 3;
            this.gbZCLength.TabStop = false;
            // 
            // nudZCLength
            // 
            this.nudZCLength.DecimalPlaces = 1;
            this.nudZCLength.Location = new System.Drawing.Point(52, 23);
            this.nudZCLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudZCLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudZCLength.Name = "nudZCLength";
            this.nudZCLength.Size = new System.Drawing.Size(69, 21);
            this.nudZCLength.TabIndex = 1;
            this.nudZCLength.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lblZCLength
            // 
            this.lblZCLength.AutoSize = true;
            this.lblZCLength.Location = new System.Drawing.Point(4, 28);
            this.lblZCLength.Name = "lblZCLength";
            this.lblZCLength.Size = new System.Drawing.Size(47, 12);
            this.lblZCLength.TabIndex = 0;
            this.lblZCLength.Text = "支撑长";
            // 
            // groupBox_field
            // 
            this.groupBox_field.Controls.Add(this.gbColumnDistance);
            this.groupBox_field.Controls.Add(this.gbColumnLength);
            this.groupBox_field.Controls.Add(this.rbColumn0);
            this.groupBox_field.Controls.Add(this.rbColumn1);
            this.groupBox_field.Location = new System.Drawing.Point(354, 12);
            this.groupBox_field.Name = "groupBox_field";
            this.groupBox_field.Size = new System.Drawing.Size(336, 175);
            this.groupBox_field.TabIndex = 4;
            this.groupBox_field.TabStop = false;
            this.groupBox_field.Text = "柱对齐信息";
            // 
            // gbColumnDistance
            // 
            this.gbColumnDistance.Controls.Add(this.nudColumnDownDistance);
            this.gbColumnDistance.Controls.Add(this.lblColumnDownDistance);
            this.gbColumnDistance.Controls.Add(this.nudColumnUpDistance);
            this.gbColumnDistance.Controls.Add(this.lblColumnUpDistance);
            this.gbColumnDistance.Enabled = false;
            this.gbColumnDistance.Location = new System.Drawing.Point(168, 53);
            this.gbColumnDistance.Name = "gbColumnDistance";
            this.gbColumnDistance.Size = new System.Drawing.Size(147, 112);
            this.gbColumnDistance.TabIndex = 4;
            this.gbColumnDistance.TabStop = false;
            // 
            // nudColumnDownDistance
            // 
            this.nudColumnDownDistance.DecimalPlaces = 1;
            this.nudColumnDownDistance.Location = new System.Drawing.Point(54, 66);
            this.nudColumnDownDistance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudColumnDownDistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudColumnDownDistance.Name = "nudColumnDownDistance";
            this.nudColumnDownDistance.Size = new System.Drawing.Size(69, 21);
            this.nudColumnDownDistance.TabIndex = 3;
            this.nudColumnDownDistance.Value = new decimal(new int[] {
            150,
            0,
            0,
            0});
            // 
            // lblColumnDownDistance
            // 
            this.lblColumnDownDistance.AutoSize = true;
            this.lblColumnDownDistance.Location = new System.Drawing.Point(7, 71);
            this.lblColumnDownDistance.Name = "lblColumnDownDistance";
            this.lblColumnDownDistance.Size = new System.Drawing.Size(47, 12);
            this.lblColumnDownDistance.TabIndex = 2;
            this.lblColumnDownDistance.Text = "下部距离";
            // 
            // nudColumnUpDistance
            // 
            this.nudColumnUpDistance.DecimalPlaces = 1;
            this.nudColumnUpDistance.Location = new System.Drawing.Point(54, 23);
            this.nudColumnUpDistance.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudColumnUpDistance.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudColumnUpDistance.Name = "nudColumnUpDistance";
            this.nudColumnUpDistance.Size = new System.Drawing.Size(69, 21);
            this.nudColumnUpDistance.TabIndex = 1;
            this.nudColumnUpDistance.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // lblColumnUpDistance
            // 
            this.lblColumnUpDistance.AutoSize = true;
            this.lblColumnUpDistance.Location = new System.Drawing.Point(7, 25);
            this.lblColumnUpDistance.Name = "lblColumnUpDistance";
            this.lblColumnUpDistance.Size = new System.Drawing.Size(47, 12);
            this.lblColumnUpDistance.TabIndex = 0;
            this.lblColumnUpDistance.Text = "上部距离";
            // 
            // gbColumnLength
            // 
            this.gbColumnLength.Controls.Add(this.nudColumnLength);
            this.gbColumnLength.Controls.Add(this.lblColumnLength);
            this.gbColumnLength.Location = new System.Drawing.Point(15, 53);
            this.gbColumnLength.Name = "gbColumnLength";
            this.gbColumnLength.Size = new System.Drawing.Size(147, 112);
            this.gbColumnLength.TabIndex = 3;
            this.gbColumnLength.TabStop = false;
            // 
            // nudColumnLength
            // 
            this.nudColumnLength.DecimalPlaces = 1;
            this.nudColumnLength.Location = new System.Drawing.Point(52, 23);
            this.nudColumnLength.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.nudColumnLength.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudColumnLength.Name = "nudColumnLength";
            this.nudColumnLength.Size = new System.Drawing.Size(69, 21);
            this.nudColumnLength.TabIndex = 1;
            this.nudColumnLength.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            // 
            // lblColumnLength
            // 
            this.lblColumnLength.AutoSize = true;
            this.lblColumnLength.Location = new System.Drawing.Point(4, 28);
            this.lblColumnLength.Name = "lblColumnLength";
            this.lblColumnLength.Size = new System.Drawing.Size(47, 12);
            this.lblColumnLength.TabIndex = 0;
            this.lblColumnLength.Text = "支撑长";
            // 
            // rbColumn0
            // 
            this.rbColumn0.AutoSize = true;
            this.rbColumn0.Checked = true;
            this.rbColumn0.Location = new System.Drawing.Point(35, 31);
            this.rbColumn0.Name = "rbColumn0";
            this.rbColumn0.Size = new System.Drawing.Size(35, 16);
            this.rbColumn0.TabIndex = 1;
            this.rbColumn0.TabStop = true;
            this.rbColumn0.Text = "下柱";
            this.rbColumn0.UseVisualStyleBackColor = true;
            this.rbColumn0.CheckedChanged += new System.EventHandler(this.rbColumn0_CheckedChanged);
            // 
            // rbColumn1
            // 
            this.rbColumn1.AutoSize = true;
            this.rbColumn1.Location = new System.Drawing.Point(203, 31);
            this.rbColumn1.Name = "rbColumn1";
            this.rbColumn1.Size = new System.Drawing.Size(47, 16);
            this.rbColumn1.TabIndex = 2;
            this.rbColumn1.Text = "上柱";
            this.rbColumn1.UseVisualStyleBackColor = true;
            this.rbColumn1.CheckedChanged += new System.EventHandler(this.rbColumn1_CheckedChanged);
            // 
            // lblTopBH2
            // 
            this.lblTopBH2.AutoSize = true;
            this.lblTopBH2.Location = new System.Drawing.Point(25, 203);
            this.lblTopBH2.Name = "lblTopBH2";
            this.lblTopBH2.Size = new System.Drawing.Size(41, 12);
            this.lblTopBH2.TabIndex = 5;
            this.lblTopBH2.Text = "顶板厚";
            // 
            // nudTopBH2
            // 
            this.nudTopBH2.DecimalPlaces = 1;
            this.nudTopBH2.Location = new System.Drawing.Point(72, 199);
            this.nudTopBH2.Maximum = new decimal(new int[] {
            3000,
            0,
            0,
            0});
            this.nudTopBH2.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTopBH2.Name = "nudTopBH2";
            this.nudTopBH2.Size = new System.Drawing.Size(69, 21);
            this.nudTopBH2.TabIndex = 6;
            this.nudTopBH2.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // nudTopBH3
            // 
            this.nudTopBH3.DecimalPlaces = 1;
            this.nudTopBH3.Location = new System.Drawing.Point(240, 199);
            this.nudTopBH3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudTopBH3.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudTopBH3.Name = "nudTopBH3";
            this.nudTopBH3.Size = new System.Drawing.Size(69, 21);
            this.nudTopBH3.TabIndex = 8;
            this.nudTopBH3.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // lblTopBH3
            // 
            this.lblTopBH3.AutoSize = true;
            this.lblTopBH3.Location = new System.Drawing.Point(151, 201);
            this.lblTopBH3.Name = "lblTopBH3";
            this.lblTopBH3.Size = new System.Drawing.Size(83, 12);
            this.lblTopBH3.TabIndex = 7;
            this.lblTopBH3.Text = "顶部钢板宽度";
            // 
            // btnLoadFile
            // 
            this.btnLoadFile.Location = new System.Drawing.Point(88, 270);
            this.btnLoadFile.Name = "btnLoadFile";
            this.btnLoadFile.Size = new System.Drawing.Size(94, 38);
            this.btnLoadFile.TabIndex = 12;
            this.btnLoadFile.Text = "...";
            this.btnLoadFile.UseVisualStyleBackColor = true;
            this.btnLoadFile.Click += new System.EventHandler(this.btnLoadFile_Click);
            // 
            // btnSaveAs
            // 
            this.btnSaveAs.Location = new System.Drawing.Point(234, 270);
            this.btnSaveAs.Name = "btnSaveAs";
            this.btnSaveAs.Size = new System.Drawing.Size(94, 38);
            this.btnSaveAs.TabIndex = 11;
            this.btnSaveAs.Text = "存另一处";
            this.btnSaveAs.UseVisualStyleBackColor = true;
            this.btnSaveAs.Click += new System.EventHandler(this.btnSaveAs_Click);
            // 
            // btnCANCEL
            // 
            this.btnCANCEL.Location = new System.Drawing.Point(523, 270);
            this.btnCANCEL.Name = "btnCANCEL";
            this.btnCANCEL.Size = new System.Drawing.Size(94, 38);
            this.btnCANCEL.TabIndex = 10;
            this.btnCANCEL.Text = "取消";
            this.btnCANCEL.UseVisualStyleBackColor = true;
            this.btnCANCEL.Click += new System.EventHandler(this.btnCANCEL_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(379, 270);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(94, 38);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "确认自动";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // nudPipeElevation
            // 
            this.nudPipeElevation.Location = new System.Drawing.Point(557, 197);
            this.nudPipeElevation.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.nudPipeElevation.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudPipeElevation.Name = "nudPipeElevation";
            this.nudPipeElevation.Size = new System.Drawing.Size(69, 21);
            this.nudPipeElevation.TabIndex = 14;
            this.nudPipeElevation.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // lblPiperElevation
            // 
            this.lblPiperElevation.AutoSize = true;
            this.lblPiperElevation.Location = new System.Drawing.Point(509, 201);
            this.lblPiperElevation.Name = "lblPiperElevation";
            this.lblPiperElevation.Size = new System.Drawing.Size(41, 12);
            this.lblPiperElevation.TabIndex = 13;
            this.lblPiperElevation.Text = "自动孔标高：";
            // 
            // nudDLBH3
            // 
            this.nudDLBH3.DecimalPlaces = 1;
            this.nudDLBH3.Location = new System.Drawing.Point(421, 199);
            this.nudDLBH3.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nudDLBH3.Name = "nudDLBH3";
            this.nudDLBH3.Size = new System.Drawing.Size(69, 21);
            this.nudDLBH3.TabIndex = 16;
            // 
            // lblDLBH3
            // 
            this.lblDLBH3.AutoSize = true;
            this.lblDLBH3.Location = new System.Drawing.Point(325, 199);
            this.lblDLBH3.Name = "lblDLBH3";
            this.lblDLBH3.Size = new System.Drawing.Size(83, 12);
            this.lblDLBH3.TabIndex = 15;
            this.lblDLBH3.Text = "底部钢板宽度";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.Filter = "XML|*.xml";
            this.openFileDialog1.RestoreDirectory = true;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "XML|*.xml";
            this.saveFileDialog1.RestoreDirectory = true;
            // 
            // chkDlDb
            // 
            this.chkDlDb.AutoSize = true;
            this.chkDlDb.Location = new System.Drawing.Point(642, 201);
            this.chkDlDb.Name = "chkDlDb";
            this.chkDlDb.Size = new System.Drawing.Size(48, 16);
            this.chkDlDb.TabIndex = 17;
            this.chkDlDb.Text = "打梁画底部钢板";
            this.chkDlDb.UseVisualStyleBackColor = true;
            // 
            // SupportInputForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(718, 326);
            this.Controls.Add(this.chkDlDb);
            this.Controls.Add(this.nudDLBH3);
            this.Controls.Add(this.lblDLBH3);
            this.Controls.Add(this.nudPipeElevation);
            this.Controls.Add(this.lblPiperElevation);
            this.Controls.Add(this.btnLoadFile);
            this.Controls.Add(this.btnSaveAs);
            this.Controls.Add(this.btnCANCEL);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.nudTopBH3);
            this.Controls.Add(this.lblTopBH3);
            this.Controls.Add(this.nudTopBH2);
            this.Controls.Add(this.lblTopBH2);
            this.Controls.Add(this.groupBox_field);
            this.Controls.Add(this.groupBox_ZC0);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "SupportInputForm";
            this.Text = "钢柱详细信息";
            this.Load += new System.EventHandler(this.SupportInputForm_Load);
            this.groupBox_ZC0.ResumeLayout(false);
            this.groupBox_ZC0.PerformLayout();
            this.gbZCDistance.ResumeLayout(false);
            this.gbZCDistance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudZCDownDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudZCUpDistance)).EndInit();
            this.gbZCLength.ResumeLayout(false);
            this.gbZCLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudZCLength)).EndInit();
            this.groupBox_field.ResumeLayout(false);
            this.groupBox_field.PerformLayout();
            this.gbColumnDistance.ResumeLayout(false);
            this.gbColumnDistance.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnDownDistance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnUpDistance)).EndInit();
            this.gbColumnLength.ResumeLayout(false);
            this.gbColumnLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudColumnLength)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopBH2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTopBH3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudPipeElevation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudDLBH3)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// Controls created by InitializeComponent. Each numeric control's Minimum, Maximum and
        /// DecimalPlaces set there bound the values that saveXml writes and that LoadXML may
        /// assign.
        /// </summary>
        private RadioButton rbZC0;
        private RadioButton rbZC1;
        private GroupBox groupBox_ZC0;
        private GroupBox gbZCDistance;
        private NumericUpDown nudZCDownDistance;
        private Label lblZCDownDistance;
        private NumericUpDown nudZCUpDistance;
        private Label lblZCUpDistance;
        private GroupBox gbZCLength;
        private NumericUpDown nudZCLength;
        private Label lblZCLength;
        private GroupBox groupBox_field;
        private GroupBox gbColumnDistance;
        private NumericUpDown nudColumnDownDistance;
        private Label lblColumnDownDistance;
        private NumericUpDown nudColumnUpDistance;
        private Label lblColumnUpDistance;
        private GroupBox gbColumnLength;
        private NumericUpDown nudColumnLength;
        private Label lblColumnLength;
        private RadioButton rbColumn0;
        private RadioButton rbColumn1;
        private Label lblTopBH2;
        private NumericUpDown nudTopBH2;
        private NumericUpDown nudTopBH3;
        private Label lblTopBH3;
        private Button btnLoadFile;
        private Button btnSaveAs;
        private Button btnCANCEL;
        private Button btnOK;
        private NumericUpDown nudPipeElevation;
        private Label lblPiperElevation;
        private NumericUpDown nudDLBH3;
        private Label lblDLBH3;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private CheckBox chkDlDb;
    }
}
