using System.Collections.Generic;

namespace NationalInstruments.Comparison.CompareEngine.GroupingRule
{
    /// <summary>
    /// Groups the raw compare results of a comparison for display.
    /// </summary>
    public interface IGroupCompareResults
    {
        /// <summary>The groups of the results.</summary>
        IEnumerable<ResultGroup> GroupComparisonResults(IEnumerable<CompareResult> rawComparisonResults);
    }
}
