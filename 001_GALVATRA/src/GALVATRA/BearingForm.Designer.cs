using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GALVATRA
{
    public partial class BearingForm : Form
    {
        private NumericUpDown OffsetCountInput;

        /// <summary>
        /// Numeric inputs must stay inside BeginInit/EndInit so Value is set after Minimum and
        /// Maximum.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BearingForm));
            this.mainTabs = new System.Windows.Forms.TabControl();
            this.inputTab = new System.Windows.Forms.TabPage();
            this.exportButton = new System.Windows.Forms.Button();
            this.importButton = new System.Windows.Forms.Button();
            this.OffsetCountInput = new System.Windows.Forms.NumericUpDown();
            this.offsetLabel = new System.Windows.Forms.Label();
            this.anchorGroup = new System.Windows.Forms.GroupBox();
            this.ElevationInput = new System.Windows.Forms.NumericUpDown();
            this.anchorLabel = new System.Windows.Forms.Label();
            this.AnchorOffsetInput = new System.Windows.Forms.NumericUpDown();
            this.anchorUnitLabel = new System.Windows.Forms.Label();
            this.boltGroup = new System.Windows.Forms.GroupBox();
            this.GussetThicknessInput = new System.Windows.Forms.NumericUpDown();
            this.rotationLabel = new System.Windows.Forms.Label();
            this.BearingWidthInput = new System.Windows.Forms.NumericUpDown();
            this.boltCountLabel = new System.Windows.Forms.Label();
            this.BearingThicknessInput = new System.Windows.Forms.NumericUpDown();
            this.BoltSpacingInput = new System.Windows.Forms.NumericUpDown();
            this.boltDiameterLabel = new System.Windows.Forms.Label();
            this.boltSpacingLabel = new System.Windows.Forms.Label();
            this.weldGroup = new System.Windows.Forms.GroupBox();
            this.PlateWidthInput = new System.Windows.Forms.NumericUpDown();
            this.weldSizeLabel = new System.Windows.Forms.Label();
            this.HoleDiameterInput = new System.Windows.Forms.NumericUpDown();
            this.weldLengthLabel = new System.Windows.Forms.Label();
            this.AnchorDiameterInput = new System.Windows.Forms.NumericUpDown();
            this.AnchorLengthInput = new System.Windows.Forms.NumericUpDown();
            this.weldSpacingLabel = new System.Windows.Forms.Label();
            this.weldCountLabel = new System.Windows.Forms.Label();
            this.openButton = new System.Windows.Forms.Button();
            this.saveAsButton = new System.Windows.Forms.Button();
            this.outputTab = new System.Windows.Forms.TabPage();
            this.resetButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.radiusGroup = new System.Windows.Forms.GroupBox();
            this.DesignLoadInput = new System.Windows.Forms.NumericUpDown();
            this.radiusLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.baseGroup = new System.Windows.Forms.GroupBox();
            this.FirstOptionButton = new System.Windows.Forms.RadioButton();
            this.SecondOptionButton = new System.Windows.Forms.RadioButton();
            this.LeftWidthInput = new System.Windows.Forms.NumericUpDown();
            this.baseWidthLabel = new System.Windows.Forms.Label();
            this.heightGroup = new System.Windows.Forms.GroupBox();
            this.RightWidthInput = new System.Windows.Forms.NumericUpDown();
            this.heightLabel = new System.Windows.Forms.Label();
            this.TopHeightInput = new System.Windows.Forms.NumericUpDown();
            this.thicknessLabel = new System.Windows.Forms.Label();
            this.BottomHeightInput = new System.Windows.Forms.NumericUpDown();
            this.BaseLengthInput = new System.Windows.Forms.NumericUpDown();
            this.depthLabel = new System.Windows.Forms.Label();
            this.loadLabel = new System.Windows.Forms.Label();
            this.loadGroup = new System.Windows.Forms.GroupBox();
            this.BaseDepthInput = new System.Windows.Forms.NumericUpDown();
            this.LoadForceInput = new System.Windows.Forms.NumericUpDown();
            this.loadFactorLabel = new System.Windows.Forms.Label();
            this.loadUnitLabel = new System.Windows.Forms.Label();
            this.LoadFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.mainTabs.SuspendLayout();
            this.inputTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetCountInput)).BeginInit();
            this.anchorGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ElevationInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnchorOffsetInput)).BeginInit();
            this.boltGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GussetThicknessInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BearingWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BearingThicknessInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BoltSpacingInput)).BeginInit();
            this.weldGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PlateWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.HoleDiameterInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnchorDiameterInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnchorLengthInput)).BeginInit();
            this.outputTab.SuspendLayout();
            this.radiusGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DesignLoadInput)).BeginInit();
            this.baseGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeftWidthInput)).BeginInit();
            this.heightGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RightWidthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopHeightInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomHeightInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseLengthInput)).BeginInit();
            this.loadGroup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BaseDepthInput)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoadForceInput)).BeginInit();
            this.SuspendLayout();
            //
            // mainTabs
            //
            this.mainTabs.Controls.Add(this.inputTab);
            this.mainTabs.Controls.Add(this.outputTab);
            this.mainTabs.Location = new System.Drawing.Point(12, 12);
            this.mainTabs.Name = ResourceStrings.StringTable.GetString(20604);
            this.mainTabs.SelectedIndex = 0;
            this.mainTabs.Size = new System.Drawing.Size(601, 337);
            this.mainTabs.TabIndex = 0;
            //
            // inputTab
            //
            this.inputTab.Controls.Add(this.exportButton);
            this.inputTab.Controls.Add(this.importButton);
            this.inputTab.Controls.Add(this.OffsetCountInput);
            this.inputTab.Controls.Add(this.offsetLabel);
            this.inputTab.Controls.Add(this.anchorGroup);
            this.inputTab.Controls.Add(this.boltGroup);
            this.inputTab.Controls.Add(this.weldGroup);
            this.inputTab.Controls.Add(this.openButton);
            this.inputTab.Controls.Add(this.saveAsButton);
            this.inputTab.Location = new System.Drawing.Point(4, 22);
            this.inputTab.Name = ResourceStrings.StringTable.GetString(20622);
            this.inputTab.Padding = new System.Windows.Forms.Padding(3);
            this.inputTab.Size = new System.Drawing.Size(593, 311);
            this.inputTab.TabIndex = 0;
            this.inputTab.Text = ResourceStrings.StringTable.GetString(20634);
            this.inputTab.UseVisualStyleBackColor = true;
            //
            // exportButton
            //
            this.exportButton.Location = new System.Drawing.Point(58, 253);
            this.exportButton.Name = ResourceStrings.StringTable.GetString(20642);
            this.exportButton.Size = new System.Drawing.Size(77, 26);
            this.exportButton.TabIndex = 13;
            this.exportButton.Text = ResourceStrings.StringTable.GetString(20660);
            this.exportButton.UseVisualStyleBackColor = true;
            this.exportButton.Click += new System.EventHandler(this.OnImportClick);
            //
            // importButton
            //
            this.importButton.Location = new System.Drawing.Point(186, 253);
            this.importButton.Name = ResourceStrings.StringTable.GetString(20672);
            this.importButton.Size = new System.Drawing.Size(77, 26);
            this.importButton.TabIndex = 12;
            this.importButton.Text = ResourceStrings.StringTable.GetString(20694);
            this.importButton.UseVisualStyleBackColor = true;
            this.importButton.Click += new System.EventHandler(this.OnSaveDialogOk);
            //
            // OffsetCountInput
            //
            this.OffsetCountInput.Location = new System.Drawing.Point(496, 182);
            this.OffsetCountInput.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.OffsetCountInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.OffsetCountInput.Name = ResourceStrings.StringTable.GetString(20710);
            this.OffsetCountInput.Size = new System.Drawing.Size(76, 21);
            this.OffsetCountInput.TabIndex = 11;
            this.OffsetCountInput.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            //
            // offsetLabel
            //
            this.offsetLabel.AutoSize = true;
            this.offsetLabel.Location = new System.Drawing.Point(427, 184);
            this.offsetLabel.Name = ResourceStrings.StringTable.GetString(20734);
            this.offsetLabel.Size = new System.Drawing.Size(65, 12);
            this.offsetLabel.TabIndex = 10;
            this.offsetLabel.Text = ResourceStrings.StringTable.GetString(20750);
            //
            // anchorGroup
            //
            this.anchorGroup.Controls.Add(this.ElevationInput);
            this.anchorGroup.Controls.Add(this.anchorLabel);
            this.anchorGroup.Controls.Add(this.AnchorOffsetInput);
            this.anchorGroup.Controls.Add(this.anchorUnitLabel);
            this.anchorGroup.Location = new System.Drawing.Point(406, 28);
            this.anchorGroup.Name = ResourceStrings.StringTable.GetString(20764);
            this.anchorGroup.Size = new System.Drawing.Size(172, 117);
            this.anchorGroup.TabIndex = 9;
            this.anchorGroup.TabStop = false;
            this.anchorGroup.Text = ResourceStrings.StringTable.GetString(20786);
            //
            // ElevationInput
            //
            this.ElevationInput.Location = new System.Drawing.Point(90, 81);
            this.ElevationInput.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.ElevationInput.Name = ResourceStrings.StringTable.GetString(20794);
            this.ElevationInput.Size = new System.Drawing.Size(76, 21);
            this.ElevationInput.TabIndex = 17;
            this.ElevationInput.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            //
            // anchorLabel
            //
            this.anchorLabel.AutoSize = true;
            this.anchorLabel.Location = new System.Drawing.Point(6, 87);
            this.anchorLabel.Name = ResourceStrings.StringTable.GetString(20810);
            this.anchorLabel.Size = new System.Drawing.Size(89, 12);
            this.anchorLabel.TabIndex = 16;
            this.anchorLabel.Text = ResourceStrings.StringTable.GetString(20828);
            //
            // AnchorOffsetInput
            //
            this.AnchorOffsetInput.Location = new System.Drawing.Point(90, 36);
            this.AnchorOffsetInput.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.AnchorOffsetInput.Name = ResourceStrings.StringTable.GetString(20846);
            this.AnchorOffsetInput.Size = new System.Drawing.Size(76, 21);
            this.AnchorOffsetInput.TabIndex = 10;
            this.AnchorOffsetInput.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            //
            // anchorUnitLabel
            //
            this.anchorUnitLabel.AutoSize = true;
            this.anchorUnitLabel.Location = new System.Drawing.Point(6, 38);
            this.anchorUnitLabel.Name = ResourceStrings.StringTable.GetString(20862);
            this.anchorUnitLabel.Size = new System.Drawing.Size(53, 12);
            this.anchorUnitLabel.TabIndex = 9;
            this.anchorUnitLabel.Text = ResourceStrings.StringTable.GetString(20880);
            //
            // boltGroup
            //
            this.boltGroup.Controls.Add(this.GussetThicknessInput);
            this.boltGroup.Controls.Add(this.rotationLabel);
            this.boltGroup.Controls.Add(this.BearingWidthInput);
            this.boltGroup.Controls.Add(this.boltCountLabel);
            this.boltGroup.Controls.Add(this.BearingThicknessInput);
            this.boltGroup.Controls.Add(this.BoltSpacingInput);
            this.boltGroup.Controls.Add(this.boltDiameterLabel);
            this.boltGroup.Controls.Add(this.boltSpacingLabel);
            this.boltGroup.Location = new System.Drawing.Point(198, 28);
            this.boltGroup.Name = ResourceStrings.StringTable.GetString(20894);
            this.boltGroup.Size = new System.Drawing.Size(171, 195);
            this.boltGroup.TabIndex = 8;
            this.boltGroup.TabStop = false;
            this.boltGroup.Text = ResourceStrings.StringTable.GetString(20916);
            //
            // GussetThicknessInput
            //
            this.GussetThicknessInput.Location = new System.Drawing.Point(77, 158);
            this.GussetThicknessInput.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.GussetThicknessInput.Name = ResourceStrings.StringTable.GetString(20924);
            this.GussetThicknessInput.Size = new System.Drawing.Size(76, 21);
            this.GussetThicknessInput.TabIndex = 13;
            this.GussetThicknessInput.Value = new decimal(new int[] {
            500,
            0,
            0,
            0});
            //
            // rotationLabel
            //
            this.rotationLabel.AutoSize = true;
            this.rotationLabel.Location = new System.Drawing.Point(6, 163);
            this.rotationLabel.Name = ResourceStrings.StringTable.GetString(20948);
            this.rotationLabel.Size = new System.Drawing.Size(47, 12);
            this.rotationLabel.TabIndex = 12;
            this.rotationLabel.Text = ResourceStrings.StringTable.GetString(20964);
            //
            // BearingWidthInput
            //
            this.BearingWidthInput.Location = new System.Drawing.Point(77, 123);
            this.BearingWidthInput.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.BearingWidthInput.Name = ResourceStrings.StringTable.GetString(20976);
            this.BearingWidthInput.Size = new System.Drawing.Size(76, 21);
            this.BearingWidthInput.TabIndex = 11;
            this.BearingWidthInput.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            //
            // boltCountLabel
            //
            this.boltCountLabel.AutoSize = true;
            this.boltCountLabel.Location = new System.Drawing.Point(6, 128);
            this.boltCountLabel.Name = ResourceStrings.StringTable.GetString(20996);
            this.boltCountLabel.Size = new System.Drawing.Size(77, 12);
            this.boltCountLabel.TabIndex = 10;
            this.boltCountLabel.Text = ResourceStrings.StringTable.GetString(21014);
            //
            // BearingThicknessInput
            //
            this.BearingThicknessInput.Location = new System.Drawing.Point(77, 76);
            this.BearingThicknessInput.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.BearingThicknessInput.Name = ResourceStrings.StringTable.GetString(21032);
            this.BearingThicknessInput.Size = new System.Drawing.Size(76, 21);
            this.BearingThicknessInput.TabIndex = 9;
            this.BearingThicknessInput.Value = new decimal(new int[] {
            12,
            0,
            0,
            0});
            //
            // BoltSpacingInput
            //
            this.BoltSpacingInput.Location = new System.Drawing.Point(77, 36);
            this.BoltSpacingInput.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.BoltSpacingInput.Name = ResourceStrings.StringTable.GetString(21058);
            this.BoltSpacingInput.Size = new System.Drawing.Size(76, 21);
            this.BoltSpacingInput.TabIndex = 8;
            this.BoltSpacingInput.Value = new decimal(new int[] {
            270,
            0,
            0,
            0});
            //
            // boltDiameterLabel
            //
            this.boltDiameterLabel.AutoSize = true;
            this.boltDiameterLabel.Location = new System.Drawing.Point(6, 83);
            this.boltDiameterLabel.Name = ResourceStrings.StringTable.GetString(21078);
            this.boltDiameterLabel.Size = new System.Drawing.Size(59, 12);
            this.boltDiameterLabel.TabIndex = 7;
            this.boltDiameterLabel.Text = ResourceStrings.StringTable.GetString(21096);
            //
            // boltSpacingLabel
            //
            this.boltSpacingLabel.AutoSize = true;
            this.boltSpacingLabel.Location = new System.Drawing.Point(6, 40);
            this.boltSpacingLabel.Name = ResourceStrings.StringTable.GetString(21110);
            this.boltSpacingLabel.Size = new System.Drawing.Size(53, 12);
            this.boltSpacingLabel.TabIndex = 6;
            this.boltSpacingLabel.Text = ResourceStrings.StringTable.GetString(21128);
            //
            // weldGroup
            //
            this.weldGroup.Controls.Add(this.PlateWidthInput);
            this.weldGroup.Controls.Add(this.weldSizeLabel);
            this.weldGroup.Controls.Add(this.HoleDiameterInput);
            this.weldGroup.Controls.Add(this.weldLengthLabel);
            this.weldGroup.Controls.Add(this.AnchorDiameterInput);
            this.weldGroup.Controls.Add(this.AnchorLengthInput);
            this.weldGroup.Controls.Add(this.weldSpacingLabel);
            this.weldGroup.Controls.Add(this.weldCountLabel);
            this.weldGroup.Location = new System.Drawing.Point(22, 28);
            this.weldGroup.Name = ResourceStrings.StringTable.GetString(21142);
            this.weldGroup.Size = new System.Drawing.Size(157, 195);
            this.weldGroup.TabIndex = 7;
            this.weldGroup.TabStop = false;
            this.weldGroup.Text = ResourceStrings.StringTable.GetString(21164);
            //
            // PlateWidthInput
            //
            this.PlateWidthInput.Location = new System.Drawing.Point(75, 145);
            this.PlateWidthInput.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.PlateWidthInput.Name = ResourceStrings.StringTable.GetString(21172);
            this.PlateWidthInput.Size = new System.Drawing.Size(76, 21);
            this.PlateWidthInput.TabIndex = 15;
            this.PlateWidthInput.Value = new decimal(new int[] {
            750,
            0,
            0,
            0});
            //
            // weldSizeLabel
            //
            this.weldSizeLabel.AutoSize = true;
            this.weldSizeLabel.Location = new System.Drawing.Point(6, 154);
            this.weldSizeLabel.Name = ResourceStrings.StringTable.GetString(21200);
            this.weldSizeLabel.Size = new System.Drawing.Size(53, 12);
            this.weldSizeLabel.TabIndex = 14;
            this.weldSizeLabel.Text = ResourceStrings.StringTable.GetString(21218);
            //
            // HoleDiameterInput
            //
            this.HoleDiameterInput.Location = new System.Drawing.Point(75, 40);
            this.HoleDiameterInput.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.HoleDiameterInput.Name = ResourceStrings.StringTable.GetString(21232);
            this.HoleDiameterInput.Size = new System.Drawing.Size(76, 21);
            this.HoleDiameterInput.TabIndex = 7;
            this.HoleDiameterInput.Value = new decimal(new int[] {
            230,
            0,
            0,
            0});
            //
            // weldLengthLabel
            //
            this.weldLengthLabel.AutoSize = true;
            this.weldLengthLabel.Location = new System.Drawing.Point(6, 40);
            this.weldLengthLabel.Name = ResourceStrings.StringTable.GetString(21260);
            this.weldLengthLabel.Size = new System.Drawing.Size(41, 12);
            this.weldLengthLabel.TabIndex = 6;
            this.weldLengthLabel.Text = ResourceStrings.StringTable.GetString(21278);
            //
            // AnchorDiameterInput
            //
            this.AnchorDiameterInput.Location = new System.Drawing.Point(75, 112);
            this.AnchorDiameterInput.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.AnchorDiameterInput.Name = ResourceStrings.StringTable.GetString(21290);
            this.AnchorDiameterInput.Size = new System.Drawing.Size(76, 21);
            this.AnchorDiameterInput.TabIndex = 5;
            this.AnchorDiameterInput.Value = new decimal(new int[] {
            16,
            0,
            0,
            0});
            //
            // AnchorLengthInput
            //
            this.AnchorLengthInput.Location = new System.Drawing.Point(75, 78);
            this.AnchorLengthInput.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.AnchorLengthInput.Name = ResourceStrings.StringTable.GetString(21316);
            this.AnchorLengthInput.Size = new System.Drawing.Size(76, 21);
            this.AnchorLengthInput.TabIndex = 4;
            this.AnchorLengthInput.Value = new decimal(new int[] {
            180,
            0,
            0,
            0});
            //
            // weldSpacingLabel
            //
            this.weldSpacingLabel.AutoSize = true;
            this.weldSpacingLabel.Location = new System.Drawing.Point(6, 114);
            this.weldSpacingLabel.Name = ResourceStrings.StringTable.GetString(21342);
            this.weldSpacingLabel.Size = new System.Drawing.Size(59, 12);
            this.weldSpacingLabel.TabIndex = 2;
            this.weldSpacingLabel.Text = ResourceStrings.StringTable.GetString(21360);
            //
            // weldCountLabel
            //
            this.weldCountLabel.AutoSize = true;
            this.weldCountLabel.Location = new System.Drawing.Point(6, 78);
            this.weldCountLabel.Name = ResourceStrings.StringTable.GetString(21374);
            this.weldCountLabel.Size = new System.Drawing.Size(53, 12);
            this.weldCountLabel.TabIndex = 1;
            this.weldCountLabel.Text = ResourceStrings.StringTable.GetString(21392);
            //
            // openButton
            //
            this.openButton.Location = new System.Drawing.Point(445, 253);
            this.openButton.Name = ResourceStrings.StringTable.GetString(21406);
            this.openButton.Size = new System.Drawing.Size(77, 26);
            this.openButton.TabIndex = 6;
            this.openButton.Text = ResourceStrings.StringTable.GetString(21424);
            this.openButton.UseVisualStyleBackColor = true;
            this.openButton.Click += new System.EventHandler(this.OnOutputChanged);
            //
            // saveAsButton
            //
            this.saveAsButton.Location = new System.Drawing.Point(325, 253);
            this.saveAsButton.Name = ResourceStrings.StringTable.GetString(21432);
            this.saveAsButton.Size = new System.Drawing.Size(77, 26);
            this.saveAsButton.TabIndex = 5;
            this.saveAsButton.Text = ResourceStrings.StringTable.GetString(21450);
            this.saveAsButton.UseVisualStyleBackColor = true;
            this.saveAsButton.Click += new System.EventHandler(this.OnExportClick);
            //
            // outputTab
            //
            this.outputTab.Controls.Add(this.resetButton);
            this.outputTab.Controls.Add(this.closeButton);
            this.outputTab.Controls.Add(this.radiusGroup);
            this.outputTab.Controls.Add(this.okButton);
            this.outputTab.Controls.Add(this.cancelButton);
            this.outputTab.Controls.Add(this.baseGroup);
            this.outputTab.Controls.Add(this.heightGroup);
            this.outputTab.Controls.Add(this.loadGroup);
            this.outputTab.Location = new System.Drawing.Point(4, 22);
            this.outputTab.Name = ResourceStrings.StringTable.GetString(21458);
            this.outputTab.Padding = new System.Windows.Forms.Padding(3);
            this.outputTab.Size = new System.Drawing.Size(593, 311);
            this.outputTab.TabIndex = 1;
            this.outputTab.Text = ResourceStrings.StringTable.GetString(21470);
            this.outputTab.UseVisualStyleBackColor = true;
            //
            // resetButton
            //
            this.resetButton.Location = new System.Drawing.Point(86, 257);
            this.resetButton.Name = ResourceStrings.StringTable.GetString(21478);
            this.resetButton.Size = new System.Drawing.Size(77, 26);
            this.resetButton.TabIndex = 15;
            this.resetButton.Text = ResourceStrings.StringTable.GetString(21496);
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.OnLoadClick);
            //
            // closeButton
            //
            this.closeButton.Location = new System.Drawing.Point(214, 257);
            this.closeButton.Name = ResourceStrings.StringTable.GetString(21508);
            this.closeButton.Size = new System.Drawing.Size(77, 26);
            this.closeButton.TabIndex = 14;
            this.closeButton.Text = ResourceStrings.StringTable.GetString(21528);
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.OnExportDialogOk);
            //
            // radiusGroup
            //
            this.radiusGroup.Controls.Add(this.DesignLoadInput);
            this.radiusGroup.Controls.Add(this.radiusLabel);
            this.radiusGroup.Location = new System.Drawing.Point(405, 157);
            this.radiusGroup.Name = ResourceStrings.StringTable.GetString(21544);
            this.radiusGroup.Size = new System.Drawing.Size(145, 76);
            this.radiusGroup.TabIndex = 5;
            this.radiusGroup.TabStop = false;
            //
            // DesignLoadInput
            //
            this.DesignLoadInput.Location = new System.Drawing.Point(69, 28);
            this.DesignLoadInput.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.DesignLoadInput.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.DesignLoadInput.Name = ResourceStrings.StringTable.GetString(21566);
            this.DesignLoadInput.Size = new System.Drawing.Size(76, 21);
            this.DesignLoadInput.TabIndex = 7;
            this.DesignLoadInput.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            //
            // radiusLabel
            //
            this.radiusLabel.AutoSize = true;
            this.radiusLabel.Location = new System.Drawing.Point(0, 30);
            this.radiusLabel.Name = ResourceStrings.StringTable.GetString(21590);
            this.radiusLabel.Size = new System.Drawing.Size(65, 12);
            this.radiusLabel.TabIndex = 6;
            this.radiusLabel.Text = ResourceStrings.StringTable.GetString(21608);
            //
            // okButton
            //
            this.okButton.Location = new System.Drawing.Point(484, 257);
            this.okButton.Name = ResourceStrings.StringTable.GetString(21622);
            this.okButton.Size = new System.Drawing.Size(77, 26);
            this.okButton.TabIndex = 4;
            this.okButton.Text = ResourceStrings.StringTable.GetString(21646);
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.OnInputChanged);
            //
            // cancelButton
            //
            this.cancelButton.Location = new System.Drawing.Point(346, 257);
            this.cancelButton.Name = ResourceStrings.StringTable.GetString(21654);
            this.cancelButton.Size = new System.Drawing.Size(77, 26);
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Text = ResourceStrings.StringTable.GetString(21670);
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.OnOkClick);
            //
            // baseGroup
            //
            this.baseGroup.Controls.Add(this.FirstOptionButton);
            this.baseGroup.Controls.Add(this.SecondOptionButton);
            this.baseGroup.Controls.Add(this.LeftWidthInput);
            this.baseGroup.Controls.Add(this.baseWidthLabel);
            this.baseGroup.Location = new System.Drawing.Point(29, 39);
            this.baseGroup.Name = ResourceStrings.StringTable.GetString(21678);
            this.baseGroup.Size = new System.Drawing.Size(172, 195);
            this.baseGroup.TabIndex = 2;
            this.baseGroup.TabStop = false;
            this.baseGroup.Text = ResourceStrings.StringTable.GetString(21700);
            //
            // FirstOptionButton
            //
            this.FirstOptionButton.AutoSize = true;
            this.FirstOptionButton.Checked = true;
            this.FirstOptionButton.Location = new System.Drawing.Point(39, 83);
            this.FirstOptionButton.Name = ResourceStrings.StringTable.GetString(21708);
            this.FirstOptionButton.Size = new System.Drawing.Size(71, 16);
            this.FirstOptionButton.TabIndex = 12;
            this.FirstOptionButton.TabStop = true;
            this.FirstOptionButton.Text = ResourceStrings.StringTable.GetString(21726);
            this.FirstOptionButton.UseVisualStyleBackColor = true;
            //
            // SecondOptionButton
            //
            this.SecondOptionButton.AutoSize = true;
            this.SecondOptionButton.Location = new System.Drawing.Point(39, 131);
            this.SecondOptionButton.Name = ResourceStrings.StringTable.GetString(21738);
            this.SecondOptionButton.Size = new System.Drawing.Size(71, 16);
            this.SecondOptionButton.TabIndex = 11;
            this.SecondOptionButton.Text = ResourceStrings.StringTable.GetString(21756);
            this.SecondOptionButton.UseVisualStyleBackColor = true;
            //
            // LeftWidthInput
            //
            this.LeftWidthInput.Location = new System.Drawing.Point(78, 36);
            this.LeftWidthInput.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.LeftWidthInput.Name = ResourceStrings.StringTable.GetString(21768);
            this.LeftWidthInput.Size = new System.Drawing.Size(76, 21);
            this.LeftWidthInput.TabIndex = 10;
            this.LeftWidthInput.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            //
            // baseWidthLabel
            //
            this.baseWidthLabel.AutoSize = true;
            this.baseWidthLabel.Location = new System.Drawing.Point(6, 38);
            this.baseWidthLabel.Name = ResourceStrings.StringTable.GetString(21784);
            this.baseWidthLabel.Size = new System.Drawing.Size(53, 12);
            this.baseWidthLabel.TabIndex = 9;
            this.baseWidthLabel.Text = ResourceStrings.StringTable.GetString(21800);
            //
            // heightGroup
            //
            this.heightGroup.Controls.Add(this.RightWidthInput);
            this.heightGroup.Controls.Add(this.heightLabel);
            this.heightGroup.Controls.Add(this.TopHeightInput);
            this.heightGroup.Controls.Add(this.thicknessLabel);
            this.heightGroup.Controls.Add(this.BottomHeightInput);
            this.heightGroup.Controls.Add(this.BaseLengthInput);
            this.heightGroup.Controls.Add(this.depthLabel);
            this.heightGroup.Controls.Add(this.loadLabel);
            this.heightGroup.Location = new System.Drawing.Point(215, 39);
            this.heightGroup.Name = ResourceStrings.StringTable.GetString(21814);
            this.heightGroup.Size = new System.Drawing.Size(171, 195);
            this.heightGroup.TabIndex = 1;
            this.heightGroup.TabStop = false;
            this.heightGroup.Text = ResourceStrings.StringTable.GetString(21822);
            //
            // RightWidthInput
            //
            this.RightWidthInput.Location = new System.Drawing.Point(68, 158);
            this.RightWidthInput.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.RightWidthInput.Name = ResourceStrings.StringTable.GetString(21830);
            this.RightWidthInput.Size = new System.Drawing.Size(76, 21);
            this.RightWidthInput.TabIndex = 13;
            this.RightWidthInput.Value = new decimal(new int[] {
            1310,
            0,
            0,
            0});
            //
            // heightLabel
            //
            this.heightLabel.AutoSize = true;
            this.heightLabel.Location = new System.Drawing.Point(6, 160);
            this.heightLabel.Name = ResourceStrings.StringTable.GetString(21858);
            this.heightLabel.Size = new System.Drawing.Size(53, 12);
            this.heightLabel.TabIndex = 12;
            this.heightLabel.Text = ResourceStrings.StringTable.GetString(21876);
            //
            // TopHeightInput
            //
            this.TopHeightInput.Location = new System.Drawing.Point(68, 126);
            this.TopHeightInput.Maximum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.TopHeightInput.Name = ResourceStrings.StringTable.GetString(21890);
            this.TopHeightInput.Size = new System.Drawing.Size(76, 21);
            this.TopHeightInput.TabIndex = 11;
            this.TopHeightInput.Value = new decimal(new int[] {
            400,
            0,
            0,
            0});
            //
            // thicknessLabel
            //
            this.thicknessLabel.AutoSize = true;
            this.thicknessLabel.Location = new System.Drawing.Point(6, 128);
            this.thicknessLabel.Name = ResourceStrings.StringTable.GetString(21918);
            this.thicknessLabel.Size = new System.Drawing.Size(47, 12);
            this.thicknessLabel.TabIndex = 10;
            this.thicknessLabel.Text = ResourceStrings.StringTable.GetString(21934);
            //
            // BottomHeightInput
            //
            this.BottomHeightInput.Location = new System.Drawing.Point(68, 76);
            this.BottomHeightInput.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.BottomHeightInput.Name = ResourceStrings.StringTable.GetString(21946);
            this.BottomHeightInput.Size = new System.Drawing.Size(76, 21);
            this.BottomHeightInput.TabIndex = 9;
            this.BottomHeightInput.Value = new decimal(new int[] {
            6,
            0,
            0,
            0});
            //
            // BaseLengthInput
            //
            this.BaseLengthInput.Location = new System.Drawing.Point(68, 38);
            this.BaseLengthInput.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.BaseLengthInput.Name = ResourceStrings.StringTable.GetString(21972);
            this.BaseLengthInput.Size = new System.Drawing.Size(76, 21);
            this.BaseLengthInput.TabIndex = 8;
            this.BaseLengthInput.Value = new decimal(new int[] {
            219,
            0,
            0,
            0});
            //
            // depthLabel
            //
            this.depthLabel.AutoSize = true;
            this.depthLabel.Location = new System.Drawing.Point(3, 83);
            this.depthLabel.Name = ResourceStrings.StringTable.GetString(21990);
            this.depthLabel.Size = new System.Drawing.Size(59, 12);
            this.depthLabel.TabIndex = 7;
            this.depthLabel.Text = ResourceStrings.StringTable.GetString(22006);
            //
            // loadLabel
            //
            this.loadLabel.AutoSize = true;
            this.loadLabel.Location = new System.Drawing.Point(6, 40);
            this.loadLabel.Name = ResourceStrings.StringTable.GetString(22020);
            this.loadLabel.Size = new System.Drawing.Size(53, 12);
            this.loadLabel.TabIndex = 6;
            this.loadLabel.Text = ResourceStrings.StringTable.GetString(22036);
            //
            // loadGroup
            //
            this.loadGroup.Controls.Add(this.BaseDepthInput);
            this.loadGroup.Controls.Add(this.LoadForceInput);
            this.loadGroup.Controls.Add(this.loadFactorLabel);
            this.loadGroup.Controls.Add(this.loadUnitLabel);
            this.loadGroup.Location = new System.Drawing.Point(400, 39);
            this.loadGroup.Name = ResourceStrings.StringTable.GetString(22050);
            this.loadGroup.Size = new System.Drawing.Size(157, 107);
            this.loadGroup.TabIndex = 0;
            this.loadGroup.TabStop = false;
            this.loadGroup.Text = ResourceStrings.StringTable.GetString(22072);
            //
            // BaseDepthInput
            //
            this.BaseDepthInput.Location = new System.Drawing.Point(75, 74);
            this.BaseDepthInput.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.BaseDepthInput.Name = ResourceStrings.StringTable.GetString(22080);
            this.BaseDepthInput.Size = new System.Drawing.Size(76, 21);
            this.BaseDepthInput.TabIndex = 5;
            this.BaseDepthInput.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            //
            // LoadForceInput
            //
            this.LoadForceInput.Location = new System.Drawing.Point(75, 40);
            this.LoadForceInput.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
            this.LoadForceInput.Name = ResourceStrings.StringTable.GetString(22106);
            this.LoadForceInput.Size = new System.Drawing.Size(76, 21);
            this.LoadForceInput.TabIndex = 4;
            this.LoadForceInput.Value = new decimal(new int[] {
            250,
            0,
            0,
            0});
            //
            // loadFactorLabel
            //
            this.loadFactorLabel.AutoSize = true;
            this.loadFactorLabel.Location = new System.Drawing.Point(6, 76);
            this.loadFactorLabel.Name = ResourceStrings.StringTable.GetString(22132);
            this.loadFactorLabel.Size = new System.Drawing.Size(59, 12);
            this.loadFactorLabel.TabIndex = 2;
            this.loadFactorLabel.Text = ResourceStrings.StringTable.GetString(22148);
            //
            // loadUnitLabel
            //
            this.loadUnitLabel.AutoSize = true;
            this.loadUnitLabel.Location = new System.Drawing.Point(6, 40);
            this.loadUnitLabel.Name = ResourceStrings.StringTable.GetString(22162);
            this.loadUnitLabel.Size = new System.Drawing.Size(47, 12);
            this.loadUnitLabel.TabIndex = 1;
            this.loadUnitLabel.Text = ResourceStrings.StringTable.GetString(22178);
            //
            // LoadFileDialog
            //
            this.LoadFileDialog.FileName = ResourceStrings.StringTable.GetString(22190);
            this.LoadFileDialog.Filter = ResourceStrings.StringTable.GetString(22224);
            //
            // SaveFileDialog
            //
            this.SaveFileDialog.Filter = ResourceStrings.StringTable.GetString(22254);
            //
            // BearingForm
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 377);
            this.Controls.Add(this.mainTabs);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = ResourceStrings.StringTable.GetString(22308);
            this.Text = ResourceStrings.StringTable.GetString(22326);
            this.Load += new System.EventHandler(this.OnOpenDefaultClick);
            this.mainTabs.ResumeLayout(false);
            this.inputTab.ResumeLayout(false);
            this.inputTab.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OffsetCountInput)).EndInit();
            this.anchorGroup.ResumeLayout(false);
            this.anchorGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ElevationInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnchorOffsetInput)).EndInit();
            this.boltGroup.ResumeLayout(false);
            this.boltGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GussetThicknessInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BearingWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BearingThicknessInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BoltSpacingInput)).EndInit();
            this.weldGroup.ResumeLayout(false);
            this.weldGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PlateWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.HoleDiameterInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnchorDiameterInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AnchorLengthInput)).EndInit();
            this.outputTab.ResumeLayout(false);
            this.radiusGroup.ResumeLayout(false);
            this.radiusGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DesignLoadInput)).EndInit();
            this.baseGroup.ResumeLayout(false);
            this.baseGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.LeftWidthInput)).EndInit();
            this.heightGroup.ResumeLayout(false);
            this.heightGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.RightWidthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TopHeightInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomHeightInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BaseLengthInput)).EndInit();
            this.loadGroup.ResumeLayout(false);
            this.loadGroup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.BaseDepthInput)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LoadForceInput)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
