using System;
using System.Windows.Forms;
using System.Drawing;

namespace DeviceUpdater
{
    /* NOTE: 
     * - *_Background.png file should have ARGB depth and be same aspect ratio
     *   as *_Product.png
     * - *_Product.png should have ARGB depth and be only image needed by theme
     *   - i.e. no backgrounds or anything
     */
    public struct Theme
    {
        /// <summary>
        /// When set, the image, font and colour fields below are presumably not used, though that
        /// choice is made outside this struct.
        /// </summary>
        public bool UseDefaultTheme;

        private Image _productImage;
        public Image ProductImage;
        public Image Background;
        public Image ButtonImage;
        public Image CloseButtonImage;
        public Image UsbImage;

        public Font DefaultFont;
        public Font CustomFont;
        /// <summary>
        /// Applies CustomFont everywhere instead of only in selected places.
        /// </summary>
        public Boolean UseCustomFontAlways;


        public Color ProgressBarColor;
        public Color ProgressBorderColor;
        public Color ProgressBackColor;
        public Color ButtonForeColor;
        public Color HeaderForeColor;

        /*
         * NOTE: Only works for custom product images
         * If trim borders is on then extra space added around frame will be
         * taken off when displaying. AKA imagesize = windowsize - 2 * frameborder
         * You may need to fiddle with button/header positioning depending on
         * whether you set this to true or false.
         */ 
        public bool TrimBorders;

        /// <summary>
        /// The button and header positions are absolute and may need adjusting whenever TrimBorders
        /// changes.
        /// </summary>
        public int ButtonLocationX;
        public int ButtonLocationY;

        public int HeaderX;
        public int HeaderY;
    }

}
