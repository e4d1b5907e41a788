using System;
using System.Collections;
using System.Globalization;

namespace NationalInstruments.MocCommon.Components.BuildQueue.ViewModel
{
    /// <summary>
    /// Compares the two job's duration in string format 
    /// </summary>
    internal class DurationComparer : IComparer
    {
        /// <summary>
        /// Sort direction for duration column
        /// </summary>
        public System.ComponentModel.ListSortDirection SortDirection;

        /// <summary>
        /// Compares the strings objects coontaining time in hh:mm:ss format
        /// </summary>
        /// <param name="x">job x</param>
        /// <param name="y">job y</param>
        /// <returns>Compare result</returns>
        public int Compare(object x, object y)
        {
            var jobX = x as BuildQueueJobViewModel;
            var jobY = y as BuildQueueJobViewModel;
            // A null job sorts before any non-null job, and two nulls are equal. The null ordering
            // does not flip with SortDirection.
            if (jobX == null && jobY == null)
            {
                return 0;
            }
            else if (jobX != null && jobY == null)
            {
                return 1;
            }
            else if (jobX == null)
            {
                return -1;
            }
            else
            {
                // Duration must parse as a TimeSpan in invariant format, e.g. "01:02:03" is 1 h 2
                // min 3 s. A malformed string throws FormatException and aborts the sort.
                var durationX = TimeSpan.Parse(jobX.Duration, CultureInfo.InvariantCulture);
                var durationY = TimeSpan.Parse(jobY.Duration, CultureInfo.InvariantCulture);

                // Descending swaps the operands rather than negating the result, so equal
                // durations still return 0.
                if (SortDirection == System.ComponentModel.ListSortDirection.Ascending)
                {
                    return durationX.CompareTo(durationY);
                }
                else
                {
                    return durationY.CompareTo(durationX);
                }
            }
        }
    }
}
