using System;
using System.Windows.Forms;

namespace pt
{
    /// <summary>
    /// Asks whether to build the block from parameters.xml. The caller reads the answer from
    /// strStatus: "取消" when the dialog is cancelled or closed, "确定" on OK.
    /// </summary>
    public class MainForm : Form
    {
        public static string strStatus = "取消";

        private Button btnOK;
        private Button btnCancel;

        public MainForm()
        {
            strStatus = "取消";
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(40, 30);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new System.Drawing.Point(140, 30);
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.ClientSize = new System.Drawing.Size(260, 90);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Name = "MainForm";
            this.Text = "动力变CADE支座";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            strStatus = "确定";
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            strStatus = "取消";
            this.Close();
        }
    }
}
