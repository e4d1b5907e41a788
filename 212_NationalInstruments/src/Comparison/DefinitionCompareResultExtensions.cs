using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Extension methods that apply an <see cref="T:ICompareResultFilter"/> to compare results.
    /// It is used to determine whether a compare result or difference description will display in the result panel.
    /// </summary>
    public static class DefinitionCompareResultExtensions
    {
        /// <summary>
        /// Generate filtered result for the whole result set.
        /// </summary>
        /// <param name="rawCompareResults">The original compare results.</param>
        /// <param name="filter">The filter that define how to filter the compare results.</param>
        /// <returns>The filtered result.s</returns>
        public static IEnumerable<CompareResult> GetFilteredResults(this IEnumerable<CompareResult> rawCompareResults, ICompareResultFilter filter)
        {
            if (filter == null || rawCompareResults == null)
            {
                // With no filter the input is returned as is, not materialized into a list.
                return rawCompareResults;
            }
            // ToList runs the filter once now, so later enumeration does not filter again. Hidden
            // results are dropped.
            return rawCompareResults.Select(a => GetFilteredCompareResult(a, filter)).WhereNotNull().ToList();
        }

        /// <summary>
        /// Generate filtered result for a single result.
        /// </summary>
        /// <param name="rawCompareResult">The original compare result.</param>
        /// <param name="filter">The filter that define how to filter the compare results.</param>
        /// <returns>The filtered result.</returns>
        public static CompareResult GetFilteredResult(this CompareResult rawCompareResult, ICompareResultFilter filter)
        {
            if (filter == null || rawCompareResult == null)
            {
                return rawCompareResult;
            }
            return GetFilteredCompareResult(rawCompareResult, filter);
        }

        private static CompareResult GetFilteredCompareResult(CompareResult rawCompareResult, ICompareResultFilter filter)
        {
            if (rawCompareResult == null)
            {
                return null;
            }
            // A hidden result is dropped together with all its children.
            if (!filter.IsVisible(rawCompareResult))
            {
                return null;
            }

            CompareResultAdded addResult = rawCompareResult as CompareResultAdded;
            if (addResult != null)
            {
                // Added and deleted results are all-or-nothing: one hidden difference drops the
                // whole result; otherwise the original instance is returned. A result with no
                // differences is kept, since All is true for an empty sequence.
                return addResult.DifferenceDescriptions.All(filter.IsVisible) ? addResult : null;
            }
            CompareResultDeleted deleteResult = rawCompareResult as CompareResultDeleted;
            if (deleteResult != null)
            {
                return deleteResult.DifferenceDescriptions.All(filter.IsVisible) ? deleteResult : null;
            }
            CompareResultModified modifyResult = rawCompareResult as CompareResultModified;
            if (modifyResult != null)
            {
                // A modified result is rebuilt as a new instance holding only visible differences
                // and filtered children; the original is not changed.
                CompareResultModified filteredResult = new CompareResultModified(modifyResult.Source, modifyResult.Target);
                foreach (DifferenceDescription difference in modifyResult.DifferenceDescriptions)
                {
                    if (filter.IsVisible(difference))
                    {
                        filteredResult.Add(difference);
                    }
                }

                foreach (CompareResult childResult in modifyResult.ChildResults)
                {
                    CompareResult filteredChildResult = GetFilteredCompareResult(childResult, filter);
                    if (filteredChildResult != null)
                    {
                        filteredResult.AddChild(filteredChildResult);
                    }
                }

                // Dropped when DifferenceCount of the rebuilt result is zero.
                return (filteredResult.DifferenceCount > 0) ? filteredResult : null;
            }
            // Any other result kind is dropped.
            return null;
        }
    }
}
