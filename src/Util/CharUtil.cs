/*
 * Measures text with TextRenderer so callers can size layout cells. The plain methods return
 * clamped values: width is at least 30, or 40 for null or empty text, and height is at least 20.
 * The _Real methods return the raw measurement, except that empty text still gives a height of 20.
 */
using System.Windows.Forms;
using System.Drawing;

namespace RenroNo.Util
{
    public class CharUtil
    {
        /// <summary>
        /// Centred single-line flags with left and right padding, so measured widths include that
        /// padding; DrawUtil measures with a different set.
        /// </summary>
        public const TextFormatFlags CTextFormatFlags = 
            TextFormatFlags.HorizontalCenter |
            TextFormatFlags.SingleLine |
            TextFormatFlags.TextBoxControl |
            TextFormatFlags.VerticalCenter |
            TextFormatFlags.LeftAndRightPadding;

        public static int GetStringWidth(Graphics g, string str, Font font)
        {
            if (str == null || str.Length == 0) return 40;
            // The 32767-square proposed size leaves the text unbounded, so the result is its
            // natural one-line width; a measurement of 22 becomes 30 below.
            int width = TextRenderer.MeasureText(g, str, font, new Size(32767, 32767), CTextFormatFlags).Width;
            if (width < 30) { 
                return 30;
            }
            return width;
        }
        public static int GetStringWidth_Real(Graphics g, string str, Font font)
        {
            if (str == null || str.Length == 0) return 0;
            int width = TextRenderer.MeasureText(g, str, font, new Size(32767, 32767),
                                                 CTextFormatFlags).Width;
            
            return width;
        }

        public static int GetStringHeight(Graphics g, string str, Font font)
        {
            // Height is measured with default flags rather than CTextFormatFlags; a font that
            // measures 15 pixels tall returns 20.
            if (str == null || str.Length == 0) return 20;
            int width = TextRenderer.MeasureText(g, str, font).Height;
            if (width > 20)
            {
                return width;
            }
            return 20;
        }
        public static int GetStringHeight_Real(Graphics g, string str, Font font)
        {
            if (str == null || str.Length == 0) return 20;
            int width = TextRenderer.MeasureText(g, str, font).Height;
            return width;
        }
    }
}
