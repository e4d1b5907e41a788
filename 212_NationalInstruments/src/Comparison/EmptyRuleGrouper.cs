using NationalInstruments.Comparison.CompareEngine.GroupingRule;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Groups compare results without applying any grouping rule.
    /// </summary>
    public class EmptyRuleGrouper : IGroupCompareResults
    {
        /// <summary>
        /// Treat every compare result as one group.
        /// </summary>
        /// <param name="rawComparisonResults">All compare results</param>
        /// <returns>Grouped results</returns>
        public IEnumerable<ResultGroup> GroupComparisonResults(IEnumerable<CompareResult> rawComparisonResults)
        {
            // One group per result, in input order, each flagged as not an actual group. The list
            // is built eagerly.
            return new List<ResultGroup>(rawComparisonResults.Select(a => new ResultGroup(a){HasActualGroup = false}));
        }
    }
}
