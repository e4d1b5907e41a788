using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;

namespace NationalInstruments.MocCommon.Components.BuildQueue.ViewModel
{
    /// <summary>
    /// Custom comparer for comparing build jobs durations.
    /// This comparer compares durations formatted as follows: hh:mm:ss
    /// </summary>
    internal class DurationComparer : IComparer
    {
        /// <summary>
        /// Sort direction to be used to compare the duration.
        /// </summary>
        public ListSortDirection SortDirection;

        /// <summary>
        /// Compares the two specified job durations based on the sort direction.
        /// </summary>
        public int Compare(object x, object y)
        {
            var job1 = x as BuildQueueJobViewModel;
            var job2 = y as BuildQueueJobViewModel;

            if (job1 == null || job2 == null)
            {
                // Non-job entries sort before jobs in either direction, and two non-jobs compare
                // as equal.
                return (job1 == null && job2 == null) ? 0 : (job1 == null) ? -1 : 1;
            }

            // Both durations must be invariant-format spans like "01:02:03" (1 h 2 min 3 s);
            // TimeSpan.Parse throws on null or unparsable text.
            var duration1 = TimeSpan.Parse(job1.Duration, CultureInfo.InvariantCulture);
            var duration2 = TimeSpan.Parse(job2.Duration, CultureInfo.InvariantCulture);

            // Descending swaps the operands instead of negating the result.
            return SortDirection == ListSortDirection.Ascending
                ? duration1.CompareTo(duration2)
                : duration2.CompareTo(duration1);
        }
    }
}
