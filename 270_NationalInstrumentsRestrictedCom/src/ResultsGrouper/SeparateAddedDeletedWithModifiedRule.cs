using System;
using NationalInstruments.Comparison;

namespace NationalInstruments.Restricted.Comparison.VICompare.ResultsGrouper
{
    /// <summary>
    /// Marks the related results which have inconsistent category as "diverged".
    /// For example, if a SequenceLocal with a Tunnel within a structure (category:added) is paired
    /// as a modified result with a Wire inside a structure as part of an added structure, then
    /// the pair of results will be marked as diverged so that this constructed ResultGroup will
    /// turn into two ResultGroups for later processing.
    /// </summary>
    public class SeparateAddedDeletedWithModifiedRule : ICompareResultGroupingRule<CompareResult>
    {
        /// <summary>
        /// Marks the result inside the codeResultMarker if necessary
        /// </summary>
        /// <param name="marker">Marker with Added, Deleted, Modified results to be checked and may need to be marked</param>
        public void MarkGroupResult(GroupMarkerBase<CompareResult> marker)
        {
            // Each result is compared with every result the marker relates to it, so a pair can be
            // marked twice, once from each side.
            foreach (CompareResult result in marker.Results)
            {
                foreach (CompareResult relatedResult in marker.GetRelatedResults(result))
                {
                    // Only a modified result paired with a non-modified one diverges. Added and
                    // deleted results are both non-modified, so they stay together.
                    if (IsModifiedResult(result) != IsModifiedResult(relatedResult))
                    {
                        marker.MarkResult(result, relatedResult, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true if the result is a modified result
        /// </summary>
        private bool IsModifiedResult(CompareResult result)
        {
            return result is CompareResultModified;
        }
    }
}
