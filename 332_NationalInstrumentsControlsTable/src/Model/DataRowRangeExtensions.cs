using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Controls.Tables.Model
{
    /// <summary>
    /// Data row range extension methods
    /// </summary>
    public static class DataRowRangeExtensions
    {
        /// <summary>
        /// Gets a collection of all the indices in the collection of <see cref="DataRowRange"/>s.
        /// </summary>
        /// <param name="rowRanges">The range of data rows.</param>
        /// <returns>Indices</returns>
        public static IEnumerable<int> Indices(this IEnumerable<DataRowRange> rowRanges)
        {
            // Ranges are flattened in the given order. Overlapping ranges yield duplicate indices.
            return from range in rowRanges
                from index in range.Indices
                select index;
        }

        /// <summary>
        /// Checks to see whether this list of <see cref="DataRowRange"/>s
        /// contains a single index.
        /// </summary>
        /// <param name="rowRanges">The range of data rows.</param>
        /// <returns>
        /// Whether the data row ranges contains just a single index.
        /// </returns>
        public static bool IsSingleIndex(this IEnumerable<DataRowRange> rowRanges)
        {
            // Take(2) stops at the second index, so long ranges are not fully enumerated.
            // Duplicates count twice: [3, 3] listed twice gives false.
            return Indices(rowRanges).Take(2).Count() == 1;
        }
        /// <summary>
        /// Gets the start index of the next range, which is one more than
        /// this range end index. If this range is empty, then the starting
        /// index is returned
        /// </summary>
        public static int StartIndexOfNextRange(this DataRowRange rowRange)
        {
            // For example, [4, 6] gives 7 and the empty (5, -1) gives 5.
            return rowRange.IsEmpty ? rowRange.StartIndex : rowRange.EndIndex + 1;
        }
    }
}
