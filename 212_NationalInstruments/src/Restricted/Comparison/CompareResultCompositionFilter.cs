using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison
{
    /// <summary>
    /// Compares are filtered by their connection on the top level compare result
    /// </summary>
    public class CompareResultCompositionFilter : ICompareResultFilter
    {
        /// <summary>
        /// Callers add and remove children through ChildFilters, and the list itself is never
        /// replaced.
        /// </summary>
        private IList<ICompareResultFilter> _childFilters = new List<ICompareResultFilter>();

        /// <summary>
        /// ChildFilters is a collection of ICompareResultFilters that give the visibility rules for the composition
        /// filter
        /// </summary>
        /// <remarks>
        /// It is hooked to <see cref="ICompareResultFilter.IsVisible"/> via collecting on whether or not all of
        /// its child filters are visible. If no filters, then everything is visible.
        /// </remarks>
        public IList<ICompareResultFilter> ChildFilters
        {
            get
            {
                return _childFilters;
            }
        }

        /// <summary>
        /// <see cref="ICompareResultFilter"/>
        /// </summary>
        /// <param name="result"></param>
        /// <returns></returns>
        public bool IsVisible(object result)
        {
            // Every child must agree for a result to show. With no children, All returns true and
            // everything is shown.
            return _childFilters.All(childFilter => childFilter.IsVisible(result));
        }

        /// <summary>
        /// <see cref="ICompareResultFilter"/>
        /// </summary>
        /// <param name="filter"></param>
        /// <returns></returns>
        public virtual bool IsTheSame(ICompareResultFilter filter)
        {
            CompareResultCompositionFilter otherFilter = filter as CompareResultCompositionFilter;
            if (otherFilter == null)
                return false;

            // Child filters may affect object semantics in the case that the child filters are stateless.
            if (ChildFilters.Count != otherFilter.ChildFilters.Count)
                return false;

            // Children are compared pairwise by index, so the same filters in a different order
            // count as different.
            for (int i = 0; i < ChildFilters.Count; i++)
            {
                if (!ChildFilters[i].IsTheSame(otherFilter.ChildFilters[i]))
                    return false;
            }

            // If we haven't returned false yet, we know that the child filters are the same and thus that
            // this and this object are the same.
            return true;
        }
    }
}
