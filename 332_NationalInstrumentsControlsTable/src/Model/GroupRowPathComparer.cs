using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Comparer for GroupPathData and RowPathData objects.
    /// </summary>
    public class GroupRowPathComparer : IComparer<object>
    { 
        /// <summary>
        /// Compares two GroupPathData and/or RowPathData objects and returns an indication of their relative sort order.
        /// </summary>
        /// <param name="x">The first generic Path representing a GroupPathData or RowPathData object.</param>
        /// <param name="y">The second generic Path representing a GroupPathData or RowPathData object.</param>
        /// <returns>
        /// A signed integer that indicates the relative sort order of x and y. If GroupRowPaths are equal, return 0.
        /// </returns>
        public int Compare(object x, object y)
        {
            // Null values sort before any path. Two GroupRowPathData values use their own CompareTo.
            // Any other non-null pair must both cast to GroupPathData, and the cast throws for other types.
            if (x == null || y == null)
            {
                return x == null ? (y == null ? 0 : -1) : 1;
            }
            if (x is GroupRowPathData && y is GroupRowPathData)
            {
                var first = ((GroupRowPathData)x);
                var second = ((GroupRowPathData)y);
                return first.CompareTo(second);
            }
            var groupFirst = ((GroupPathData)x);
            var groupSecond = ((GroupPathData)y);
            return groupFirst.CompareTo(groupSecond);
        }
    }
}
