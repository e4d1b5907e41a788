using System.Collections.Generic;
using NationalInstruments.Controls.Tables.Model;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Contains implementation for comparing if a string is less than another string, to allow for sorting of columns
    /// </summary>
    internal sealed class PathColumnComparer : IComparer<object>
    {
        /// <inheritdoc />
        public int Compare(object x, object y)
        {
            // Both items must be PathData or the cast throws; sorting uses only each path's Last
            // component.
            return ((PathData)x).Last.CompareTo(((PathData)y).Last);
        }
    }
}
