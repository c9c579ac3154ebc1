using System;
using System.Windows.Forms;

namespace GALVATRA
{
    /// <summary>
    /// Shown before the support model is built from its settings file; OK closes it.
    /// </summary>
    public class BearingSupportForm : Form
    {
        private Button btnOK;

        public BearingSupportForm()
        {
            this.btnOK = new Button();
            this.btnOK.Name = "btnOK";
            this.btnOK.Text = "确定";
            this.btnOK.Location = new System.Drawing.Point(80, 30);
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.ClientSize = new System.Drawing.Size(240, 90);
            this.Controls.Add(this.btnOK);
            this.Name = "BearingSupportForm";
            this.Text = "支座";
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
