namespace DeviceUpdater
{
    partial class frmDeviceUpdaterFinish
    {
        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.Button ButtonClose;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelInstruction1;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeviceUpdaterFinish));
            this.Button1 = new System.Windows.Forms.Button();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelInstruction1 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // Button1
            // 
            this.Button1.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.Button1, "Button1");
            this.Button1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Button1.ForeColor = System.Drawing.Color.Silver;
            this.Button1.Name = "Button1";
            this.Button1.UseVisualStyleBackColor = false;
            this.Button1.Click += new System.EventHandler(this.Button1_Click);
            // 
            // ButtonClose
            // 
            this.ButtonClose.BackColor = System.Drawing.Color.DimGray;
            this.ButtonClose.BackgroundImage = global::DeviceUpdater.Properties.Resources.Close;
            resources.ApplyResources(this.ButtonClose, "ButtonClose");
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.UseVisualStyleBackColor = false;
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // labelHeader
            // 
            this.labelHeader.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.ForeColor = System.Drawing.Color.Lime;
            this.labelHeader.Name = "labelHeader";
            this.labelHeader.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelHeader_MouseDown);
            this.labelHeader.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelHeader_MouseMove);
            // 
            // labelInstruction1
            // 
            this.labelInstruction1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelInstruction1, "labelInstruction1");
            this.labelInstruction1.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelInstruction1.Name = "labelInstruction1";
            this.labelInstruction1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelInstruction1_MouseDown);
            this.labelInstruction1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelInstruction1_MouseMove);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.BackgroundImage = global::DeviceUpdater.Properties.Resources.wildcat;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // frmDeviceUpdaterFinish
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::DeviceUpdater.Properties.Resources.razerbladeBG;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelInstruction1);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.Button1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDeviceUpdaterFinish";
            this.TransparencyKey = System.Drawing.Color.DeepPink;
            this.Load += new System.EventHandler(this.frmDeviceUpdaterFinish_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmDeviceUpdaterFinish_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmDeviceUpdaterFinish_MouseMove);
            this.ResumeLayout(false);
        }
    }
}
