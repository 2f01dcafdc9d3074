namespace DeviceUpdater
{
    partial class frmDeviceUpdaterMain
    {
        private System.Windows.Forms.Button ButtonUpdate;
        private System.Windows.Forms.Button ButtonClose;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Label labelMouseUpdateStatus;
        private System.Windows.Forms.Label dbgLabelUpdaterStatus;
        private SmoothProgressBar.SmoothProgressBar progressBar;
        private System.Windows.Forms.Button ButtonCLOSEBTN;
        private System.Windows.Forms.Label lblDeviceInfo;
        private System.Windows.Forms.Label labelNewVersion;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeviceUpdaterMain));
            this.ButtonUpdate = new System.Windows.Forms.Button();
            this.progressBar = new SmoothProgressBar.SmoothProgressBar();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.labelHeader = new System.Windows.Forms.Label();
            this.labelMouseUpdateStatus = new System.Windows.Forms.Label();
            this.dbgLabelUpdaterStatus = new System.Windows.Forms.Label();
            this.ButtonCLOSEBTN = new System.Windows.Forms.Button();
            this.lblDeviceInfo = new System.Windows.Forms.Label();
            this.labelNewVersion = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ButtonUpdate
            // 
            this.ButtonUpdate.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ButtonUpdate, "ButtonUpdate");
            this.ButtonUpdate.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonUpdate.ForeColor = System.Drawing.Color.Silver;
            this.ButtonUpdate.Name = "ButtonUpdate";
            this.ButtonUpdate.UseVisualStyleBackColor = false;
            this.ButtonUpdate.Click += new System.EventHandler(this.ButtonUpdate_Click);
            // 
            // progressBar
            // 
            this.progressBar.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.progressBar.BackColor = System.Drawing.Color.Transparent;
            this.progressBar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.progressBar.ForeColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.progressBar, "progressBar");
            this.progressBar.Maximum = 100;
            this.progressBar.Minimum = 0;
            this.progressBar.Name = "progressBar";
            this.progressBar.ProgressBarColor = System.Drawing.Color.Blue;
            this.progressBar.Value = 0;
            this.progressBar.MouseDown += new System.Windows.Forms.MouseEventHandler(this.progressBar_MouseDown);
            this.progressBar.MouseMove += new System.Windows.Forms.MouseEventHandler(this.progressBar_MouseMove);
            // 
            // ButtonClose
            // 
            this.ButtonClose.BackColor = System.Drawing.Color.DimGray;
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
            // labelMouseUpdateStatus
            // 
            this.labelMouseUpdateStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelMouseUpdateStatus, "labelMouseUpdateStatus");
            this.labelMouseUpdateStatus.ForeColor = System.Drawing.Color.LightGray;
            this.labelMouseUpdateStatus.Name = "labelMouseUpdateStatus";
            // 
            // dbgLabelUpdaterStatus
            // 
            this.dbgLabelUpdaterStatus.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.dbgLabelUpdaterStatus, "dbgLabelUpdaterStatus");
            this.dbgLabelUpdaterStatus.ForeColor = System.Drawing.Color.Fuchsia;
            this.dbgLabelUpdaterStatus.Name = "dbgLabelUpdaterStatus";
            // 
            // ButtonCLOSEBTN
            // 
            this.ButtonCLOSEBTN.BackColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.ButtonCLOSEBTN, "ButtonCLOSEBTN");
            this.ButtonCLOSEBTN.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ButtonCLOSEBTN.ForeColor = System.Drawing.Color.Silver;
            this.ButtonCLOSEBTN.Name = "ButtonCLOSEBTN";
            this.ButtonCLOSEBTN.UseVisualStyleBackColor = false;
            this.ButtonCLOSEBTN.Click += new System.EventHandler(this.ButtonCLOSEBTN_Click);
            // 
            // lblDeviceInfo
            // 
            this.lblDeviceInfo.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lblDeviceInfo, "lblDeviceInfo");
            this.lblDeviceInfo.ForeColor = System.Drawing.Color.Gainsboro;
            this.lblDeviceInfo.Name = "lblDeviceInfo";
            // 
            // labelNewVersion
            // 
            resources.ApplyResources(this.labelNewVersion, "labelNewVersion");
            this.labelNewVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelNewVersion.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelNewVersion.Name = "labelNewVersion";
            // 
            // frmDeviceUpdaterMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.BackColor = System.Drawing.SystemColors.ControlDarkDark;
            this.Controls.Add(this.labelNewVersion);
            this.Controls.Add(this.lblDeviceInfo);
            this.Controls.Add(this.dbgLabelUpdaterStatus);
            this.Controls.Add(this.labelMouseUpdateStatus);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.ButtonCLOSEBTN);
            this.Controls.Add(this.ButtonUpdate);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "frmDeviceUpdaterMain";
            this.TransparencyKey = System.Drawing.Color.DeepPink;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDeviceUpdaterMain_FormClosing);
            this.Load += new System.EventHandler(this.frmDeviceUpdaterMain_Load);
            this.Shown += new System.EventHandler(this.frmDeviceUpdaterMain_Shown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmDeviceUpdaterMain_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmDeviceUpdaterMain_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmDeviceUpdaterMain_MouseMove);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
