/*
 * Builds an About dialog and fills it from the executing assembly's metadata. The constructor
 * first runs InitializeComponent, which lays out a two-column grid holding a logo, four labels, a
 * read-only description box, a link and an OK button. Every control name, placeholder text, font
 * family and resource key in that layout comes from StringTable.Strings by index. The constructor
 * then overwrites the title and label texts with values the Assembly* properties read by
 * reflection. Each layout property is set through a small static helper that casts an object
 * argument to the concrete WinForms type, and clicking the link passes another indexed string to
 * Process.Start.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.ComponentModel;
using System.Resources;

namespace AboutDialogApp {
    internal partial class AboutForm : Form {
        /// <summary>
        /// Container released in Dispose, which checks it for null before disposing it.
        /// </summary>
        System.ComponentModel.IContainer components;
        /// <summary>
        /// Grid of two columns by seven rows that holds every other control; it is the only control
        /// added directly to the form.
        /// </summary>
        TableLayoutPanel tableLayoutPanel;
        PictureBox logoPictureBox;
        System.Windows.Forms.Label labelProductName;
        System.Windows.Forms.Label labelVersion;
        System.Windows.Forms.Label labelCopyright;
        System.Windows.Forms.Label labelCompanyName;
        System.Windows.Forms.TextBox textBoxDescription;
        System.Windows.Forms.Button okButton;
        /// <summary>
        /// Its LinkClicked event is wired to linkLabel1_LinkClicked inside InitializeComponent.
        /// </summary>
        System.Windows.Forms.LinkLabel linkLabel1;
        /// <summary>
        /// Turns on help for the panel and the version label, using the help namespace from string
        /// index 522.
        /// </summary>
        System.Windows.Forms.HelpProvider helpProvider;
        /// <summary>
        /// The assignments below run after InitializeComponent, so they replace the placeholder
        /// texts set there, including the form title from string index 706. The labels only exist
        /// if StringTable.Strings.IsAvailable(0) returned true during InitializeComponent.
        /// </summary>
        public AboutForm() {
            InitializeComponent();
            // String index 0 is used as a composite format with AssemblyTitle as argument {0}; a
            // placeholder numbered 1 or higher would make String.Format throw FormatException.
            Text = String.Format(StringTable.Strings.GetString(0), AssemblyTitle);
            labelProductName.Text = AssemblyProduct;
            labelVersion.Text = string.Format(StringTable.Strings.GetString(16), AssemblyVersion);
            labelCopyright.Text = AssemblyCopyright;
            labelCompanyName.Text = AssemblyCompany;
            textBoxDescription.Text = AssemblyDescription;
        }

        /// <summary>
        /// Prefers the first AssemblyTitleAttribute, ignoring inherited ones, and falls back to the
        /// assembly's file name.
        /// </summary>
        public string AssemblyTitle {
            get {
                System.Reflection.AssemblyTitleAttribute titleAttribute;
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                // When there is no title attribute, a CodeBase ending in Tool.exe yields Tool.
                if (attributes.Length <= 0) return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
                titleAttribute = (AssemblyTitleAttribute)attributes[0];
                // An attribute that holds an empty title also falls through to the file-name
                // fallback below.
                if (titleAttribute.Title != "") return titleAttribute.Title;
                return System.IO.Path.GetFileNameWithoutExtension(Assembly.GetExecutingAssembly().CodeBase);
            }
        }

        /// <summary>
        /// Reads the version from the assembly name, not from any attribute; Version.ToString
        /// prints all four parts, for example 2.1.0.0.
        /// </summary>
        public string AssemblyVersion {
            get {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        /// <summary>
        /// Returns the first AssemblyDescriptionAttribute without inherited ones, or an empty
        /// string when there is none. That empty string still replaces the placeholder text in the
        /// description box.
        /// </summary>
        public string AssemblyDescription {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyDescriptionAttribute), false);
                if (attributes.Length == 0) return "";
                return ((AssemblyDescriptionAttribute)attributes[0]).Description;
            }
        }

        /// <summary>
        /// Same lookup as AssemblyDescription, for AssemblyProductAttribute; it returns an empty
        /// string when the attribute is absent.
        /// </summary>
        public string AssemblyProduct {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0) return "";
                return ((AssemblyProductAttribute)attributes[0]).Product;
            }
        }

        /// <summary>
        /// Same lookup pattern, for AssemblyCopyrightAttribute.
        /// </summary>
        public string AssemblyCopyright {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                if (attributes.Length == 0) return "";
                return ((AssemblyCopyrightAttribute)attributes[0]).Copyright;
            }
        }

        /// <summary>
        /// Same lookup pattern, for AssemblyCompanyAttribute.
        /// </summary>
        public string AssemblyCompany {
            get {
                object[] attributes = Assembly.GetExecutingAssembly().GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0) return "";
                return ((AssemblyCompanyAttribute)attributes[0]).Company;
            }
        }

        void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Passes string index 32 to Process.Start, which starts whatever file, program or
            // document that string names. The click handler catches nothing, so any failure to
            // start surfaces from the event.
            System.Diagnostics.Process.Start(StringTable.Strings.GetString(32));
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose and not during
        /// finalization, then lets Form release the controls and the window handle.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Returns before creating any control unless StringTable.Strings.IsAvailable(0) is true.
        /// Layout is suspended on the panel and the form, and BeginInit is called on the logo, so
        /// that the many property changes cause no intermediate layouts. The logo spans all seven
        /// rows of column 0. Rows 0 to 3 hold the labels, row 4 the description, row 5 the link and
        /// row 6 the OK button, which is both AcceptButton and DialogResult.Cancel. The last row is
        /// a fixed 30 px, so 215 of the panel's 245 px go to the percent rows; a 10 percent row
        /// gets about 21 px of that, matching the label spacing.
        /// </summary>
        void InitializeComponent() {
            ComponentResourceManager resources;
            if (!StringTable.Strings.IsAvailable(0)) {
                return;
            }
            resources = new ComponentResourceManager(typeof(AboutForm));
            tableLayoutPanel = new TableLayoutPanel();
            logoPictureBox = new PictureBox();
            labelProductName = new System.Windows.Forms.Label();
            labelVersion = new System.Windows.Forms.Label();
            labelCopyright = new System.Windows.Forms.Label();
            labelCompanyName = new System.Windows.Forms.Label();
            textBoxDescription = new System.Windows.Forms.TextBox();
            okButton = new System.Windows.Forms.Button();
            linkLabel1 = new System.Windows.Forms.LinkLabel();
            helpProvider = new System.Windows.Forms.HelpProvider();
            SuspendControlLayout(tableLayoutPanel);
            BeginInitialize(logoPictureBox);
            SuspendFormLayout(this);

            SetColumnCount(tableLayoutPanel, 2);
            AddColumnStyle(GetColumnStyles(tableLayoutPanel), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33F));
            AddColumnStyle(GetColumnStyles(tableLayoutPanel), new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 67F));
            AddControlToCell(GetPanelControls(tableLayoutPanel), logoPictureBox, 0, 0);
            AddControlToCell(GetPanelControls(tableLayoutPanel), labelProductName, 1, 0);
            AddControlToCell(GetPanelControls(tableLayoutPanel), labelVersion, 1, 1);
            AddControlToCell(GetPanelControls(tableLayoutPanel), labelCopyright, 1, 2);
            AddControlToCell(GetPanelControls(tableLayoutPanel), labelCompanyName, 1, 3);
            AddControlToCell(GetPanelControls(tableLayoutPanel), textBoxDescription, 1, 4);
            AddControlToCell(GetPanelControls(tableLayoutPanel), okButton, 1, 6);
            AddControlToCell(GetPanelControls(tableLayoutPanel), linkLabel1, 1, 5);
            SetDock(tableLayoutPanel, System.Windows.Forms.DockStyle.Fill);
            SetLocation(tableLayoutPanel, new System.Drawing.Point(9, 8));
            SetControlName(tableLayoutPanel, StringTable.Strings.GetString(86));
            SetRowCount(tableLayoutPanel, 7);
            AddRowStyle(GetRowStyles(tableLayoutPanel), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            AddRowStyle(GetRowStyles(tableLayoutPanel), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            AddRowStyle(GetRowStyles(tableLayoutPanel), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            AddRowStyle(GetRowStyles(tableLayoutPanel), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            AddRowStyle(GetRowStyles(tableLayoutPanel), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 49.76526F));
            AddRowStyle(GetRowStyles(tableLayoutPanel), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10.79812F));
            AddRowStyle(GetRowStyles(tableLayoutPanel), new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            SetShowHelp(helpProvider, tableLayoutPanel, true);
            SetSize(tableLayoutPanel, new System.Drawing.Size(570, 245));
            SetTabIndex(tableLayoutPanel, 0);

            SetDock(logoPictureBox, System.Windows.Forms.DockStyle.Fill);
            SetImage(logoPictureBox, (System.Drawing.Image)GetResourceObject(resources, StringTable.Strings.GetString(122)));
            SetLocation(logoPictureBox, new System.Drawing.Point(3, 3));
            SetControlName(logoPictureBox, StringTable.Strings.GetString(166));
            SetRowSpan(tableLayoutPanel, logoPictureBox, 7);
            SetSize(logoPictureBox, new System.Drawing.Size(182, 239));
            SetSizeMode(logoPictureBox, System.Windows.Forms.PictureBoxSizeMode.StretchImage);
            SetPictureTabIndex(logoPictureBox, 12);
            SetPictureTabStop(logoPictureBox, false);

            SetDock(labelProductName, System.Windows.Forms.DockStyle.Fill);
            SetLocation(labelProductName, new System.Drawing.Point(194, 0));
            SetMargin(labelProductName, new System.Windows.Forms.Padding(6, 0, 3, 0));
            SetMaximumSize(labelProductName, new System.Drawing.Size(0, 16));
            SetControlName(labelProductName, StringTable.Strings.GetString(198));
            SetSize(labelProductName, new System.Drawing.Size(373, 16));
            SetTabIndex(labelProductName, 19);
            SetText(labelProductName, StringTable.Strings.GetString(234));
            SetTextAlign(labelProductName, System.Drawing.ContentAlignment.MiddleLeft);

            SetDock(labelVersion, System.Windows.Forms.DockStyle.Fill);
            SetLocation(labelVersion, new System.Drawing.Point(194, 21));
            SetMargin(labelVersion, new System.Windows.Forms.Padding(6, 0, 3, 0));
            SetMaximumSize(labelVersion, new System.Drawing.Size(0, 16));
            SetControlName(labelVersion, StringTable.Strings.GetString(246));
            SetShowHelp(helpProvider, labelVersion, true);
            SetSize(labelVersion, new System.Drawing.Size(373, 16));
            SetTabIndex(labelVersion, 0);
            SetText(labelVersion, StringTable.Strings.GetString(274));
            SetTextAlign(labelVersion, System.Drawing.ContentAlignment.MiddleLeft);

            SetDock(labelCopyright, System.Windows.Forms.DockStyle.Fill);
            SetLocation(labelCopyright, new System.Drawing.Point(194, 42));
            SetMargin(labelCopyright, new System.Windows.Forms.Padding(6, 0, 3, 0));
            SetMaximumSize(labelCopyright, new System.Drawing.Size(0, 16));
            SetControlName(labelCopyright, StringTable.Strings.GetString(282));
            SetSize(labelCopyright, new System.Drawing.Size(373, 16));
            SetTabIndex(labelCopyright, 21);
            SetText(labelCopyright, StringTable.Strings.GetString(314));
            SetTextAlign(labelCopyright, System.Drawing.ContentAlignment.MiddleLeft);

            SetDock(labelCompanyName, System.Windows.Forms.DockStyle.Fill);
            SetLocation(labelCompanyName, new System.Drawing.Point(194, 63));
            SetMargin(labelCompanyName, new System.Windows.Forms.Padding(6, 0, 3, 0));
            SetMaximumSize(labelCompanyName, new System.Drawing.Size(0, 16));
            SetControlName(labelCompanyName, StringTable.Strings.GetString(322));
            SetSize(labelCompanyName, new System.Drawing.Size(373, 16));
            SetTabIndex(labelCompanyName, 22);
            SetText(labelCompanyName, StringTable.Strings.GetString(358));
            SetTextAlign(labelCompanyName, System.Drawing.ContentAlignment.MiddleLeft);

            SetBackColor(textBoxDescription, GetButtonHighlightColor());
            SetDock(textBoxDescription, System.Windows.Forms.DockStyle.Fill);
            SetFont(textBoxDescription, new Font(StringTable.Strings.GetString(370), 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134));
            SetForeColor(textBoxDescription, GetForestGreen());
            SetLocation(textBoxDescription, new System.Drawing.Point(194, 87));
            SetMargin(textBoxDescription, new System.Windows.Forms.Padding(6, 3, 3, 3));
            SetMultiline(textBoxDescription, true);
            SetControlName(textBoxDescription, StringTable.Strings.GetString(378));
            SetReadOnly(textBoxDescription, true);
            SetScrollBars(textBoxDescription, System.Windows.Forms.ScrollBars.Both);
            SetSize(textBoxDescription, new System.Drawing.Size(373, 100));
            SetTabIndex(textBoxDescription, 23);
            SetTabStop(textBoxDescription, false);
            SetText(textBoxDescription, StringTable.Strings.GetString(418));

            SetAnchor(okButton, System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            SetDialogResult(okButton, System.Windows.Forms.DialogResult.Cancel);
            SetLocation(okButton, new System.Drawing.Point(492, 221));
            SetControlName(okButton, StringTable.Strings.GetString(426));
            SetSize(okButton, new System.Drawing.Size(75, 21));
            SetTabIndex(okButton, 24);
            SetText(okButton, StringTable.Strings.GetString(446));

            SetAutoSize(linkLabel1, true);
            SetDock(linkLabel1, System.Windows.Forms.DockStyle.Top);
            SetFont(linkLabel1, new Font(StringTable.Strings.GetString(462), 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, (byte)134));
            SetLocation(linkLabel1, new System.Drawing.Point(191, 190));
            SetControlName(linkLabel1, StringTable.Strings.GetString(470));
            SetSize(linkLabel1, new System.Drawing.Size(376, 21));
            SetTabIndex(linkLabel1, 25);
            SetLinkTabStop(linkLabel1, true);
            SetText(linkLabel1, StringTable.Strings.GetString(494));
            AddLinkClickedHandler(linkLabel1, new System.Windows.Forms.LinkLabelLinkClickedEventHandler(linkLabel1_LinkClicked));

            SetHelpNamespace(helpProvider, StringTable.Strings.GetString(522));

            SetAcceptButton(this, okButton);
            SetAutoScaleDimensions(this, new System.Drawing.SizeF(6F, 12F));
            SetAutoScaleMode(this, System.Windows.Forms.AutoScaleMode.Font);
            SetClientSize(this, new System.Drawing.Size(588, 261));
            AddControl(GetFormControls(this), tableLayoutPanel);
            SetBorderStyle(this, System.Windows.Forms.FormBorderStyle.FixedDialog);
            SetMaximizeBox(this, false);
            SetMinimizeBox(this, false);
            SetFormName(this, StringTable.Strings.GetString(686));
            SetPadding(this, new System.Windows.Forms.Padding(9, 8, 9, 8));
            SetShowIcon(this, false);
            SetShowInTaskbar(this, false);
            SetStartPosition(this, System.Windows.Forms.FormStartPosition.CenterParent);
            SetText(this, StringTable.Strings.GetString(706));
            ResumeControlLayout(tableLayoutPanel, false);
            PerformLayout3(tableLayoutPanel);
            EndInitialize(logoPictureBox);
            ResumeFormLayout(this, false);
        }

        /// <summary>
        /// Serves both child controls and the form itself; a text argument that is not a string
        /// throws InvalidCastException.
        /// </summary>
        internal static void SetText(object control, object text) {
            ((System.Windows.Forms.Control)control).Text = (string)text;
        }

        /// <summary>
        /// Must be paired with ResumeControlLayout once all panel properties are set.
        /// </summary>
        internal static void SuspendControlLayout(object control) {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        /// <summary>
        /// Paired with EndInitialize, which InitializeComponent calls only after the panel's layout
        /// has been resumed and performed.
        /// </summary>
        internal static void BeginInitialize(object component) {
            ((System.ComponentModel.ISupportInitialize)component).BeginInit();
        }

        internal static void SuspendFormLayout(object control) {
            ((System.Windows.Forms.Control)control).SuspendLayout();
        }

        internal static void SetColumnCount(object panel, int count) {
            ((System.Windows.Forms.TableLayoutPanel)panel).ColumnCount = count;
        }

        internal static object GetColumnStyles(object panel) {
            return ((System.Windows.Forms.TableLayoutPanel)panel).ColumnStyles;
        }

        /// <summary>
        /// Returns the index of the new style; styles apply to columns in the order they are added,
        /// so the 33 percent style lands on column 0.
        /// </summary>
        internal static int AddColumnStyle(object styles, object style) {
            return ((System.Windows.Forms.TableLayoutColumnStyleCollection)styles).Add((System.Windows.Forms.ColumnStyle)style);
        }

        internal static object GetPanelControls(object panel) {
            return ((System.Windows.Forms.TableLayoutPanel)panel).Controls;
        }

        /// <summary>
        /// The arguments are column first and then row, so the call for the OK button, with column
        /// 1 and row 6, places it in the last row.
        /// </summary>
        internal static void AddControlToCell(object controls, object control, int column, int row) {
            ((System.Windows.Forms.TableLayoutControlCollection)controls).Add((System.Windows.Forms.Control)control, column, row);
        }

        internal static void SetDock(object control, System.Windows.Forms.DockStyle dock) {
            ((System.Windows.Forms.Control)control).Dock = dock;
        }

        internal static void SetLocation(object control, System.Drawing.Point location) {
            ((System.Windows.Forms.Control)control).Location = location;
        }

        internal static void SetControlName(object control, object name) {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        internal static void SetRowCount(object panel, int count) {
            ((System.Windows.Forms.TableLayoutPanel)panel).RowCount = count;
        }

        internal static object GetRowStyles(object panel) {
            return ((System.Windows.Forms.TableLayoutPanel)panel).RowStyles;
        }

        internal static int AddRowStyle(object styles, object style) {
            return ((System.Windows.Forms.TableLayoutRowStyleCollection)styles).Add((System.Windows.Forms.RowStyle)style);
        }

        internal static void SetShowHelp(object provider, object control, bool value) {
            ((System.Windows.Forms.HelpProvider)provider).SetShowHelp((System.Windows.Forms.Control)control, value);
        }

        internal static void SetSize(object control, System.Drawing.Size size) {
            ((System.Windows.Forms.Control)control).Size = size;
        }

        internal static void SetTabIndex(object control, int index) {
            ((System.Windows.Forms.Control)control).TabIndex = index;
        }

        internal static object GetResourceObject(object resources, object name) {
            return ((System.Resources.ResourceManager)resources).GetObject((string)name);
        }

        internal static void SetImage(object pictureBox, object image) {
            ((System.Windows.Forms.PictureBox)pictureBox).Image = (System.Drawing.Image)image;
        }

        /// <summary>
        /// Row span is set on the panel for a child control, not on the child itself.
        /// </summary>
        internal static void SetRowSpan(object panel, object control, int span) {
            ((System.Windows.Forms.TableLayoutPanel)panel).SetRowSpan((System.Windows.Forms.Control)control, span);
        }

        internal static void SetSizeMode(object pictureBox, System.Windows.Forms.PictureBoxSizeMode mode) {
            ((System.Windows.Forms.PictureBox)pictureBox).SizeMode = mode;
        }

        internal static void SetPictureTabIndex(object pictureBox, int index) {
            ((System.Windows.Forms.PictureBox)pictureBox).TabIndex = index;
        }

        internal static void SetPictureTabStop(object pictureBox, bool value) {
            ((System.Windows.Forms.PictureBox)pictureBox).TabStop = value;
        }

        internal static void SetMargin(object control, System.Windows.Forms.Padding margin) {
            ((System.Windows.Forms.Control)control).Margin = margin;
        }

        /// <summary>
        /// A width of 0 leaves the width unlimited while the height is capped, here at 16 px for
        /// each label.
        /// </summary>
        internal static void SetMaximumSize(object control, System.Drawing.Size size) {
            ((System.Windows.Forms.Control)control).MaximumSize = size;
        }

        internal static void SetTextAlign(object label, System.Drawing.ContentAlignment alignment) {
            ((System.Windows.Forms.Label)label).TextAlign = alignment;
        }

        /// <summary>
        /// Uses the system theme colour, so the description background follows the user's colour
        /// settings.
        /// </summary>
        internal static System.Drawing.Color GetButtonHighlightColor() {
            return System.Drawing.SystemColors.ButtonHighlight;
        }

        internal static void SetBackColor(object control, System.Drawing.Color color) {
            ((System.Windows.Forms.Control)control).BackColor = color;
        }

        internal static void SetFont(object control, object font) {
            ((System.Windows.Forms.Control)control).Font = (System.Drawing.Font)font;
        }

        internal static System.Drawing.Color GetForestGreen() {
            return System.Drawing.Color.ForestGreen;
        }

        internal static void SetForeColor(object control, System.Drawing.Color color) {
            ((System.Windows.Forms.Control)control).ForeColor = color;
        }

        internal static void SetMultiline(object textBox, bool value) {
            ((System.Windows.Forms.TextBoxBase)textBox).Multiline = value;
        }

        internal static void SetReadOnly(object textBox, bool value) {
            ((System.Windows.Forms.TextBoxBase)textBox).ReadOnly = value;
        }

        /// <summary>
        /// Casts to TextBox rather than TextBoxBase because only TextBox has ScrollBars.
        /// </summary>
        internal static void SetScrollBars(object textBox, System.Windows.Forms.ScrollBars scrollBars) {
            ((System.Windows.Forms.TextBox)textBox).ScrollBars = scrollBars;
        }

        internal static void SetTabStop(object control, bool value) {
            ((System.Windows.Forms.Control)control).TabStop = value;
        }

        internal static void SetAnchor(object control, System.Windows.Forms.AnchorStyles anchor) {
            ((System.Windows.Forms.Control)control).Anchor = anchor;
        }

        /// <summary>
        /// A button with a DialogResult sets that result on its form when clicked, which closes a
        /// form shown with ShowDialog.
        /// </summary>
        internal static void SetDialogResult(object button, System.Windows.Forms.DialogResult result) {
            ((System.Windows.Forms.Button)button).DialogResult = result;
        }

        internal static void SetAutoSize(object control, bool value) {
            ((System.Windows.Forms.Control)control).AutoSize = value;
        }

        internal static void SetLinkTabStop(object linkLabel, bool value) {
            ((System.Windows.Forms.LinkLabel)linkLabel).TabStop = value;
        }

        /// <summary>
        /// Adds the handler and never removes it; a second call would run the handler twice per
        /// click.
        /// </summary>
        internal static void AddLinkClickedHandler(object linkLabel, object handler) {
            ((System.Windows.Forms.LinkLabel)linkLabel).LinkClicked += (System.Windows.Forms.LinkLabelLinkClickedEventHandler)handler;
        }

        internal static void SetHelpNamespace(object provider, object helpNamespace) {
            ((System.Windows.Forms.HelpProvider)provider).HelpNamespace = (string)helpNamespace;
        }

        internal static void SetAcceptButton(object form, object button) {
            ((System.Windows.Forms.Form)form).AcceptButton = (System.Windows.Forms.IButtonControl)button;
        }

        /// <summary>
        /// With AutoScaleMode.Font, controls are scaled by the ratio of the current font size to
        /// these 6 by 12 design dimensions.
        /// </summary>
        internal static void SetAutoScaleDimensions(object container, System.Drawing.SizeF dimensions) {
            ((System.Windows.Forms.ContainerControl)container).AutoScaleDimensions = dimensions;
        }

        internal static void SetAutoScaleMode(object container, System.Windows.Forms.AutoScaleMode mode) {
            ((System.Windows.Forms.ContainerControl)container).AutoScaleMode = mode;
        }

        internal static void SetClientSize(object form, System.Drawing.Size size) {
            ((System.Windows.Forms.Form)form).ClientSize = size;
        }

        internal static object GetFormControls(object control) {
            return ((System.Windows.Forms.Control)control).Controls;
        }

        internal static void AddControl(object controls, object control) {
            ((System.Windows.Forms.Control.ControlCollection)controls).Add((System.Windows.Forms.Control)control);
        }

        internal static void SetBorderStyle(object form, System.Windows.Forms.FormBorderStyle style) {
            ((System.Windows.Forms.Form)form).FormBorderStyle = style;
        }

        internal static void SetMaximizeBox(object form, bool value) {
            ((System.Windows.Forms.Form)form).MaximizeBox = value;
        }

        internal static void SetMinimizeBox(object form, bool value) {
            ((System.Windows.Forms.Form)form).MinimizeBox = value;
        }

        internal static void SetFormName(object control, object name) {
            ((System.Windows.Forms.Control)control).Name = (string)name;
        }

        internal static void SetPadding(object control, System.Windows.Forms.Padding padding) {
            ((System.Windows.Forms.Control)control).Padding = padding;
        }

        internal static void SetShowIcon(object form, bool value) {
            ((System.Windows.Forms.Form)form).ShowIcon = value;
        }

        internal static void SetShowInTaskbar(object form, bool value) {
            ((System.Windows.Forms.Form)form).ShowInTaskbar = value;
        }

        internal static void SetStartPosition(object form, System.Windows.Forms.FormStartPosition position) {
            ((System.Windows.Forms.Form)form).StartPosition = position;
        }

        /// <summary>
        /// Passing false applies no pending layout at this point, which is why PerformLayout3 is
        /// called next.
        /// </summary>
        internal static void ResumeControlLayout(object control, bool performLayout) {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }

        /// <summary>
        /// Forces the panel to lay out its cells once after its properties are final.
        /// </summary>
        internal static void PerformLayout3(object control) {
            ((System.Windows.Forms.Control)control).PerformLayout();
        }

        /// <summary>
        /// Ends the logo's initialization batch that was opened with BeginInitialize.
        /// </summary>
        internal static void EndInitialize(object component) {
            ((System.ComponentModel.ISupportInitialize)component).EndInit();
        }

        /// <summary>
        /// InitializeComponent resumes the form last, after the panel's layout and the logo's
        /// initialization are complete.
        /// </summary>
        internal static void ResumeFormLayout(object control, bool performLayout) {
            ((System.Windows.Forms.Control)control).ResumeLayout(performLayout);
        }
    }
}
