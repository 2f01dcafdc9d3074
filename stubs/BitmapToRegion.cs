// Stand-in for an outside UI library that isn't available here: the helper that gives the
// borderless windows their size and their shape (a window Region cut from a bitmap).
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace CustomShapedFormRegion
{
    public static class BitmapToRegion
    {
        /// <summary>
        /// The windows' design size: the $this.ClientSize of the three window layouts (.resx).
        /// </summary>
        public static readonly Size DesignSize = new Size(520, 360);

        /// <summary>
        /// The design size scaled by dpi / 96 (96 DPI gives the design size itself).
        /// </summary>
        public static Size GetNewSize(int dpi)
        {
            return new Size(DesignSize.Width * dpi / 96, DesignSize.Height * dpi / 96);
        }

        /// <summary>
        /// The region of the pixels that differ from the key colour by more than the tolerance in
        /// any of R, G and B, built from the horizontal runs of each row.
        /// </summary>
        public static Region getRegionFast(Bitmap bitmap, Color key, int tolerance)
        {
            Region region = new Region();
            region.MakeEmpty();
            BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height),
                ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
            byte[] row = new byte[bitmap.Width * 4];
            for (int y = 0; y < bitmap.Height; y++)
            {
                Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, row.Length);
                int x = 0;
                while (x < bitmap.Width)
                {
                    while (x < bitmap.Width && IsKey(row, x, key, tolerance))
                        x++;
                    int start = x;
                    while (x < bitmap.Width && !IsKey(row, x, key, tolerance))
                        x++;
                    if (x > start)
                        region.Union(new Rectangle(start, y, x - start, 1));
                }
            }
            bitmap.UnlockBits(data);
            return region;
        }

        private static bool IsKey(byte[] row, int x, Color key, int tolerance)
        {
            int i = x * 4; // B, G, R, A in memory
            return Math.Abs(row[i + 2] - key.R) <= tolerance
                && Math.Abs(row[i + 1] - key.G) <= tolerance
                && Math.Abs(row[i] - key.B) <= tolerance;
        }
    }
}
