using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ComparisonResult.ResultGrouper;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using NationalInstruments.Comparison.CompareEngine.GroupingRule;
using NationalInstruments.Restricted;
using NationalInstruments.Core;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// Implementation of <see cref="IGroupCompareResults"/>, that group diagram results by relationship.
    /// </summary>
    public class DiagramGrouper : GrouperBase
    {
        #region Methods

        /// <summary>
        /// Group all compare results using <see cref="ConnectedResultRule"/> and <see cref="StructureAndBorderNodeRule"/>.
        /// Now do not support grouping by relationship marker.
        /// </summary>
        /// <param name="compareResults">All compare results</param>
        /// <param name="relationshipMarker">Not supported now, just leave it null</param>
        /// <returns>Compare result markers.</returns>
        protected override CompareResultMarker GroupRawCompareResults(IEnumerable<CompareResult> compareResults, out CompareResultMarker relationshipMarker)
        {
            // Materialized once. Both rules then add marks to the same marker: connected results
            // first, then structures with their border nodes.
            CompareResultMarker marker = new CompareResultMarker(compareResults.CastToList<CompareResult>());
            ConnectedResultRule connectedRule = new ConnectedResultRule();
            StructureAndBorderNodeRule structureAndBorderNodeRule = new StructureAndBorderNodeRule();
            connectedRule.MarkGroupResult(marker);
            structureAndBorderNodeRule.MarkGroupResult(marker);

            // No relationship marker is produced; GroupResultGroups here does not read it.
            relationshipMarker = null;

            return marker;
        }

        /// <summary>
        /// Treat all marked results as connected results. For others, treat each as one group.
        /// Now do not support refine by relationship marker.
        /// </summary>
        /// <param name="resultGroups">All result groups</param>
        /// <param name="relationshipMarker">Not supported now, just leave it null</param>
        /// <returns>New result groups</returns>
        protected override IEnumerable<ResultGroup> GroupResultGroups(IEnumerable<ResultGroup> resultGroups, CompareResultMarker relationshipMarker)
        {
            // Every group is flagged as an actual group, unlike EmptyRuleGrouper, which flags
            // none. The groups themselves are passed through unchanged.
            resultGroups.ForEach(resultGroup => resultGroup.HasActualGroup = true);

            return resultGroups;
        }
        #endregion Methods
    }
}
