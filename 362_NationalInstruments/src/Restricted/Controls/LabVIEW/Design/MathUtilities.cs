/*
 * Small geometry helpers: the straight-line distance between two points; Pin, which clamps a value
 * into the range from min to max, so Pin(12, 0, 10) gives 10 and Pin(-3, 0, 10) gives 0; and the
 * top-left corner of a Rect as a Point.
 */
namespace NationalInstruments.Restricted.Controls.LabVIEW.Design
{
    using System;
    using System.Windows;

    public static class MathUtilities
    {
        public static double Distance(Point pt1, Point pt2)
        {
            return Math.Sqrt(Math.Pow(pt2.X - pt1.X, 2) + Math.Pow(pt2.Y - pt1.Y, 2));
        }

        public static double Pin(double proposed, double min, double max)
        {
            if (proposed < min)
            {
                return min;
            }
            if (proposed > max)
            {
                return max;
            }
            return proposed;
        }

        public static Point TopLeft(this Rect rect)
        {
            return new Point(rect.Left, rect.Top);
        }
    }
}
