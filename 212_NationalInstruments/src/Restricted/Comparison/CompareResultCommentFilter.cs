using System;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine;

namespace NationalInstruments.Restricted.Comparison
{
    /// <summary>
    /// Don't show compare result that has comment difference
    /// </summary>
    public sealed class CompareResultCommentFilter : ICompareResultFilter
    {
        /// <summary>
        /// <see cref="ICompareResultFilter"/>
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool IsVisible(object result)
        {
            // Anything that is not a DifferenceDescription arrives as null and stays visible.
            return IsVisible(result as DifferenceDescription);
        }

        /// <summary>
        /// <see cref="ICompareResultFilter"/>
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public bool IsTheSame(ICompareResultFilter filter)
        {
            // The filter holds no state, so any instance of this type counts as the same.
            return filter is CompareResultCommentFilter;
        }

        /// <summary>
        /// Don't keep difference result that has comment changed.
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        private bool IsVisible(DifferenceDescription result)
        {
            // This is a flag-bit test. A result that also carries other change types is still
            // hidden whenever CommentChanged is set.
            return (result == null) || ((result.DifferenceTypes & DifferenceTypes.CommentChanged) == 0);
        }
    }
}
