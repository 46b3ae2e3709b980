/*
 * Builds point arrays and GraphicsPath outlines for drawing shapes: rounded rectangles and
 * enlarged copies of them, pointed hexagons, a small triangle, and block outlines with 4 px
 * rounded corners. The block outlines have a 6 px notch cut into the top edge and a matching 6 px
 * tab below the bottom edge at the same x range, so a tab lines up with the notch of an outline
 * placed directly beneath it. The C- and E-shaped variants add inner arms indented 10 or 20 px
 * from the left, each with its own tab and notch shifted by the same amount, so outlines placed
 * inside the arms line up as well. Every method is static and keeps no state, and each
 * path-returning call builds a new GraphicsPath that the caller then owns and, as GraphicsPath is
 * IDisposable, should dispose. Rectangle is a struct, so the _Zoom methods enlarge only their own
 * copy of the argument.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace RenroNo.RenroNoModel
{
    /// <summary>
    /// Holds only static methods and no fields, so its methods can be called in any order and from
    /// any number of places without sharing anything.
    /// </summary>
    public class GraphicsScopeUtils
    {
        /// <summary>
        /// Returns an 11-point closed polygon for a w by h box at (x, y): a triangular peak 20 px
        /// wide and 10 px high rises above the top edge, and a dent of the same size is pushed up
        /// into the bottom edge at the same x range, so the peak of a box placed h px lower fits
        /// into this box's dent.
        /// </summary>
        public static Point[] GetGraphics(int x, int y, int w, int h)
        {

            // Example with x=0, y=50, w=100, h=40:
            // (0,50),(20,50),(30,40),(40,50),(100,50),(100,90),(40,90),(30,80),(20,90),(0,90),(0,50);
            // the last point repeats the first so the outline is closed even when drawn as plain
            // connected lines.
            List<Point> pathPoints = new List<Point> { 
                new Point(x,y), 
                new Point( x + 20,y ),
                new Point(x + 30, y - 10), new Point(x + 40,y), new Point(x + w,y), new Point(x + w, y + h), new Point(x + 40,y + h), new Point(x + 30, y + h - 10), new Point( x + 20,y+h),new Point( x ,y+h), new Point(x,y)
            };

            return pathPoints.ToArray();
        }
        /// <summary>
        /// Same outline as the four-int overload but taken from a Rectangle and with the peak and
        /// dent shifted 10 px left: they span rect.X+10 to rect.X+30 with the tip at rect.X+20.
        /// </summary>
        public static Point[] GetGraphics(Rectangle rect)
        {

            List<Point> pathPoints = new List<Point> { 
                new Point(rect.X,rect.Y),
                new Point(rect.X + 10,rect.Y ),
                new Point(rect.X + 20, rect.Y - 10), new Point(rect.X + 30,rect.Y), new Point(rect.X + rect.Width,rect.Y), new Point(rect.X + rect.Width, rect.Y + rect.Height), new Point(rect.X + 30,rect.Y + rect.Height), new Point(rect.X + 20, rect.Y + rect.Height - 10), new Point( rect.X + 10,rect.Y+rect.Height),new Point( rect.X ,rect.Y+rect.Height), new Point(rect.X,rect.Y)
            };

            return pathPoints.ToArray();
        }
        /// <summary>
        /// Passes rect to GetFilledRecrangle with the default radio of 50, so the corner arcs use
        /// half of the shorter side.
        /// </summary>
        public static GraphicsPath GetGraphicsPathValue(Rectangle rect)
        {
            return GetFilledRecrangle(rect);
        }
        /// <summary>
        /// Joins the given points in order with straight lines into one figure and closes it back
        /// to the first point; the Bool hexagon methods build their paths through here.
        /// </summary>
        public static GraphicsPath GetGraphicsPath(List<PointF> points)
        {
            GraphicsPath path = new GraphicsPath();
            // The list is copied to an array because AddLines takes an array; a null list throws
            // here.
            path.AddLines(points.ToArray());
            path.CloseAllFigures();
            return path;
        }
        /// <summary>
        /// Builds a small downward-pointing triangle 8 px wide and 8 px high tucked into the
        /// top-right corner of rect.
        /// </summary>
        public static GraphicsPath GetGraphicsPath_Triangle(Rectangle rect)
        {
            // Tip at (Right-8, Top+13) sits midway between the two top corners at Right-12 and
            // Right-4; the fourth point repeats the first, which is what closes this outline,
            // since no CloseFigure call follows.
            List<PointF> points = new List<PointF> { (PointF)new Point(rect.Right - 12, rect.Top + 5), (PointF)new Point(rect.Right - 4, rect.Top + 5),
                (PointF)new Point(rect.Right - 8, rect.Top + 13), (PointF)new Point(rect.Right - 12, rect.Top + 5) };
            GraphicsPath path = new GraphicsPath();
            path.AddLines(points.ToArray());
            return path;
        }
        /// <summary>
        /// Builds a rounded rectangle whose corner size is radio percent of the shorter side of
        /// rect; with the default 50, corners take half the short side.
        /// </summary>
        public static GraphicsPath GetFilledRecrangle(Rectangle rect, int radio = 50)
        {
            GraphicsPath path = new GraphicsPath();
            int radian = 1;
            // Picks the shorter side (on a tie, Height) and scales it by radio/100. Example: a
            // 200x40 rect with radio 50 gives 40/100*50 = 20. Convert.ToInt32 rounds halves to
            // even, so a short side of 5 gives 2.5, which becomes 2.
            if (rect.Height > rect.Width)
                radian = Convert.ToInt32(rect.Width / 100f * radio);
            else
                radian = Convert.ToInt32(rect.Height / 100f * radio);
            // A short side of 1 with radio 50 gives 0.5, which rounds to 0; this forces a 1 px arc
            // box so the arcs never get a zero size.
            if (radian == 0) radian = 1;
            // Segments run top edge, top-right arc, right edge, bottom-right arc, bottom edge,
            // bottom-left arc, left edge, top-left arc; GraphicsPath draws a straight connector
            // from the end of each segment to the start of the next.
            path.AddLine(rect.Left + radian, rect.Y, rect.Right - radian, rect.Top);
            // radian is the width and height of the arc's bounding box, so the actual corner
            // radius is radian/2; with radian 20 the corners curve with radius 10 while the
            // straight edges stop 20 px from each corner.
            path.AddArc(rect.Right - radian, rect.Top, radian, radian, 270, 90);
            path.AddLine(rect.Right, rect.Top + radian, rect.Right, rect.Bottom - radian);
            path.AddArc(rect.Right - radian, rect.Bottom - radian, radian, radian, 0, 90);
            path.AddLine(rect.Right - radian, rect.Bottom, rect.Left + radian, rect.Bottom);
            path.AddArc(rect.Left, rect.Bottom - radian, radian, radian, 90, 90);
            path.AddLine(rect.Left, rect.Top + radian, rect.Left, rect.Bottom - radian);
            path.AddArc(rect.Left, rect.Top, radian, radian, 180, 90);
            // Closes the figure back to its first point so the outline can be filled.
            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// Same rounded rectangle as GetFilledRecrangle, but first grows rect by 4 px on every
        /// side, giving an outline that surrounds the unzoomed one.
        /// </summary>
        public static GraphicsPath GetFilledRecrangle_Zoom(Rectangle rect, int radio = 50)
        {
            // Example: (10,10,100,30) becomes (6,6,108,38); the shorter side is then 38, so radian
            // = 38*0.5 = 19.
            int zoom = 4;
            rect.X = rect.X - zoom;
            rect.Y = rect.Y - zoom;
            rect.Width = rect.Width + zoom * 2;
            rect.Height = rect.Height + zoom * 2;
            GraphicsPath path = new GraphicsPath();
            int radian = 1;
            // From here on the steps match GetFilledRecrangle line for line, only on the enlarged
            // rectangle.
            if (rect.Height > rect.Width)
                radian = Convert.ToInt32(rect.Width / 100f * radio);
            else
                radian = Convert.ToInt32(rect.Height / 100f * radio);
            if (radian == 0) radian = 1;
            path.AddLine(rect.Left + radian, rect.Y, rect.Right - radian, rect.Top);
            path.AddArc(rect.Right - radian, rect.Top, radian, radian, 270, 90);
            path.AddLine(rect.Right, rect.Top + radian, rect.Right, rect.Bottom - radian);
            path.AddArc(rect.Right - radian, rect.Bottom - radian, radian, radian, 0, 90);
            path.AddLine(rect.Right - radian, rect.Bottom, rect.Left + radian, rect.Bottom);
            path.AddArc(rect.Left, rect.Bottom - radian, radian, radian, 90, 90);
            path.AddLine(rect.Left, rect.Top + radian, rect.Left, rect.Bottom - radian);
            path.AddArc(rect.Left, rect.Top, radian, radian, 180, 90);
            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// Returns rect grown by 6 px on the left and right and by 15 px on the top and bottom; the
        /// caller's own rectangle is unchanged because the struct is passed by value.
        /// </summary>
        public static Rectangle GetRectangle_Zoom(Rectangle rect)
        {

            // Example: (10,20,100,30) becomes (4,5,112,60).
            int zoom = 6;
            int zoom_y = 15;
            rect.X = rect.X - zoom;
            rect.Y = rect.Y - zoom_y;
            rect.Width = rect.Width + zoom * 2;
            rect.Height = rect.Height + zoom_y * 2;
            return rect;
        }

        /// <summary>
        /// Same rounded-rectangle path as GetFilledRecrangle, but radian is the arc box size in
        /// pixels as given by the caller, with no scaling and no guard against 0.
        /// </summary>
        public static GraphicsPath GetFilledRecrangle_RadianPx(Rectangle rect, int radian)
        {
            GraphicsPath path = new GraphicsPath();
            path.AddLine(rect.Left + radian, rect.Y, rect.Right - radian, rect.Top);
            path.AddArc(rect.Right - radian, rect.Top, radian, radian, 270, 90);
            path.AddLine(rect.Right, rect.Top + radian, rect.Right, rect.Bottom - radian);
            path.AddArc(rect.Right - radian, rect.Bottom - radian, radian, radian, 0, 90);
            path.AddLine(rect.Right - radian, rect.Bottom, rect.Left + radian, rect.Bottom);
            path.AddArc(rect.Left, rect.Bottom - radian, radian, radian, 90, 90);
            path.AddLine(rect.Left, rect.Top + radian, rect.Left, rect.Bottom - radian);
            path.AddArc(rect.Left, rect.Top, radian, radian, 180, 90);
            path.CloseAllFigures();
            return path;
        }

        /// <summary>
        /// Builds a filled rounded rectangle as the union of two overlapping rectangles forming a
        /// cross plus four corner circles, rather than by tracing arcs; radius is clamped to half
        /// the shorter side.
        /// </summary>
        public static GraphicsPath CreateRoundRect(Rectangle rect, int radio = 50, int radius = 50)
        {
            float x = rect.X;
            float y = rect.Y;
            float w = rect.Width;
            float h = rect.Height;

            float r = radius;
            // Clamping against half the shorter side keeps the corner circles from overlapping
            // past the middle. Example: a 100x40 rect with radius 50 has w >= h, so r becomes 40/2
            // = 20.
            if (w < h)
            {
                if (radius > w / 2) r = w / 2;
            }
            else
            {
                if (radius > h / 2) r = h / 2;
            }
            GraphicsPath path;
            // rclip is the full-width band between the top and bottom circles and rclipre is the
            // full-height band between the left and right circles. With 100x40 and r = 10 they are
            // (x, y+10, 100, 20) and (x+10, y, 80, 40); with r = 20 rclip has height 0 and the
            // shape becomes a pill.
            RectangleF rclip = new RectangleF(x, y + r, w, h - (r * 2));
            RectangleF rclipre = new RectangleF(x + r, y, w - (r * 2), h);

            // Winding fill makes every area covered by any of the rectangles or circles fill
            // solid; the alternate rule would leave holes where an even number of them overlap.
            path = new GraphicsPath(FillMode.Winding);
            path.AddRectangle(rclip);
            path.AddRectangle(rclipre);

            // Each circle has diameter 2r and sits flush in one corner of rect, so together with
            // the two bands they round off all four corners.
            path.AddEllipse(x, y, r * 2, r * 2);
            path.AddEllipse(x + w - (r * 2), y, r * 2, r * 2);
            path.AddEllipse(x, y + h - (r * 2), r * 2, r * 2);
            path.AddEllipse(x + w - (r * 2), y + h - (r * 2), r * 2, r * 2);


            return path;
        }


        /// <summary>
        /// Outline of a single stackable block: a rectangle with 4 px rounded corners, a 6 px deep
        /// notch cut down into the top edge between rect.X+12 and rect.X+24, and a tab of the same
        /// shape hanging 6 px below the bottom edge.
        /// </summary>
        public static GraphicsPath GetProcessGraphicsPath(Rectangle rect)
        {
            GraphicsPath outline = new GraphicsPath();

            // Starts with the full-height left edge, then the top-left arc; the 4x4 arc boxes give
            // the corners a radius of 2.
            outline.AddLine(rect.X, rect.Y + 4, rect.X, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.X, rect.Y, 4, 4), 180, 90);

            // Runs along the top edge: at X+12 it steps down to Y+6 at X+13, crosses to X+23 and
            // climbs back to Y at X+24, cutting a trapezoid notch 12 px wide and 6 px deep.
            outline.AddLines(new Point[]{
                new Point(rect.X + 4,rect.Y),
                new Point(rect.X + 12,rect.Y),
                new Point(rect.X + 12+1,rect.Y + 6),
                new Point(rect.X + 12+11,rect.Y + 6),
                new Point(rect.X + 12+12,rect.Y),

                new Point(rect.Right - 4,rect.Y),
            });

            // Top-right arc, right edge and bottom-right arc take the outline down to the bottom
            // edge.
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y, 4, 4), 270, 90);
            outline.AddLine(rect.Right, rect.Y + 4, rect.Right, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Bottom - 4, 4, 4), 0, 90);



            // The bottom edge repeats the notch x positions but goes down to Bottom+6, so the tab
            // sticks out below rect; a block placed with its Y at this block's Bottom takes the
            // tab into its top notch.
            outline.AddLines(new Point[]{
                new Point(rect.X + 4,rect.Bottom),
                new Point(rect.X + 12,rect.Bottom),
                new Point(rect.X + 12+1,rect.Bottom + 6),
                new Point(rect.X + 12+11,rect.Bottom + 6),
                new Point(rect.X + 12+12,rect.Bottom),

                new Point(rect.Right - 4,rect.Bottom),
            });
            outline.AddArc(new Rectangle(rect.X, rect.Bottom - 4, 4, 4), 90, 90);
            // Only this figure is open, so closing it back to the start of the left edge completes
            // the outline.
            outline.CloseFigure();
            return outline;
        }

        /// <summary>
        /// Builds a flat hexagon with pointed left and right ends: the top and bottom edges stop 14
        /// px in from each side and meet at the vertical middle.
        /// </summary>
        public static GraphicsPath GetGraphicsPathBool(Rectangle rect)
        {
            // Example for (0,0,100,30): (14,0),(86,0),(100,15),(86,30),(14,30),(0,15),(14,0).
            // Height/2 is integer division, so a height of 31 also puts the points at Y+15.
            List<PointF> points = new List<PointF> {   
                (PointF)new Point(rect.X+14, rect.Y ),
                (PointF)new Point(rect.Right - 14, rect.Y ),
                (PointF)new Point(rect.Right , rect.Y + rect.Height / 2 ),
                (PointF)new Point(rect.Right-14 , rect.Bottom),
                (PointF)new Point(rect.X+14, rect.Bottom),
                (PointF)new Point( rect.X , rect.Y + rect.Height / 2),
                (PointF)new Point(rect.X+14, rect.Y)
            };
            return GetGraphicsPath(points);
        }

        /// <summary>
        /// Same hexagon as GetGraphicsPathBool with the points set 9 px in instead of 14, giving
        /// shorter slanted ends.
        /// </summary>
        public static GraphicsPath GetGraphicsPathBoolSub(Rectangle rect)
        {
            List<PointF> points = new List<PointF> {   
                (PointF)new Point(rect.X+9, rect.Y ),
                (PointF)new Point(rect.Right - 9, rect.Y ),
                (PointF)new Point(rect.Right , rect.Y + rect.Height / 2 ),
                (PointF)new Point(rect.Right-9 , rect.Bottom),
                (PointF)new Point(rect.X+9, rect.Bottom),
                (PointF)new Point( rect.X , rect.Y + rect.Height / 2),
                (PointF)new Point(rect.X+9, rect.Y)
            };
            return GetGraphicsPath(points);
        }

        /// <summary>
        /// Grows rect by zoom on every side (4 by default) and returns the 9 px hexagon for the
        /// larger rectangle, giving an outline around the unzoomed one; e.g. (10,10,60,20) becomes
        /// (6,6,68,28).
        /// </summary>
        public static GraphicsPath GetGraphicsPathBoolSub_Zoom(Rectangle rect, int zoom = 4)
        {
            rect.X = rect.X - zoom;
            rect.Y = rect.Y - zoom;
            rect.Width = rect.Width + zoom * 2;
            rect.Height = rect.Height + zoom * 2;
            return GetGraphicsPathBoolSub(rect);

        }
        /// <summary>
        /// C-shaped outline: a top bar of height topHeight and a 30 px bottom bar, joined by a 10
        /// px wide spine on the left, leaving an opening on the right in which further blocks can
        /// be stacked.
        /// </summary>
        public static GraphicsPath GetGraphicsPathIfLogic(Rectangle rect, int topHeight = 30)
        {
            GraphicsPath outline = new GraphicsPath();
            outline.AddLine(rect.X, rect.Y + 4, rect.X, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.X, rect.Y, 4, 4), 180, 90);

            outline.AddLines(new Point[]{
                new Point(rect.X + 4,rect.Y),
                new Point(rect.X + 12,rect.Y),
                new Point(rect.X + 12+1,rect.Y + 6),
                new Point(rect.X + 12+11,rect.Y + 6),
                new Point(rect.X + 12+12,rect.Y),
                new Point(rect.Right - 4,rect.Y),
            });

            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y, 4, 4), 270, 90);
            // The right edge of the top bar runs only down to Y+topHeight, where the bottom-right
            // corner of the top bar turns left into the opening.
            outline.AddLine(rect.Right, rect.Y + 4, rect.Right, rect.Y + topHeight - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y + topHeight - 4, 4, 4), 0, 90);
            // Underside of the top bar, traced right to left: a tab hangs 6 px down between X+22
            // and X+34, i.e. the outer notch shifted 10 px right, so a block whose left edge is at
            // X+10 fits it.
            outline.AddLines(new Point[]{
                new Point(rect.Right - 4,rect.Y + topHeight),
                new Point(rect.X + 12+12+10,rect.Y + topHeight),
                new Point(rect.X + 12+11+10,rect.Y + topHeight+6),
                new Point(rect.X + 12+1+10,rect.Y + topHeight+6),
                new Point(rect.X + 12+10,rect.Y + topHeight),

                new Point(rect.X + 4+10,rect.Y + topHeight),
            });
            // The inner wall of the spine at X+10 runs from below the top bar down to Bottom-30,
            // the top of the bottom bar. Example for (0,0,200,100) with topHeight 30: the opening
            // spans y 30 to 70, so rect.Height must exceed topHeight+30 for the opening to have
            // any height.
            outline.AddArc(new Rectangle(rect.X + 10, rect.Y + topHeight, 4, 4), 180, 90);
            outline.AddLine(rect.X + 10, rect.Y + topHeight + 4, rect.X + 10, rect.Bottom - 30 - 4);
            outline.AddArc(new Rectangle(rect.X + 10, rect.Bottom - 30 - 4, 4, 4), 90, 90);
            // Top of the bottom bar, traced left to right: a notch cut 6 px down between X+22 and
            // X+34 takes the tab of the last block in the opening.
            outline.AddLines(new Point[]{
                 new Point(rect.X + 4 + 10, rect.Bottom - 30),
                new Point(rect.X + 12 + 10, rect.Bottom - 30),
                new Point(rect.X + 12 + 1 + 10, rect.Bottom - 30 + 6),
                new Point(rect.X + 12 + 11 + 10, rect.Bottom - 30 + 6),
                new Point(rect.X + 12 + 12 + 10, rect.Bottom - 30),
                new Point(rect.Right - 4, rect.Bottom - 30),
            });
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Bottom - 30, 4, 4), 270, 90);
            // The bottom bar's right edge always spans the last 30 px of rect, whatever topHeight
            // is.
            outline.AddLine(rect.Right, rect.Bottom - 30 + 4, rect.Right, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Bottom - 4, 4, 4), 0, 90);



            // Bottom edge with the same tab as GetProcessGraphicsPath, at X+12 to X+24, hanging to
            // Bottom+6.
            outline.AddLines(new Point[]{
                new Point(rect.X + 4,rect.Bottom),
                new Point(rect.X + 12,rect.Bottom),
                new Point(rect.X + 12+1,rect.Bottom + 6),
                new Point(rect.X + 12+11,rect.Bottom + 6),
                new Point(rect.X + 12+12,rect.Bottom),
                new Point(rect.Right - 4,rect.Bottom),
            });
            outline.AddArc(new Rectangle(rect.X, rect.Bottom - 4, 4, 4), 90, 90);
            outline.CloseAllFigures();
            return outline;
        }

        /// <summary>
        /// E-shaped outline with two openings: a 30 px top bar, a first opening subHeight high, a
        /// 30 px middle bar, a second opening that stretches down to Bottom-30, and a 30 px bottom
        /// bar.
        /// </summary>
        public static GraphicsPath GetGraphicsPathIfElseLogic(Rectangle rect, int subHeight)
        {
            GraphicsPath outline = new GraphicsPath();
            outline.AddLine(rect.X, rect.Y + 4, rect.X, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.X, rect.Y, 4, 4), 180, 90);

            outline.AddLines(new Point[]{
                new Point(rect.X + 4,rect.Y),
                new Point(rect.X + 12,rect.Y),
                new Point(rect.X + 12+1,rect.Y + 6),
                new Point(rect.X + 12+11,rect.Y + 6),
                new Point(rect.X + 12+12,rect.Y),
                new Point(rect.Right - 4,rect.Y),
            });

            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y, 4, 4), 270, 90);
            // Top bar height is fixed at 30 in this overload; the overload taking topHeight makes
            // it adjustable.
            outline.AddLine(rect.Right, rect.Y + 4, rect.Right, rect.Y + 30 - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y + 30 - 4, 4, 4), 0, 90);
            outline.AddLines(new Point[]{
                new Point(rect.Right - 4,rect.Y + 30),
                new Point(rect.X + 12+12+10,rect.Y + 30),
                new Point(rect.X + 12+11+10,rect.Y + 30+6),
                new Point(rect.X + 12+1+10,rect.Y + 30+6),
                new Point(rect.X + 12+10,rect.Y + 30),

                new Point(rect.X + 4+10,rect.Y + 30),
            });
            outline.AddArc(new Rectangle(rect.X + 10, rect.Y + 30, 4, 4), 180, 90);
            // The first opening's inner wall at X+10 is subHeight high. Example for (0,0,200,200)
            // with subHeight 50: top bar y 0-30, first opening 30-80, middle bar 80-110, second
            // opening 110-170, bottom bar 170-200.
            outline.AddLine(rect.X + 10, rect.Y + 30 + 4, rect.X + 10, rect.Y + 30 + subHeight - 4);
            outline.AddArc(new Rectangle(rect.X + 10, rect.Y + 30 + subHeight - 4, 4, 4), 90, 90);
            outline.AddLines(new Point[]{
                 new Point(rect.X + 4 + 10, rect.Y + 30 + subHeight),
                new Point(rect.X + 12 + 10, rect.Y + 30 + subHeight),
                new Point(rect.X + 12 + 1 + 10, rect.Y + 30 + subHeight + 6),
                new Point(rect.X + 12 + 11 + 10, rect.Y + 30 + subHeight + 6),
                new Point(rect.X + 12 + 12 + 10, rect.Y + 30 + subHeight),
                new Point(rect.Right - 4, rect.Y + 30 + subHeight),
            });
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y + 30 + subHeight, 4, 4), 270, 90);
            // Right edge of the middle bar, fixed at 30 px, from Y+30+subHeight down to
            // Y+60+subHeight.
            outline.AddLine(rect.Right, rect.Y + 30 + subHeight + 4, rect.Right, rect.Y + 30 + subHeight + 30 - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y + 30 + subHeight + 30 - 4, 4, 4), 0, 90);

            outline.AddLines(new Point[]{
                new Point(rect.Right - 4,rect.Y + 30 + subHeight + 30),
                new Point(rect.X + 12+12+10,rect.Y + 30 + subHeight + 30),
                new Point(rect.X + 12+11+10,rect.Y + 30 + subHeight + 30+6),
                new Point(rect.X + 12+1+10,rect.Y + 30 + subHeight + 30+6),
                new Point(rect.X + 12+10,rect.Y + 30 + subHeight + 30),

                new Point(rect.X + 4+10,rect.Y + 30 + subHeight + 30),
            });
            outline.AddArc(new Rectangle(rect.X + 10, rect.Y + 30 + subHeight + 30, 4, 4), 180, 90);
            // The second opening has no height parameter: it fills whatever is left between the
            // middle bar and Bottom-30, so rect.Height must exceed subHeight+90 for it to exist.
            outline.AddLine(rect.X + 10, rect.Y + 30 + subHeight + 30 + 4, rect.X + 10, rect.Bottom - 30 - 4);
            outline.AddArc(new Rectangle(rect.X + 10, rect.Bottom - 30 - 4, 4, 4), 90, 90);
            outline.AddLines(new Point[]{
                 new Point(rect.X + 4 + 10, rect.Bottom - 30),
                new Point(rect.X + 12 + 10, rect.Bottom - 30),
                new Point(rect.X + 12 + 1 + 10, rect.Bottom - 30 + 6),
                new Point(rect.X + 12 + 11 + 10, rect.Bottom - 30 + 6),
                new Point(rect.X + 12 + 12 + 10, rect.Bottom - 30),
                new Point(rect.Right - 4, rect.Bottom - 30),
            });
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Bottom - 30, 4, 4), 270, 90);
            outline.AddLine(rect.Right, rect.Bottom - 30 + 4, rect.Right, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Bottom - 4, 4, 4), 0, 90);



            // The bottom edge is listed right to left, from Right-4 (where the bottom-right arc
            // ends) to X+4 (where the bottom-left arc begins), with the tab at X+12 to X+24
            // reaching Bottom+6.
            outline.AddLines(new Point[]{
                new Point(rect.Right - 4,rect.Bottom),
                new Point(rect.X + 12+12,rect.Bottom),
                new Point(rect.X + 12+11,rect.Bottom + 6),
                new Point(rect.X + 12+1,rect.Bottom + 6),
                new Point(rect.X + 12,rect.Bottom),
                new Point(rect.X + 4,rect.Bottom),
            });
            outline.AddArc(new Rectangle(rect.X, rect.Bottom - 4, 4, 4), 90, 90);
            outline.CloseAllFigures();
            return outline;
        }


        /// <summary>
        /// Builds a multi-section outline by walking down from rect.Y with current_y, adding each
        /// bar or opening at a different right edge or indent: a top bar to X+80, an opening at
        /// X+10, a bar out to X+boolLineWidth, an opening at X+20, a thin bar to X+200, a second
        /// opening at X+20 and a final bar to X+200.
        /// </summary>
        public static GraphicsPath GetGraphicsPathForLogic(Rectangle rect, Rectangle rect_init, Rectangle rect_calculat, Rectangle rect_bool, Rectangle rect_process, int boolLineWidth = 300)
        {
            int parentPadding = 10;
            int canvasLeft = 20;
            int calculatLeft = 80;
            int processWidth = 200;

            // Height of the top bar; the next four values give the heights of the later sections,
            // three of them read from the passed rectangles.
            int boolWidthOffset = 30;

            int init_height = rect_init.Height;
            // The bar sized from rect_bool is 10 px taller than that rectangle, leaving room
            // around it.
            int calculate_height = rect_bool.Height + 10;
            int calculate_bool_height = rect_process.Height;
            int calculat_bottom_height = 30;
            int bottom_padding = 15;

            GraphicsPath outline = new GraphicsPath();

            // current_y is the top of the section being drawn and moves down after each one by
            // that section's height.
            int current_y = rect.Y;
            outline.AddLine(rect.X, rect.Y + 4, rect.X, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.X, rect.Y, 4, 4), 180, 90);

            outline.AddLines(new Point[]{
                new Point(rect.X + 4,current_y),
                new Point(rect.X + 12,current_y),
                new Point(rect.X + 12+1,current_y + 6),
                new Point(rect.X + 12+11,current_y + 6),
                new Point(rect.X + 12+12,current_y),
                new Point(rect.X + calculatLeft - 4,current_y),
            });

            outline.AddArc(new Rectangle(rect.X + calculatLeft - 4, current_y, 4, 4), 270, 90);
            // Right edge of the top bar at X+80; current_y still equals rect.Y here, so rect.Y+4
            // and current_y+4 mark the same point.
            outline.AddLine(rect.X + calculatLeft, rect.Y + 4, rect.X + calculatLeft, current_y + boolWidthOffset - 4);
            outline.AddArc(new Rectangle(rect.X + calculatLeft - 4, current_y + boolWidthOffset - 4, 4, 4), 0, 90);
            current_y = current_y + boolWidthOffset;
            outline.AddLines(new Point[]{
                new Point(rect.X + calculatLeft - 4,current_y),
                new Point(rect.X + 12 + 12+10,current_y),
                new Point(rect.X + 12 + 11+10,current_y + 6),
                new Point(rect.X + 12 + 1+10,current_y + 6),
                new Point(rect.X + 12+10,current_y),
                new Point(rect.X + 4 + 10,current_y),
            });
            outline.AddArc(new Rectangle(rect.X + 10, current_y, 4, 4), 180, 90);
            // First opening, with its inner wall at X+10 and a height of rect_init.Height. Example
            // with rect.Y 0, init 40, bool 20 and process 50: top bar 0-30, this opening 30-70,
            // bool bar 70-100, process opening 100-150, thin bar 150-165, last opening 165-195.
            outline.AddLine(rect.X + 10, current_y + 4, rect.X + 10, current_y + init_height - 4);
            outline.AddArc(new Rectangle(rect.X + 10, current_y + init_height - 4, 4, 4), 90, 90);
            current_y = current_y + init_height;
            outline.AddLines(new Point[]{
                 new Point(rect.X + 4 + 10, current_y),
                new Point(rect.X + 12 + 10, current_y),
                new Point(rect.X + 12 + 1 + 10, current_y + 6),
                new Point(rect.X + 12 + 11 + 10, current_y + 6),
                new Point(rect.X + 12 + 12 + 10, current_y),
                new Point(rect.X + boolLineWidth - 4, current_y),
            });
            // This bar reaches X+boolLineWidth (300 by default), so it can stick out past the
            // other bars, which end at X+80 or X+200.
            outline.AddArc(new Rectangle(rect.X + boolLineWidth - 4, current_y, 4, 4), 270, 90);
            outline.AddLine(rect.X + boolLineWidth, current_y + 4, rect.X + boolLineWidth, current_y + calculate_height - 4);
            outline.AddArc(new Rectangle(rect.X + boolLineWidth - 4, current_y + calculate_height - 4, 4, 4), 0, 90);
            current_y = current_y + calculate_height;
            outline.AddLines(new Point[]{
                new Point(rect.X + boolLineWidth - 4,current_y),
                new Point(rect.X + 12 + 12+20,current_y),
                new Point(rect.X + 12 + 11+20,current_y + 6),
                new Point(rect.X + 12 + 1+20,current_y + 6),
                new Point(rect.X + 12+20,current_y),
                new Point(rect.X + 4+20,current_y),
            });
            // Second opening, indented 20 px instead of 10; its tabs and notches sit at X+32 to
            // X+44 to match.
            outline.AddArc(new Rectangle(rect.X + 20, current_y, 4, 4), 180, 90);
            outline.AddLine(rect.X + 20, current_y + 4, rect.X + 20, current_y + calculate_bool_height - 4);
            outline.AddArc(new Rectangle(rect.X + 20, current_y + calculate_bool_height - 4, 4, 4), 90, 90);
            current_y = current_y + calculate_bool_height;
            outline.AddLines(new Point[]{
                new Point(rect.X + 4 + 20, current_y),
                new Point(rect.X + 12 + 20, current_y),
                new Point(rect.X + 12 + 1 + 20, current_y + 6),
                new Point(rect.X + 12 + 11 + 20, current_y + 6),
                new Point(rect.X + 12 + 12 + 20, current_y),
                new Point(rect.X + 200 - 4, current_y),
            });
            // Thin 15 px bar out to X+200 between the two 20 px-indented openings.
            outline.AddArc(new Rectangle(rect.X + 200 - 4, current_y, 4, 4), 270, 90);
            outline.AddLine(rect.X + 200, current_y + 4, rect.X + 200, current_y + bottom_padding - 4);
            outline.AddArc(new Rectangle(rect.X + 200 - 4, current_y + bottom_padding - 4, 4, 4), 0, 90);
            current_y = current_y + bottom_padding;
            outline.AddLines(new Point[]{
                new Point(rect.X + 200 - 4, current_y),
                new Point(rect.X + 12 + 12+20, current_y),
                new Point(rect.X + 12 + 11+20, current_y + 6),
                new Point(rect.X + 12 + 1+20, current_y + 6),
                new Point(rect.X + 12+20, current_y),
                new Point(rect.X + 4+20, current_y),
            });
            // Last opening, fixed at 30 px high.
            outline.AddArc(new Rectangle(rect.X + 20, current_y, 4, 4), 180, 90);
            outline.AddLine(rect.X + 20, current_y + 4, rect.X + 20, current_y + calculat_bottom_height - 4);
            outline.AddArc(new Rectangle(rect.X + 20, current_y + calculat_bottom_height - 4, 4, 4), 90, 90);
            current_y = current_y + calculat_bottom_height;

            outline.AddLines(new Point[]{
                new Point(rect.X + 4 + 20, current_y),
                new Point(rect.X + 12 + 20, current_y),
                new Point(rect.X + 12 + 1 + 20, current_y + 6),
                new Point(rect.X + 12 + 11 + 20, current_y + 6),
                new Point(rect.X + 12 + 12 + 20, current_y),
                new Point(rect.X + 200 - 4, current_y),
            });
            outline.AddArc(new Rectangle(rect.X + 200 - 4, current_y, 4, 4), 270, 90);
            // The final bar's right edge is placed from rect.Bottom rather than current_y, so the
            // outline lines up only if rect.Bottom is current_y+30; in the example that means
            // rect.Bottom = 225.
            outline.AddLine(rect.X + 200, rect.Bottom - 30 + 4, rect.X + 200, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.X + 200 - 4, rect.Bottom - 4, 4, 4), 0, 90);
            outline.AddLines(new Point[]{
                new Point(rect.X + 4,rect.Bottom),
                new Point(rect.X + 12,rect.Bottom),
                new Point(rect.X + 12+1,rect.Bottom + 6),
                new Point(rect.X + 12+11,rect.Bottom + 6),
                new Point(rect.X + 12+12,rect.Bottom),
                new Point(rect.X + 200 - 4,rect.Bottom),
            });
            outline.AddArc(new Rectangle(rect.X, rect.Bottom - 4, 4, 4), 90, 90);
            outline.CloseAllFigures();
            return outline;
        }

        /// <summary>
        /// Same E shape as the two-argument overload, but the top bar is topHeight high instead of
        /// 30; the middle and bottom bars stay at 30.
        /// </summary>
        public static GraphicsPath GetGraphicsPathIfElseLogic(Rectangle rect, int topHeight, int subHeight)
        {
            GraphicsPath outline = new GraphicsPath();
            outline.AddLine(rect.X, rect.Y + 4, rect.X, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.X, rect.Y, 4, 4), 180, 90);

            outline.AddLines(new Point[]{
                new Point(rect.X + 4,rect.Y),
                new Point(rect.X + 12,rect.Y),
                new Point(rect.X + 12+1,rect.Y + 6),
                new Point(rect.X + 12+11,rect.Y + 6),
                new Point(rect.X + 12+12,rect.Y),
                new Point(rect.Right - 4,rect.Y),
            });

            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y, 4, 4), 270, 90);
            // Example for (0,0,200,220) with topHeight 40 and subHeight 50: top bar 0-40, first
            // opening 40-90, middle bar 90-120, second opening 120-190, bottom bar 190-220.
            outline.AddLine(rect.Right, rect.Y + 4, rect.Right, rect.Y + topHeight - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y + topHeight - 4, 4, 4), 0, 90);
            outline.AddLines(new Point[]{
                new Point(rect.Right - 4,rect.Y + topHeight),
                new Point(rect.X + 12+12+10,rect.Y + topHeight),
                new Point(rect.X + 12+11+10,rect.Y + topHeight+6),
                new Point(rect.X + 12+1+10,rect.Y + topHeight+6),
                new Point(rect.X + 12+10,rect.Y + topHeight),

                new Point(rect.X + 4+10,rect.Y + topHeight),
            });
            outline.AddArc(new Rectangle(rect.X + 10, rect.Y + topHeight, 4, 4), 180, 90);
            outline.AddLine(rect.X + 10, rect.Y + topHeight + 4, rect.X + 10, rect.Y + topHeight + subHeight - 4);
            outline.AddArc(new Rectangle(rect.X + 10, rect.Y + topHeight + subHeight - 4, 4, 4), 90, 90);
            outline.AddLines(new Point[]{
                 new Point(rect.X + 4 + 10, rect.Y + topHeight + subHeight),
                new Point(rect.X + 12 + 10, rect.Y + topHeight + subHeight),
                new Point(rect.X + 12 + 1 + 10, rect.Y + topHeight + subHeight + 6),
                new Point(rect.X + 12 + 11 + 10, rect.Y + topHeight + subHeight + 6),
                new Point(rect.X + 12 + 12 + 10, rect.Y + topHeight + subHeight),
                new Point(rect.Right - 4, rect.Y + topHeight + subHeight),
            });
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y + topHeight + subHeight, 4, 4), 270, 90);
            // Middle bar right edge from Y+topHeight+subHeight down 30 px; the arc box on the next
            // line ends at the same y, since topHeight+30+subHeight equals topHeight+subHeight+30.
            outline.AddLine(rect.Right, rect.Y + topHeight + subHeight + 4, rect.Right, rect.Y + topHeight + subHeight + 30 - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Y + topHeight + 30 + subHeight - 4, 4, 4), 0, 90);

            outline.AddLines(new Point[]{
                new Point(rect.Right - 4,rect.Y + topHeight + 30 + subHeight),
                new Point(rect.X + 12+12+10,rect.Y + topHeight + 30 + subHeight),
                new Point(rect.X + 12+11+10,rect.Y + topHeight + 30 + subHeight+6),
                new Point(rect.X + 12+1+10,rect.Y + topHeight + 30 + subHeight+6),
                new Point(rect.X + 12+10,rect.Y + topHeight + 30 + subHeight),

                new Point(rect.X + 4+10,rect.Y + topHeight + 30 + subHeight),
            });
            outline.AddArc(new Rectangle(rect.X + 10, rect.Y + topHeight + 30 + subHeight, 4, 4), 180, 90);
            // As in the other overload, the second opening fills whatever remains down to
            // Bottom-30, so rect.Height must exceed topHeight+subHeight+60.
            outline.AddLine(rect.X + 10, rect.Y + topHeight + 30 + subHeight + 4, rect.X + 10, rect.Bottom - 30 - 4);
            outline.AddArc(new Rectangle(rect.X + 10, rect.Bottom - 30 - 4, 4, 4), 90, 90);
            outline.AddLines(new Point[]{
                 new Point(rect.X + 4 + 10, rect.Bottom - 30),
                new Point(rect.X + 12 + 10, rect.Bottom - 30),
                new Point(rect.X + 12 + 1 + 10, rect.Bottom - 30 + 6),
                new Point(rect.X + 12 + 11 + 10, rect.Bottom - 30 + 6),
                new Point(rect.X + 12 + 12 + 10, rect.Bottom - 30),
                new Point(rect.Right - 4, rect.Bottom - 30),
            });
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Bottom - 30, 4, 4), 270, 90);
            outline.AddLine(rect.Right, rect.Bottom - 30 + 4, rect.Right, rect.Bottom - 4);
            outline.AddArc(new Rectangle(rect.Right - 4, rect.Bottom - 4, 4, 4), 0, 90);



            // Bottom edge listed right to left so that it carries on from the bottom-right arc,
            // with the tab at X+12 to X+24 hanging to Bottom+6.
            outline.AddLines(new Point[]{
                new Point(rect.Right - 4,rect.Bottom),
                new Point(rect.X + 12+12,rect.Bottom),
                new Point(rect.X + 12+11,rect.Bottom + 6),
                new Point(rect.X + 12+1,rect.Bottom + 6),
                new Point(rect.X + 12,rect.Bottom),
                new Point(rect.X + 4,rect.Bottom),
            });
            outline.AddArc(new Rectangle(rect.X, rect.Bottom - 4, 4, 4), 90, 90);
            outline.CloseAllFigures();
            return outline;
        }
    }
}
