/*
 * Euclidean distance between two WPF points: (0,0) to (3,4) gives 5.
 */
using System;
using System.Windows;

namespace NationalInstruments.X3.Plugins.ImageEditor
{
    public static class Extensions
    {
        public static double Distance(this Point p1, Point p2)
        {
            var dx = p1.X - p2.X;
            var dy = p1.Y - p2.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }
}
