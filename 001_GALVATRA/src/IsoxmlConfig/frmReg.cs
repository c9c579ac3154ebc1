/*
 * Runs a Windows Forms dialog that checks and records a software activation. On load it shows a
 * machine code from KeyProvider in a read-only box. If GetSn of that code equals the text saved in
 * data\reg.txt under the startup folder, it locks the entry box and disables OK. OK passes the
 * typed text through the provider; when the result equals the shown code it sets blnValid, saves
 * the typed text to reg.txt and closes. Static helpers build an MD5 hex string from CPU, board,
 * disk and C: volume identifiers read through WMI.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;
using System.Security.Cryptography;
using System.Management;
namespace IsoxmlConfig
{
    public partial class frmReg : Form
    {
        private IContainer components;
        private Label label1;
        private TextBox txsn;
        private Label label2;
        private TextBox txcode;
        private Button btQuit;
        private Button btok;
        private Label lbregstatus;
        private LinkLabel linkLabel1; 

        /// <summary>
        /// Starts false and is set true only in btok_Click after a match, so a caller can read it
        /// once the dialog closes.
        /// </summary>
        public bool blnValid { get; set; }

        public frmReg()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Returns an empty string when reg.txt is missing, otherwise the whole file text with no
        /// trimming.
        /// </summary>
        private string GetSavedSn()
        {
            string str = string.Empty;
            if (File.Exists((Application.StartupPath + @"\data\reg.txt")))
            {
                str = File.ReadAllText((Application.StartupPath + @"\data\reg.txt"));
            }
            return str;
        }

        /// <summary>
        /// Uses the same provider member as GetSn; btok_Click compares its result with the code
        /// shown in txcode.
        /// </summary>
        private static string DecryptText(string text)
        {
            return (string)KeyProvider.DynamicInvoker.we3rAtVf4x(text);
        }

        /// <summary>
        /// The activation code for a machine code, as the licence provider gives it.
        /// </summary>
        private static string GetSn(string code)
        {
            return (string)KeyProvider.DynamicInvoker.we3rAtVf4x(code);
        }

        /// <summary>
        /// Its result becomes the machine code shown in txcode when the form loads.
        /// </summary>
        private static string GetKeyData()
        {
            return (string)KeyProvider.DynamicInvoker.rqRrYE0PS6();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Process.Start("http://www.vendor.example/order.html");
        }

        /// <summary>
        /// txcode is filled before the comparison because GetSn reads its text.
        /// </summary>
        private void regedit_Load(object sender, EventArgs e)
        {
            this.txcode.Text = GetKeyData();
            // A match means a previously saved text already fits this code, so entry is locked
            // instead of asking again.
            if (GetSn(this.txcode.Text) == this.GetSavedSn())
            {
                this.txsn.ReadOnly = true;
                this.btok.Enabled = false;
                this.txsn.Text = "测试版本";
                this.txsn.Enabled = false;
            }
        }

        private void btok_Click(object sender, EventArgs e)
        {
            // An empty entry is rejected before any folder or file work.
            if (this.txsn.Text != "")
            {
                // Creating the folder first keeps StreamWriter from failing on a missing
                // directory.
                if (!Directory.Exists((Application.StartupPath + @"\data")))
                {
                    Directory.CreateDirectory((Application.StartupPath + @"\data"));
                }
                string path = Application.StartupPath + @"\data\reg.txt";
                try
                {
                    // An exception from the provider call, the message box or the file write goes
                    // to the generic catch below.
                    string str2 = DecryptText(this.txsn.Text);
                    if (str2 == this.txcode.Text)
                    {
                        this.blnValid = true;
                        MessageBox.Show("该软件已经激活或是测试版本！");
                        // StreamWriter replaces any earlier reg.txt; the saved text is what
                        // regedit_Load compares on the next load.
                        using (StreamWriter writer = new StreamWriter(path))
                        {
                            writer.Write(this.txsn.Text);
                        }
                        this.Close();
                    }
                    else
                    {
                        MessageBox.Show("激活码有误，请重新输注！");
                    }
                }
                catch (Exception)
                {
                    MessageBox.Show("激活失败，请联系供应商！");
                }
            }
            else
            {
                MessageBox.Show("注册吗不能为空！");
            }
        }

        /// <summary>
        /// Encoding.Default is the system ANSI code page, so non-ASCII input can hash differently
        /// between machines. The 16-byte digest becomes 32 lowercase hex characters.
        /// </summary>
        public static string getmd5(string input)
        {
            MD5 md = MD5.Create();
            byte[] buffer = md.ComputeHash(Encoding.Default.GetBytes(input));
            StringBuilder builder = new StringBuilder();
            foreach (byte num in buffer)
            {
                builder.Append(num.ToString("x2"));
            }
            return builder.ToString();
        }

        /// <summary>
        /// For ProcessorId "ABCDEFGH12345678" the CPU part is "12345678". The board and disk parts
        /// are their first four characters, trimmed. A value that is too short throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static string getSnOrg()
        {
            // A throwaway instance is made only to call the instance WMI query methods.
            frmReg o = new frmReg();
            string str = o.getCpu();
            str = str.Substring(str.Length - 8, 8);
            string str4 = o.getMBoard();
            string s = o.getDiskSN();
            str4 = str4.Substring(0, 4).Trim();
            s = s.Substring(0, 4).Trim();
            return getmd5(str4 + s + str + o.GetDiskVolumeSerialNumber());
        }

        public string GetDiskVolumeSerialNumber()
        {
            // Binds to the logical disk whose device id is c: and loads its properties with Get.
            ManagementObject disk = new ManagementObject("win32_logicaldisk.deviceid=\"c:\"");
            disk.Get();
            return disk.GetPropertyValue("VolumeSerialNumber").ToString();
        }

        public string getDiskSN()
        {
            string str = string.Empty;
            ManagementClass class2 = new ManagementClass("Win32_DiskDrive");
            ManagementObjectCollection instances = class2.GetInstances();
            // Each pass overwrites str, so only the last drive's value is returned; with no drives
            // the result stays empty.
            foreach (ManagementObject obj2 in instances)
            {
                str = (string)obj2.Properties["Signature"].Value;
            }
            return str;
        }

        public string getCpu()
        {
            ManagementClass class2 = new ManagementClass("Win32_Processor");
            ManagementObjectCollection instances = class2.GetInstances();
            string str = null;
            // Only the last processor's id is kept; with no instances the result stays null.
            foreach (ManagementObject obj2 in instances)
            {
                str = obj2.Properties["ProcessorId"].Value.ToString();
            }
            return str;
        }

        public string getMBoard()
        {
            string str = null;
            ManagementObjectSearcher searcher = new ManagementObjectSearcher("SELECT * FROM Win32_BaseBoard");
            // Only the last board's serial is kept; with no results the method returns null.
            foreach (ManagementObject obj2 in searcher.Get())
            {
                str = obj2["SerialNumber"].ToString();
            }
            return str;
        }

        private void btQuit_Click(object sender, EventArgs e)
        {
            // Closing here leaves blnValid unchanged.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Registers regedit_Load and both button handlers, so the checks above run only after this
        /// wiring.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmReg));
            this.label1 = new Label();
            this.txsn = new TextBox();
            this.label2 = new Label();
            this.lbregstatus = new Label();
            this.btok = new Button();
            this.btQuit = new Button();
            this.txcode = new TextBox();
            this.linkLabel1 = new LinkLabel();
            base.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Font = new Font("微软雅黑 Light", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.label1.Location = new Point(0x1e, 0x20);
            this.label1.Name = "label1";
            this.label1.Size = new Size(0x120, 0x10);
            this.label1.TabIndex = 0;
            this.label1.Text = "请将以下注册吗发送给供应商";
            this.txsn.Font = new Font("微软雅黑 Light", 14.25f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.txsn.Location = new Point(0x2a, 0xa3);
            this.txsn.Multiline = true;
            this.txsn.Name = "txsn";
            this.txsn.Size = new Size(0x1c4, 0x79);
            this.txsn.TabIndex = 1;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(0x28, 0x68);
            this.label2.Name = "label2";
            this.label2.Size = new Size(0x35, 12);
            this.label2.TabIndex = 2;
            this.label2.Text = "激    活    码：";
            this.lbregstatus.AutoSize = true;
            this.lbregstatus.Font = new Font("微软雅黑 Light", 15f, FontStyle.Bold, GraphicsUnit.Point, 0x86);
            this.lbregstatus.Location = new Point(0x26, 0x8c);
            this.lbregstatus.Name = "lbregstatus";
            this.lbregstatus.Size = new Size(0x9c, 20);
            this.lbregstatus.TabIndex = 6;
            this.lbregstatus.Text = "请输入激活码：";
            this.btok.Location = new Point(140, 0x12c);
            this.btok.Name = "btok";
            this.btok.Size = new Size(110, 40);
            this.btok.TabIndex = 4;
            this.btok.Text = "确定";
            this.btok.UseVisualStyleBackColor = true;
            this.btok.Click += new EventHandler(this.btok_Click);
            this.btQuit.Location = new Point(0x132, 0x12c);
            this.btQuit.Name = "btQuit";
            this.btQuit.Size = new Size(0x66, 40);
            this.btQuit.TabIndex = 5;
            this.btQuit.Text = "退出";
            this.btQuit.UseVisualStyleBackColor = true;
            this.btQuit.Click += new EventHandler(this.btQuit_Click);
            this.txcode.Font = new Font("微软雅黑 Light", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.txcode.Location = new Point(0x63, 0x61);
            this.txcode.Name = "txcode";
            this.txcode.ReadOnly = true;
            this.txcode.Size = new Size(0x18b, 0x1a);
            this.txcode.TabIndex = 3;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Font = new Font("微软雅黑 Light", 14.25f, FontStyle.Regular, GraphicsUnit.Point, 0x86);
            this.linkLabel1.Location = new Point(0x26, 0x3e);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(0x113, 19);
            this.linkLabel1.TabIndex = 7;
            this.linkLabel1.Text = "请联系供应商 http://www.vendor.example/order.html";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            this.AutoScaleDimensions = new SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(0x223, 390);
            base.Controls.Add(this.linkLabel1);
            base.Controls.Add(this.lbregstatus);
            base.Controls.Add(this.btQuit);
            base.Controls.Add(this.btok);
            base.Controls.Add(this.txcode);
            base.Controls.Add(this.label2);
            base.Controls.Add(this.txsn);
            base.Controls.Add(this.label1);
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            this.Name = "frmReg";
            this.Text = "注册";
            base.Load += new EventHandler(this.regedit_Load);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
