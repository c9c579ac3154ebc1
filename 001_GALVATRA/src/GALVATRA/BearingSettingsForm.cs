using System;
using System.Windows.Forms;

namespace GALVATRA
{
    /// <summary>
    /// Picks the parameter library for the support block. The caller reads strPath: "" keeps the
    /// default library, a path picks another file, and "b1" means the dialog was cancelled or
    /// closed.
    /// </summary>
    public class BearingSettingsForm : Form
    {
        public static string strPath = "b1";

        private string chosenPath = "";
        private Button btnOpen;
        private Button btnOK;
        private Button btnCancel;
        private OpenFileDialog openFileDialog1;

        public BearingSettingsForm()
        {
            strPath = "b1";
            this.btnOpen = new Button();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Text = "打开";
            this.btnOpen.Location = new System.Drawing.Point(20, 30);
            this.btnOpen.Click += new EventHandler(this.btnOpen_Click);
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(120, 30);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(220, 30);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.openFileDialog1.Filter = "XML|*.xml";
            this.ClientSize = new System.Drawing.Size(320, 90);
            this.Controls.Add(this.btnOpen);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "BearingSettingsForm";
            this.Text = "3D动态块类别参数库";
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                chosenPath = openFileDialog1.FileName;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            strPath = chosenPath;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            strPath = "b1";
            this.Close();
        }
    }
}
