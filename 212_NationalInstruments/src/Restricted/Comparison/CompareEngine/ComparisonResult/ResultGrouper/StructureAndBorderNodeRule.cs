using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ComparisonResult.ResultGrouper
{
    /// <summary>
    /// A rule that marks all parent structures of visible border nodes as visible in the compare results
    /// </summary>
    public class StructureAndBorderNodeRule : ICompareResultGroupingRule<CompareResult>
    {
        /// <summary>
        /// Marks the visible structures and border nodes.
        /// </summary>
        /// <param name="marker">The marker.</param>
        public void MarkGroupResult(GroupMarkerBase<CompareResult> marker)
        {
            var resultMarker = marker as CompareResultMarker;
            if (resultMarker != null)
            {
                foreach (var compareResult in marker.Results)
                {
                    // Only a border node whose owner is a structure pulls that structure in. The
                    // null-conditional keeps a result with no source from throwing.
                    var borderNode = compareResult.Source as BorderNodeWrapper;
                    var structure = compareResult.Source?.Owner as StructureWrapper;
                    if (borderNode != null && structure != null)
                    {
                        resultMarker.MarkResultBySourceElementContent(borderNode.Content, structure.Content, true);
                    }

                    // The target side is checked on its own, because either side can be null or
                    // have a different owner.
                    borderNode = compareResult.Target as BorderNodeWrapper;
                    structure = compareResult.Target?.Owner as StructureWrapper;
                    if (borderNode != null && structure != null)
                    {
                        resultMarker.MarkResultByTargetElementContent(borderNode.Content, structure.Content, true);
                    }
                }
            }
        }
    }
}
