/*
 * For every matched pair, walks outward through the owners of the source item and, at each
 * structure found, walks outward through the owners of the target item. Each pair of enclosing
 * structures that can be matched, and that are not both locked, gets a score share from
 * UpdateMatchScoreList. The share is the fixed total divided by the two structures' combined
 * subitem count. Nested structures are all visited, so one matched pair inside contributes to
 * every pair of enclosing structures.
 */
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Comparison.Matching
{
    /// <summary>
    /// For matched pair in which  either of its content in structure, it will update match score to 100000 divided by total number of subitems in both
    /// structure
    /// </summary>
    public class MatchStructureBySubitemsStep : GenericMatchStep
    {
        /// <summary>
        /// Evenly assign 100000 score to all matched pair. This is the total score we assign to matched structures
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1802:UseLiteralsWhereAppropriate", Justification = "Enforced by scenario")]
        private const int MaxStructureSubItemMatchScore = 100000;

        public MatchStructureBySubitemsStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager)
        {
        }

        public MatchStructureBySubitemsStep(IDictionary<Content, ContentWrapper> contentWrappersSource, IDictionary<Content, ContentWrapper> contentWrappersTarget, IMatchInfoManager matchInfoManager, IEnumerable<AdjustMatchResult> adjustMatchResult)
            : base(contentWrappersSource, contentWrappersTarget, matchInfoManager, adjustMatchResult)
        {
        }


        public override void MatchStep()
        {
            foreach (var matchPair in this.MatchInfoManager.MatchResult.MatchedPairs)
            {
                // Starts from the owner, not the matched item itself, so only enclosing wrappers
                // are scored.
                var sourceContent = matchPair.Key.Owner as ContentWrapper;
                while (sourceContent != null)
                {
                    var sourceStructure = sourceContent as StructureWrapper;
                    if (sourceStructure != null)
                    {
                        var targetContent = matchPair.Value.Owner as ContentWrapper;
                        while (targetContent != null)
                        {
                            var targetStructure = targetContent as StructureWrapper;
                            if (targetStructure != null && sourceContent.CanBeMatched(targetContent))
                            {
                                // The pair is skipped only when both sides are locked; one
                                // unlocked side is enough to update the score.
                                if (!this.MatchInfoManager.IsSourceLocked(sourceStructure.Content) ||
                                    !this.MatchInfoManager.IsTargetLocked(targetStructure.Content))
                                {
                                    // Example: a source structure with 3 subitems and a target
                                    // structure with 2 gives a total of 5, so each matched pair
                                    // inside passes 100000 / 5 = 20000.
                                    var totalSubitemCount = sourceStructure.SubitemContents.Count + targetStructure.SubitemContents.Count;
                                    // Guards against division by zero when neither structure has
                                    // subitems.
                                    if (totalSubitemCount != 0)
                                    {
                                        // Integer division truncates, e.g. a total of 3 gives
                                        // 33333.
                                        var totalSubitemMatchValue = MaxStructureSubItemMatchScore / totalSubitemCount;
                                        this.MatchInfoManager.UpdateMatchScoreList(sourceContent, targetContent, totalSubitemMatchValue);
                                    }
                                }
                            }
                            // Moving outward pairs the current source structure with every
                            // enclosing target structure, not just the nearest one.
                            targetContent = targetContent.Owner as ContentWrapper;
                        }
                    }
                    // Continues outward so that outer source structures are paired as well.
                    sourceContent = sourceContent.Owner as ContentWrapper;
                }
            }
        }
    }
}
