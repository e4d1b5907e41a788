using System;
using System.Windows;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// A utility class for smaller math functions.
    /// </summary>
    public static class MathUtilities
    {
        /// <summary>
        /// Calculates distance.
        /// </summary>
        public static double Distance(Point pt1, Point pt2)
        {
            // Euclidean distance. For example, (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow(pt2.X - pt1.X,2) + Math.Pow(pt2.Y - pt1.Y,2));
        }

        /// <summary>
        /// Pins the proposed value between Min and Max.
        /// </summary>
        public static double Pin(double proposed, double min, double max)
        {
            // Pin(-2, 0, 10) gives 0 and Pin(12, 0, 10) gives 10. NaN fails both tests and is
            // returned unchanged. Min is tested first, so if min > max a value below min returns
            // min.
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
        
        /// <summary>
        /// Returns the top-left point of a rectangle.
        /// </summary>        
        public static Point TopLeft(this Rect r)
        {
            // Extension method, so a Rect can be written as bounds.TopLeft().
            return new Point(r.Left, r.Top);
        }
    }
}
