/*
 * Shows a modal dialog for choosing a diameter, a quantity, one of three types and one of eight
 * positions. When OK is clicked, the choices are copied into public static fields before the form
 * closes, so other code can read them afterwards. Cancel zeroes only the quantity field.
 */
using ResourceStrings;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GALVATRA
{
	public class SupportSettingsForm : Form
	{
		/// <summary>
		/// These statics keep their values between dialog instances, but each new form starts from
		/// designer defaults (diameter 2000, quantity 4, first type and first position).
		/// </summary>
		public static double NominalDiameter = 0.0;

		public static string strEsType = StringTable.GetString(3734);

		public static int intEzNumber = 0;

		public static int intEsNumber;

		private IContainer components;

		private GroupBox grpType;

		private GroupBox grpPosition;

		private Button btnOK;

		private Button btnCancel;

		private RadioButton rdoType3;

		private RadioButton rdoType2;

		private RadioButton rdoType1;

		private RadioButton rdoPosition8;

		private RadioButton rdoPosition7;

		private RadioButton rdoPosition6;

		private RadioButton rdoPosition5;

		private RadioButton rdoPosition4;

		private RadioButton rdoPosition3;

		private RadioButton rdoPosition2;

		private RadioButton rdoPosition1;

		private Label lblDiameter;

		private NumericUpDown nudDiameter;

		private NumericUpDown nudQuantity;

		private Label lblQuantity;

		public SupportSettingsForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Cancel leaves the other statics unchanged. OK reads quantity from a control bounded 2 to
		/// 10, so zero can only come from Cancel or the initial value.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e)
		{
			intEzNumber = 0;
			Close();
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			NominalDiameter = Convert.ToDouble(nudDiameter.Value);
			intEzNumber = Convert.ToInt16(nudQuantity.Value);
			// Radio buttons sharing a group are mutually exclusive and one starts checked, so one
			// branch per group assigns; for example, picking the third position gives intEsNumber
			// 3.
			if (rdoType1.Checked)
			{
				strEsType = StringTable.GetString(3062);
			}
			if (rdoType2.Checked)
			{
				strEsType = StringTable.GetString(3068);
			}
			if (rdoType3.Checked)
			{
				strEsType = StringTable.GetString(3074);
			}
			if (rdoPosition1.Checked)
			{
				intEsNumber = 1;
			}
			if (rdoPosition2.Checked)
			{
				intEsNumber = 2;
			}
			if (rdoPosition3.Checked)
			{
				intEsNumber = 3;
			}
			if (rdoPosition4.Checked)
			{
				intEsNumber = 4;
			}
			if (rdoPosition5.Checked)
			{
				intEsNumber = 5;
			}
			if (rdoPosition6.Checked)
			{
				intEsNumber = 6;
			}
			if (rdoPosition7.Checked)
			{
				intEsNumber = 7;
			}
			if (rdoPosition8.Checked)
			{
				intEsNumber = 8;
			}
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(SupportSettingsForm));
			grpType = new GroupBox();
			rdoType3 = new RadioButton();
			rdoType2 = new RadioButton();
			rdoType1 = new RadioButton();
			grpPosition = new GroupBox();
			rdoPosition8 = new RadioButton();
			rdoPosition7 = new RadioButton();
			rdoPosition6 = new RadioButton();
			rdoPosition5 = new RadioButton();
			rdoPosition4 = new RadioButton();
			rdoPosition3 = new RadioButton();
			rdoPosition2 = new RadioButton();
			rdoPosition1 = new RadioButton();
			btnOK = new Button();
			btnCancel = new Button();
			lblDiameter = new Label();
			nudDiameter = new NumericUpDown();
			nudQuantity = new NumericUpDown();
			lblQuantity = new Label();
			grpType.SuspendLayout();
			grpPosition.SuspendLayout();
			((ISupportInitialize)nudDiameter).BeginInit();
			((ISupportInitialize)nudQuantity).BeginInit();
			SuspendLayout();

			grpType.Controls.Add(rdoType3);
			grpType.Controls.Add(rdoType2);
			grpType.Controls.Add(rdoType1);
			grpType.Location = new Point(26, 48);
			grpType.Name = StringTable.GetString(3080);
			grpType.Size = new Size(136, 158);
			grpType.TabIndex = 0;
			grpType.TabStop = false;
			grpType.Text = StringTable.GetString(3102);

			rdoType3.AutoSize = true;
			rdoType3.Location = new Point(32, 122);
			rdoType3.Name = StringTable.GetString(3110);
			rdoType3.Size = new Size(77, 16);
			rdoType3.TabIndex = 2;
			rdoType3.Text = StringTable.GetString(3122);
			rdoType3.UseVisualStyleBackColor = true;

			rdoType2.AutoSize = true;
			rdoType2.Location = new Point(32, 75);
			rdoType2.Name = StringTable.GetString(3136);
			rdoType2.Size = new Size(65, 16);
			rdoType2.TabIndex = 1;
			rdoType2.Text = StringTable.GetString(3148);
			rdoType2.UseVisualStyleBackColor = true;

			rdoType1.AutoSize = true;
			rdoType1.Checked = true;
			rdoType1.Location = new Point(32, 36);
			rdoType1.Name = StringTable.GetString(3160);
			rdoType1.Size = new Size(65, 16);
			rdoType1.TabIndex = 0;
			rdoType1.TabStop = true;
			rdoType1.Text = StringTable.GetString(3172);
			rdoType1.UseVisualStyleBackColor = true;

			grpPosition.Controls.Add(rdoPosition8);
			grpPosition.Controls.Add(rdoPosition7);
			grpPosition.Controls.Add(rdoPosition6);
			grpPosition.Controls.Add(rdoPosition5);
			grpPosition.Controls.Add(rdoPosition4);
			grpPosition.Controls.Add(rdoPosition3);
			grpPosition.Controls.Add(rdoPosition2);
			grpPosition.Controls.Add(rdoPosition1);
			grpPosition.Location = new Point(186, 48);
			grpPosition.Name = StringTable.GetString(3184);
			grpPosition.Size = new Size(310, 158);
			grpPosition.TabIndex = 1;
			grpPosition.TabStop = false;
			grpPosition.Text = StringTable.GetString(3206);

			rdoPosition8.AutoSize = true;
			rdoPosition8.Location = new Point(152, 122);
			rdoPosition8.Name = StringTable.GetString(3216);
			rdoPosition8.Size = new Size(95, 16);
			rdoPosition8.TabIndex = 8;
			rdoPosition8.Text = StringTable.GetString(3228);
			rdoPosition8.UseVisualStyleBackColor = true;

			rdoPosition7.AutoSize = true;
			rdoPosition7.Location = new Point(6, 122);
			rdoPosition7.Name = StringTable.GetString(3256);
			rdoPosition7.Size = new Size(95, 16);
			rdoPosition7.TabIndex = 7;
			rdoPosition7.Text = StringTable.GetString(3268);
			rdoPosition7.UseVisualStyleBackColor = true;

			rdoPosition6.AutoSize = true;
			rdoPosition6.Location = new Point(211, 75);
			rdoPosition6.Name = StringTable.GetString(3296);
			rdoPosition6.Size = new Size(95, 16);
			rdoPosition6.TabIndex = 6;
			rdoPosition6.Text = StringTable.GetString(3308);
			rdoPosition6.UseVisualStyleBackColor = true;

			rdoPosition5.AutoSize = true;
			rdoPosition5.Location = new Point(105, 75);
			rdoPosition5.Name = StringTable.GetString(3336);
			rdoPosition5.Size = new Size(95, 16);
			rdoPosition5.TabIndex = 5;
			rdoPosition5.Text = StringTable.GetString(3348);
			rdoPosition5.UseVisualStyleBackColor = true;

			rdoPosition4.AutoSize = true;
			rdoPosition4.Location = new Point(7, 75);
			rdoPosition4.Name = StringTable.GetString(3376);
			rdoPosition4.Size = new Size(95, 16);
			rdoPosition4.TabIndex = 4;
			rdoPosition4.Text = StringTable.GetString(3388);
			rdoPosition4.UseVisualStyleBackColor = true;

			rdoPosition3.AutoSize = true;
			rdoPosition3.Location = new Point(211, 36);
			rdoPosition3.Name = StringTable.GetString(3416);
			rdoPosition3.Size = new Size(89, 16);
			rdoPosition3.TabIndex = 3;
			rdoPosition3.Text = StringTable.GetString(3428);
			rdoPosition3.UseVisualStyleBackColor = true;

			rdoPosition2.AutoSize = true;
			rdoPosition2.Location = new Point(105, 36);
			rdoPosition2.Name = StringTable.GetString(3454);
			rdoPosition2.Size = new Size(89, 16);
			rdoPosition2.TabIndex = 2;
			rdoPosition2.Text = StringTable.GetString(3466);
			rdoPosition2.UseVisualStyleBackColor = true;

			rdoPosition1.AutoSize = true;
			rdoPosition1.Checked = true;
			rdoPosition1.Location = new Point(7, 36);
			rdoPosition1.Name = StringTable.GetString(3492);
			rdoPosition1.Size = new Size(83, 16);
			rdoPosition1.TabIndex = 1;
			rdoPosition1.TabStop = true;
			rdoPosition1.Text = StringTable.GetString(3504);
			rdoPosition1.UseVisualStyleBackColor = true;

			btnOK.Location = new Point(118, 232);
			btnOK.Name = StringTable.GetString(3528);
			btnOK.Size = new Size(94, 33);
			btnOK.TabIndex = 2;
			btnOK.Text = StringTable.GetString(3542);
			btnOK.UseVisualStyleBackColor = true;
			btnOK.Click += btnOK_Click;

			btnCancel.Location = new Point(315, 232);
			btnCancel.Name = StringTable.GetString(3550);
			btnCancel.Size = new Size(94, 33);
			btnCancel.TabIndex = 3;
			btnCancel.Text = StringTable.GetString(3568);
			btnCancel.UseVisualStyleBackColor = true;
			btnCancel.Click += btnCancel_Click;

			lblDiameter.AutoSize = true;
			lblDiameter.Location = new Point(24, 19);
			lblDiameter.Name = StringTable.GetString(3576);
			lblDiameter.Size = new Size(53, 12);
			lblDiameter.TabIndex = 4;
			lblDiameter.Text = StringTable.GetString(3592);

			nudDiameter.Increment = new decimal(10);
			nudDiameter.Location = new Point(104, 17);
			nudDiameter.Maximum = new decimal(4000);
			nudDiameter.Minimum = new decimal(300);
			nudDiameter.Name = StringTable.GetString(3606);
			nudDiameter.Size = new Size(125, 21);
			nudDiameter.TabIndex = 5;
			nudDiameter.Value = new decimal(2000);

			nudQuantity.Location = new Point(338, 17);
			nudQuantity.Maximum = new decimal(10);
			nudQuantity.Minimum = new decimal(2);
			nudQuantity.Name = StringTable.GetString(3624);
			nudQuantity.Size = new Size(125, 21);
			nudQuantity.TabIndex = 7;
			nudQuantity.Value = new decimal(4);

			lblQuantity.AutoSize = true;
			lblQuantity.Location = new Point(258, 19);
			lblQuantity.Name = StringTable.GetString(3650);
			lblQuantity.Size = new Size(65, 12);
			lblQuantity.TabIndex = 6;
			lblQuantity.Text = StringTable.GetString(3666);

			AutoScaleDimensions = new SizeF(6f, 12f);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(516, 290);
			Controls.Add(nudQuantity);
			Controls.Add(lblQuantity);
			Controls.Add(nudDiameter);
			Controls.Add(lblDiameter);
			Controls.Add(btnCancel);
			Controls.Add(btnOK);
			Controls.Add(grpPosition);
			Controls.Add(grpType);
			Icon = (Icon)componentResourceManager.GetObject(StringTable.GetString(3680));
			Name = StringTable.GetString(3704);
			Text = StringTable.GetString(3722);
			grpType.ResumeLayout(false);
			grpType.PerformLayout();
			grpPosition.ResumeLayout(false);
			grpPosition.PerformLayout();
			((ISupportInitialize)nudDiameter).EndInit();
			((ISupportInitialize)nudQuantity).EndInit();
			ResumeLayout(false);
			PerformLayout();
		}
	}
}
