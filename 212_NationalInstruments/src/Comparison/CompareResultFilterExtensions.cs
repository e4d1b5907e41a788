using System;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Provides extension functionality for ICompareResultFilter
    /// </summary>
    public static class CompareResultFilterExtensions
    {
        /// <summary>
        /// Verifies both CompareResultFilter objects has exactly the same functionality
        /// </summary>
        /// <param name="filter1">CompareResultFilter</param>
        /// <param name="filter2">CompareResultFilter</param>
        /// <returns>
        /// Returns true if both CompareResultFilter has exactly the same functionality
        /// Otherwise returns false
        /// </returns>
        public static bool IsTheSameUtility(this ICompareResultFilter filter1, ICompareResultFilter filter2)
        {
            // Covers both the same instance and both arguments being null.
            if (ReferenceEquals(filter1, filter2))
                return true;

            // Exactly one null gives false; otherwise the comparison is left to the first filter.
            return filter1 != null && filter2 != null && filter1.IsTheSame(filter2);
        }
    }
}
