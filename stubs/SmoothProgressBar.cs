// Stand-in for an outside UI library that isn't available here: the smooth progress bar control
// that the update window uses. Only the members the designer code sets are provided.
using System.Drawing;
using System.Windows.Forms;

namespace SmoothProgressBar
{
    /// <summary>
    /// A flat progress bar: the part (Value - Minimum) / (Maximum - Minimum) of the width, from the
    /// left, is filled in ProgressBarColor.
    /// </summary>
    public class SmoothProgressBar : UserControl
    {
        private int value;

        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public Color ProgressBarColor { get; set; } = Color.Blue;

        public SmoothProgressBar()
        {
            // The designer gives the control a transparent BackColor, which needs this style.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public int Value
        {
            get { return value; }
            set
            {
                this.value = value;
                Invalidate();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (Maximum <= Minimum)
                return;
            using (SolidBrush brush = new SolidBrush(ProgressBarColor))
            {
                e.Graphics.FillRectangle(brush, 0, 0,
                    ClientSize.Width * (value - Minimum) / (Maximum - Minimum), ClientSize.Height);
            }
        }
    }
}
