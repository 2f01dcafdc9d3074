/*
 * Borderless instruction window whose outline is cut from its background image. The constructor
 * scales the background to a size that BitmapToRegion.GetNewSize picks from the screen DPI, then
 * sizes the form to match and builds its Region from that scaled bitmap. Dragging works from
 * anywhere on it: every label and panel forwards its MouseDown and MouseMove to the form's own
 * handlers, which share lastPoint. Button1 closes only this form after clearing Common.IsExiting,
 * while ButtonClose ends the whole application.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using CustomShapedFormRegion;
namespace DeviceUpdater
{
    class frmDeviceUpdaterStep1 : Form
    {
        private System.ComponentModel.IContainer components = null;
        public frmDeviceUpdaterStep1()
        {
            InitializeComponent();
            // A Graphics on the form's handle is used only to read the horizontal DPI, and it is
            // disposed right after.
            Graphics g = Graphics.FromHwnd(this.Handle);
            System.Drawing.Size WantedSize = BitmapToRegion.GetNewSize((int)g.DpiX);
            g.Dispose();

            // The scaled copy, not the original image, sets the form size and the region, so the
            // outline matches the resized window.
            System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(BackgroundImage, WantedSize);

            FormBorderStyle = FormBorderStyle.None;
            Width = bmp.Width;
            Height = bmp.Height;
            // White and 100 are passed to getRegionFast. bmp is disposed only after the region has
            // been built from it.
            Region = BitmapToRegion.getRegionFast(bmp, System.Drawing.Color.White, 100);
            bmp.Dispose();
        }
        private System.Windows.Forms.Button Button1;
        private System.Windows.Forms.Button ButtonClose;
        private System.Windows.Forms.Label labelInstruction2;
        private System.Windows.Forms.Label labelInstruction3;
        private System.Windows.Forms.Label labelInstruction4;
        private System.Windows.Forms.Label labelInstruction5;
        private System.Windows.Forms.Panel panelStep1;
        private System.Windows.Forms.Panel panelStep2;
        private System.Windows.Forms.Label labelHeader;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Creates the controls and applies localized text and layout from the form's resource file
        /// through ApplyResources. It hooks each label and panel to the drag handlers. Layout is
        /// suspended during setup and resumed without forcing a layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDeviceUpdaterStep1));
            this.Button1 = new System.Windows.Forms.Button();
            this.ButtonClose = new System.Windows.Forms.Button();
            this.labelInstruction2 = new System.Windows.Forms.Label();
            this.labelInstruction3 = new System.Windows.Forms.Label();
            this.labelInstruction4 = new System.Windows.Forms.Label();
            this.labelInstruction5 = new System.Windows.Forms.Label();
            this.panelStep1 = new System.Windows.Forms.Panel();
            this.panelStep2 = new System.Windows.Forms.Panel();
            this.labelHeader = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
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
            this.ButtonClose.BackgroundImage = global::DeviceUpdater.Properties.Resources.Close;
            resources.ApplyResources(this.ButtonClose, "ButtonClose");
            this.ButtonClose.Name = "ButtonClose";
            this.ButtonClose.Click += new System.EventHandler(this.ButtonClose_Click);
            // 
            // labelInstruction2
            // 
            this.labelInstruction2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelInstruction2, "labelInstruction2");
            this.labelInstruction2.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelInstruction2.Name = "labelInstruction2";
            this.labelInstruction2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelInstruction2_MouseDown);
            this.labelInstruction2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelInstruction2_MouseMove);
            // 
            // labelInstruction3
            // 
            this.labelInstruction3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelInstruction3, "labelInstruction3");
            this.labelInstruction3.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelInstruction3.Name = "labelInstruction3";
            this.labelInstruction3.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelInstruction3_MouseDown);
            this.labelInstruction3.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelInstruction3_MouseMove);
            // 
            // labelInstruction4
            // 
            this.labelInstruction4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelInstruction4, "labelInstruction4");
            this.labelInstruction4.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelInstruction4.Name = "labelInstruction4";
            this.labelInstruction4.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelInstruction4_MouseDown);
            this.labelInstruction4.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelInstruction4_MouseMove);
            // 
            // labelInstruction5
            // 
            this.labelInstruction5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.labelInstruction5, "labelInstruction5");
            this.labelInstruction5.ForeColor = System.Drawing.Color.Gainsboro;
            this.labelInstruction5.Name = "labelInstruction5";
            this.labelInstruction5.MouseDown += new System.Windows.Forms.MouseEventHandler(this.labelInstruction5_MouseDown);
            this.labelInstruction5.MouseMove += new System.Windows.Forms.MouseEventHandler(this.labelInstruction5_MouseMove);
            // 
            // panelStep1
            // 
            this.panelStep1.BackgroundImage = global::DeviceUpdater.Properties.Resources.step1;
            resources.ApplyResources(this.panelStep1, "panelStep1");
            this.panelStep1.Name = "panelStep1";
            this.panelStep1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelStep1_MouseDown);
            this.panelStep1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelStep1_MouseMove);
            // 
            // panelStep2
            // 
            this.panelStep2.BackgroundImage = global::DeviceUpdater.Properties.Resources.step2;
            resources.ApplyResources(this.panelStep2, "panelStep2");
            this.panelStep2.Name = "panelStep2";
            this.panelStep2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panelStep2_MouseDown);
            this.panelStep2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panelStep2_MouseMove);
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
            // panel1
            // 
            this.panel1.BackgroundImage = global::DeviceUpdater.Properties.Resources.step3;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseDown);
            this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.panel1_MouseMove);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Gainsboro;
            this.label1.Name = "label1";
            this.label1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label1_MouseDown);
            this.label1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label1_MouseMove);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Gainsboro;
            this.label2.Name = "label2";
            this.label2.MouseDown += new System.Windows.Forms.MouseEventHandler(this.label2_MouseDown);
            this.label2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.label2_MouseMove);
            // 
            // frmDeviceUpdaterStep1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::DeviceUpdater.Properties.Resources.razerbladeBG;
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.panelStep2);
            this.Controls.Add(this.panelStep1);
            this.Controls.Add(this.labelInstruction5);
            this.Controls.Add(this.labelInstruction4);
            this.Controls.Add(this.labelInstruction3);
            this.Controls.Add(this.labelInstruction2);
            this.Controls.Add(this.ButtonClose);
            this.Controls.Add(this.Button1);
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "frmDeviceUpdaterStep1";
            this.TransparencyKey = System.Drawing.Color.DeepPink;
            this.Load += new System.EventHandler(this.frmDeviceUpdaterStep1_Load);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.frmDeviceUpdaterStep1_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.frmDeviceUpdaterStep1_MouseMove);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// This clears Common.IsExiting before closing just this form, whereas ButtonClose calls
        /// Application.Exit.
        /// </summary>
        private void Button1_Click(object sender, EventArgs e)
        {
            Common.IsExiting = false;
            this.Close();
        }

        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// This is the press position in the client coordinates of whichever control received the
        /// MouseDown.
        /// </summary>
        System.Drawing.Point lastPoint;

        /// <summary>
        /// Draws a 3-pixel lime rectangle along the form's edge, using a Graphics taken from the
        /// window handle rather than e.Graphics.
        /// </summary>
        private void frmDeviceUpdaterStep1_Paint(object sender, PaintEventArgs e)
        {

            System.Drawing.Brush myBrush = System.Drawing.Brushes.Lime;

            System.Drawing.Pen myPen = new System.Drawing.Pen(myBrush);
            myPen.Width = 3;
            Graphics g = Graphics.FromHwnd(Handle);
            g.DrawRectangle(myPen, 0, 0, Width - 1, Height - 1);

        }

        private void frmDeviceUpdaterStep1_MouseDown(object sender, MouseEventArgs e)
        {
            lastPoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// The window moves by how far the cursor has moved from the press point. For example, a
        /// press at (10,5) followed by a move to (14,3) shifts the form 4 right and 2 up.
        /// </summary>
        private void frmDeviceUpdaterStep1_MouseMove(object sender, MouseEventArgs e)
        {
            // Moves with no button or another button held are ignored.
            if (e.Button == MouseButtons.Left)
            {
                // Moving the window carries the control along, so the cursor returns to lastPoint
                // relative to it. That is why lastPoint does not need updating on each move.
                this.Left += e.X - lastPoint.X;
                this.Top += e.Y - lastPoint.Y;
            }
        }

        /// <summary>
        /// The coordinates in e are relative to this label. That still works because the control
        /// that got the press captures the mouse, so its MouseMove events feed the same handler
        /// during the drag.
        /// </summary>
        private void labelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void labelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void label2_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void label2_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void panelStep1_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void panelStep1_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void panelStep2_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void panelStep2_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void panel1_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void panel1_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void labelInstruction1_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void labelInstruction1_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void labelInstruction2_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void labelInstruction2_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void labelInstruction3_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void labelInstruction3_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void labelInstruction4_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void labelInstruction4_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void labelInstruction5_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void labelInstruction5_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        private void label1_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseDown(sender, e);
        }

        private void label1_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterStep1_MouseMove(sender, e);
        }

        /// <summary>
        /// Left empty; sizing and the window region are already set in the constructor.
        /// </summary>
        private void frmDeviceUpdaterStep1_Load(object sender, EventArgs e)
        {

        }
    }
}
