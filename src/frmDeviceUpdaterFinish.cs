/*
 * Shows the final borderless screen of the updater. The constructor sizes the form to its
 * background image, scaled for the screen DPI, and clips the window to a region built from that
 * image. Both buttons end the whole application. With no title bar, the form is dragged by storing
 * the grab point on mouse-down and shifting the window on mouse-move.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace DeviceUpdater
{
    public partial class frmDeviceUpdaterFinish : Form
    {
        #region Global Variables
        private Point lastPoint;
        #endregion
        /// <summary>
        /// The UI culture is set before InitializeComponent because the designer code loads text
        /// and layout through ComponentResourceManager, which picks resources for the current UI
        /// culture.
        /// </summary>
        public frmDeviceUpdaterFinish()
        {
            // Sets the current thread's UI culture from the localization settings.
            Thread.CurrentThread.CurrentUICulture =
                CLocalization.getInstance().getCulture();
            
           

            InitializeComponent();

            // create bit mapped screen using.
            Graphics graphics = Graphics.FromHwnd(Handle);
            // The scaled size depends on the screen's horizontal DPI, read from a temporary
            // Graphics on the form handle that is disposed once read.
            Size newSize = CustomShapedFormRegion.BitmapToRegion.GetNewSize((int)graphics.DpiX);
            graphics.Dispose();

            Bitmap ShapedMainBitmap = new Bitmap(BackgroundImage, newSize);

            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            Width = ShapedMainBitmap.Width;
            Height = ShapedMainBitmap.Height;
                         
             // Setting Region limits where the window is drawn and takes input. Width and Height
             // already match the scaled bitmap, so the region lines up with the form. The bitmap
             // is needed only to build the region and is disposed next.
             Region = CustomShapedFormRegion.BitmapToRegion.getRegionFast(ShapedMainBitmap, System.Drawing.Color.White, 100);
             ShapedMainBitmap.Dispose();
         
        }

        private void Button1_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        private void frmDeviceUpdaterFinish_Paint(object sender, PaintEventArgs e)
        {
            //高亮顯示邊框：
            Brush brush = System.Drawing.Brushes.Lime;
            Pen pen = new Pen(brush);
            // 繪製線條的寬度
            pen.Width = 3;
            Graphics g = Graphics.FromHwnd(Handle);
        
            // 畫邊框


            g.DrawRectangle(pen, 0, 0, this.Width - 1, this.Height - 1);
 
        }
        private void ButtonClose_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }

        /// <summary>
        /// 滑鼠點擊時將目前的滑鼠座標記錄下來
        /// </summary>
        private void frmDeviceUpdaterFinish_MouseDown(object sender, MouseEventArgs e)
        { 
          
             // Stores the grab point in the coordinates of the control that raised the event,
             // which may be a label rather than the form.
             lastPoint = new Point(e.X, e.Y);
        }

        /// <summary>
        /// 當滑鼠按鈕被按下去而且移動時將視窗移動(因為無視窗列不能移動)
        /// </summary>
        private void frmDeviceUpdaterFinish_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // e.X and lastPoint are both relative to a control that moves with the form, so
                // their difference is the pointer's travel since the grab. For example, grab at
                // (10,10) and pointer now at (15,12): the form moves 5 right and 2 down, and the
                // pointer is back at (10,10) relative to it.
                this.Left += e.X - lastPoint.X;
                this.Top += e.Y - lastPoint.Y;
            }
        }

        //我這個視窗整個都是由label組成的，而事情就出在label上面
        //原來label會去吃掉滑鼠的點擊事件，所以無法再視窗上做移動
        //如果label只有一個的話，當然可以只在label上撰寫兩個事件
        //此時若是用這種方式組成視窗，就必須在label上每個都寫出去下面這兩段的code

        private void labelHeader_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterFinish_MouseDown(sender, e);
        }

        private void labelHeader_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterFinish_MouseMove(sender, e);
        }

        private void labelInstruction1_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterFinish_MouseDown(sender, e);
        }

        private void labelInstruction1_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterFinish_MouseMove(sender, e);
        }

        private void labelInstruction2_MouseDown(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterFinish_MouseDown(sender, e);
        }

        private void labelInstruction2_MouseMove(object sender, MouseEventArgs e)
        {
            frmDeviceUpdaterFinish_MouseMove(sender, e);
        }

        private void frmDeviceUpdaterFinish_Load(object sender, EventArgs e)
        {
        }

     

     
    }


}
