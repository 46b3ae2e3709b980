/*
 * Rectangle helper for System.Drawing integer points.
 */
using System;
using System.Drawing;

namespace RenroNo.Util
{
    public static class RectangleUtils
    {
        /// <summary>
        /// 两个对角点围成的矩形，无论拖动方向
        /// </summary>
        public static Rectangle GetNormalizedRectangle(Point p1, Point p2)
        {
            // Example: (250,250) and (40,40) give X 40, Y 40, and width and height 210.
            return Rectangle.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
        }
    }
}
