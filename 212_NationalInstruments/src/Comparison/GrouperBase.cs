using NationalInstruments.Comparison.CompareEngine.GroupingRule;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// The base implementation of <see cref="IGroupCompareResults"/>.
    /// It provide a basic framework for grouping, so that In inherting classes, users does not need to concern
    /// about the framework and pay attention to implement actual grouping logic.
    /// </summary>
    public abstract class GrouperBase : IGroupCompareResults
    {
        /// <summary>
        /// The primitive grouping rules on raw compare results.
        /// </summary>
        /// <param name="compareResults">The raw compare result</param>
        /// <param name="relationshipMarker">The relation ship marker, which may be null</param>
        /// <returns>The result of the compare result.</returns>
        protected abstract CompareResultMarker GroupRawCompareResults(IEnumerable<CompareResult> compareResults, out CompareResultMarker relationshipMarker);

        /// <summary>
        /// The grouping rules on result groups.
        /// Result groups should be first groupped into ungroupped list, then invoke CreateResultGroups, 
        /// and put these result groups into groupped list.
        /// Result groups in the ungroupped list should not be repeated in the groupped list.
        /// </summary>
        /// <param name="resultGroups">Result groups</param>
        /// <param name="relationshipMarker">The relation ship marker, which may be null</param>
        /// <returns>Grouped result groups</returns>
        protected abstract IEnumerable<ResultGroup> GroupResultGroups(IEnumerable<ResultGroup> resultGroups, CompareResultMarker relationshipMarker);

        /// <summary>
        /// Groups the comparison results.
        /// </summary>
        /// <param name="rawComparisonResults">The raw compare results.</param>
        /// <returns>Grouped results</returns>
        public IEnumerable<ResultGroup> GroupComparisonResults(IEnumerable<CompareResult> rawComparisonResults)
        {
            // Materialized once so the raw grouping and group creation see the same results
            // without enumerating the input again.
            IList<CompareResult> rawResults = rawComparisonResults.CastToList<CompareResult>();

            CompareResultMarker relationshipMarker;
            // Order matters. Marks are set on the raw results first, then CreateResultGroups turns
            // them into groups, then the second pass refines those groups with the relationship
            // marker, which may be null.
            CompareResultMarker groupMarker = this.GroupRawCompareResults(rawResults, out relationshipMarker);

            return this.GroupResultGroups(groupMarker.CreateResultGroups(), relationshipMarker);
        }
    }
}
