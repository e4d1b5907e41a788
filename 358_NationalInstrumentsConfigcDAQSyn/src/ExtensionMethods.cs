/*
 * Helpers for walking the WPF visual tree, filling a DoubleCollection and rounding points, used by
 * the diagram drawing code.
 */
using System.Collections.Generic;
using System.Windows.Media;
using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace NationalInstruments.Config.cDAQSync
{
    public static class ExtensionMethods
    {
        /// <summary>
        /// Works depth-first and pre-order: each child is listed before its own descendants, and
        /// then the next sibling follows. The root itself is not included, and a new list is built
        /// at every level on each call.
        /// </summary>
        public static List<DependencyObject> Descendants(this DependencyObject root)
        {
            var count = VisualTreeHelper.GetChildrenCount(root);
            var descendants = new List<DependencyObject>();
            for (var i = 0; i < count; i++)
            {
                var child = VisualTreeHelper.GetChild(root, i);
                descendants.Add(child);
                foreach (var grandchild in Descendants(child))
                {
                    descendants.Add(grandchild);
                }
            }
            return descendants;
        }

        /// <summary>
        /// Appends the values in order and returns the same collection so that calls can be
        /// chained; passing no values leaves the collection unchanged.
        /// </summary>
        public static DoubleCollection AddValues(this DoubleCollection doubleCollection, params double[] values)
        {
            foreach (double value in values)
            {
                double doubleValue = (double) value;
                doubleCollection.Add(doubleValue);
            }

            return doubleCollection;
        }

        /// <summary>
        /// Point is a value type, so this rounds a copy and returns it. Math.Round's default rounds
        /// midpoints to the even number, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public static Point Round(this Point point)
        {
            point.X = Math.Round(point.X);
            point.Y = Math.Round(point.Y);
            return point;
        }
    }
}
