/*
 * Static GDI+ helpers that fill, stroke or write text on a Graphics. Each call creates a pen,
 * brush or StringFormat for the given colour and width and stores it in one of the shared public
 * fields before drawing. Every call replaces whatever object a previous call left in those fields.
 * SetSbColor is the exception: it recolours the existing brush instead of making a new one.
 * Several helpers are Graphics extension methods, and DrawGraphicsPathMoneBord runs the fill
 * helper and then the outline helper on the same path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace RenroNo.Util
{
    public static class DrawUtil
    {
        /// <summary>
        /// Holds whichever object the latest helper created; any later call may replace it, so
        /// callers should not rely on what is stored here.
        /// </summary>
        public static SolidBrush sb = null;
        public static Brush brush = null;
        public static LinearGradientBrush gradientBrush = null;
        public static StringFormat sf = null;
        public static Pen pen = null;


        /// <summary>
        /// No padding and no prefix handling, so an ampersand is measured literally and the width
        /// is the bare text extent, narrower than CharUtil's padded measure.
        /// </summary>
        public const TextFormatFlags CTextFormatFlags = TextFormatFlags.NoPrefix | 
            TextFormatFlags.PreserveGraphicsClipping | TextFormatFlags.NoPadding ;

        /// <summary>
        /// Has no empty-string default or minimum, unlike CharUtil.GetStringWidth.
        /// </summary>
        public static int GetStringWidth(Graphics g, string str, Font font)
        {
            int width = TextRenderer.MeasureText(g, str, font, new Size(32767, 32767), CTextFormatFlags).Width;
            return width;
        }


        public static void DrawRectangleMono(Graphics g, Rectangle r, Color color){
            sb = new SolidBrush(color);
            g.FillRectangle(sb, r);
        }
        public static void DrawRectangleMono(Graphics g, RectangleF r, Color color)
        {
            sb = new SolidBrush(color);
            g.FillRectangle(sb, r);
        }

        public static void DrawLine(Graphics g, PointF point1, PointF point2, Color color, float width = 1.0f)
        {
            pen = new Pen(color, width);
            g.DrawLine(pen, point1, point2);
        }
        public static void DrawString(Graphics g, string s, Font font, RectangleF r, Color color)
        {
            sb = new SolidBrush(color);
            StringFormat SF = new StringFormat();
            SF.Alignment = StringAlignment.Center;
            SF.LineAlignment = StringAlignment.Near;
            g.DrawString(s, font, sb, r, SF);
        }
        /// <summary>
        /// Moves the origin to pCen and rotates by angle degrees, so r is laid out relative to pCen
        /// in the rotated frame. ResetTransform then clears every transform on g, including any the
        /// caller had set.
        /// </summary>
        public static void DrawString(Graphics g, string s, Font font, RectangleF r,PointF pCen, Color color, float angle)
        {
            sb = new SolidBrush(color);
            StringFormat SF = new StringFormat();
            SF.Alignment = StringAlignment.Center;
            SF.LineAlignment = StringAlignment.Near;
            g.TranslateTransform(pCen.X,pCen.Y);
            g.RotateTransform(angle);
            g.DrawString(s, font, sb, r, SF);
            g.ResetTransform();
        }

        public static void DrawRectangleStroke(Graphics g, RectangleF r, Color color, float width = 1.0f)
        {
            pen = new Pen(color, width);
            g.DrawRectangles(pen, new RectangleF[] { r });
        }


        public static void DrawRectangle_Dash(Graphics g, Rectangle r, Color color, float width = 1.0f)
        {
            pen = new Pen(color, width);
            pen.DashStyle = DashStyle.Custom;
            // Custom pattern in multiples of pen width: 1 on, 5 off, 5 on, 1 off.
            // DrawRectangle_Dash2 uses the reverse order, 5, 1, 1, 5.
            pen.DashPattern = new float[] { 1, 5, 5, 1 };
            g.DrawRectangles(pen, new Rectangle[] { r });
        }
        public static void DrawRectangle_Dash2(Graphics g, Rectangle r, Color color, float width = 1.0f)
        {
            pen = new Pen(color, width);
            pen.DashStyle = DashStyle.Custom;
            pen.DashPattern = new float[] { 5, 1, 1, 5 };
            g.DrawRectangles(pen, new Rectangle[] { r });
        }


        public static void DrawFillPolygon(Graphics g, Point[] points) {
            // The fill colour is fixed light grey, with no colour parameter.
            sb = new SolidBrush(Color.FromArgb(230, 230, 230));
            g.FillPolygon(sb, points);
        }

        public static void DrawLines(Graphics g, Point[] points)
        {
            // The outline colour is fixed grey at the default one-pixel width.
            pen = new Pen(Color.FromArgb(200, 200, 200));
            g.DrawLines(pen, points);
        }


        public static void DrawGraphicsPathMono(this Graphics g, GraphicsPath graphics, Color color)
        {
            pen = new Pen(color);
            g.DrawPath(pen, graphics);
        }
        public static void DrawGraphicsPathMono(Graphics g, GraphicsPath graphics, Color color,int width)
        {
            pen = new Pen(color,width);
            g.DrawPath(pen, graphics);
        }
        public static void FillGraphicsPathMone(this Graphics g, GraphicsPath graphics, Color color) {
            sb = new SolidBrush(color);
            g.FillPath(sb, graphics);
        }

        public static void DrawGraphicsPathMoneBord(this Graphics g, GraphicsPath graphics, Color bgColor,Color bdColor) {
            // Fills first and then outlines, so the border is drawn over the edge of the fill.
            FillGraphicsPathMone(g, graphics, bgColor);
            DrawGraphicsPathMono(g, graphics, bdColor);
        }

        public static void DrawRectangle_Text(this Graphics g, Rectangle r,string str,Color color, Font font)
        {
            sb = new SolidBrush(color);
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            // NoWrap keeps the text on one line, and NoClip lets it spill past r instead of being
            // cut off.
            sf.FormatFlags = StringFormatFlags.NoWrap | StringFormatFlags.NoClip;
            g.DrawString(str, font, sb, r, sf);
        }

        public static void DrawRectangle_Text_Left(this Graphics g, Rectangle r, string str, Color color, Font font)
        {
            sb = new SolidBrush(color);
            sf = new StringFormat();
            // Left-aligned and vertically centred, with default wrapping and clipping, so long
            // text can wrap inside r.
            sf.Alignment = StringAlignment.Near;
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString(str, font, sb, r, sf);
        }

        public static void DrawRectangle_Text(this Graphics g, Point point, string str, Color color, Font font)
        {
            // Reuses the shared brush and draws with its top-left at point, using no StringFormat.
            SetSbColor(color);
            g.DrawString(str, font, sb, point);
        }


        public static void DrawRectangle_Text_Centen(Graphics g, Rectangle r, string str, Color color, Font font)
        {
            sb = new SolidBrush(color);
            sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            g.DrawString(str, font, sb, r, sf);
        }
        public static void SetSbColor(Color color)
        {
            // Changes the colour of the existing brush instead of allocating a new one.
            if (sb != null) sb.Color = color;
            else sb = new SolidBrush(color);
        }
        public static void DrawCursor(Graphics g, Rectangle r){
            // Millisecond runs from 0 to 999, so the cursor is filled during the first 800 ms of
            // each second. At 850 ms nothing is drawn, which makes it blink when the control
            // repaints repeatedly.
            int time = DateTime.Now.Millisecond;
            if (time < 800)
            {
                DrawRectangleMono(g, r, Color.Black);
            }
        }
    }
}
