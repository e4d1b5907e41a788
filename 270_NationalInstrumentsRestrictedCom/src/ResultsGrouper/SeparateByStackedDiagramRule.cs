using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ResultsGrouper
{
    /// <summary>
    /// Marks the related results as "diverged" if their stacked diagram owners are
    /// not the same. For example, if two nodes are changed (added, deleted, or modified)
    /// inside two different stacked diagrams, the nodes
    /// will be marked as "diverged" such that the constructed result group in which the
    /// nodes live will be divided into two result groups, one per stacked diagram.
    /// </summary>
    public class SeparateByStackedDiagramRule : ICompareResultGroupingRule<CompareResult>
    {
        /// <summary>
        /// Marks the result inside the codeResultMarker if necessary
        /// </summary>
        /// <param name="marker">Marker with Added, Deleted, Modified results to be checked and may need to be marked</param>
        public void MarkGroupResult(GroupMarkerBase<CompareResult> marker)
        {
            foreach (CompareResult result in marker.Results)
            {
                foreach (CompareResult relatedResult in marker.GetRelatedResults(result))
                {
                    // The source and target sides are checked separately, and a pair is split if
                    // either side resolves to different owners. A null on one side, as for an
                    // added or deleted result, counts as the same diagram, so only the side where
                    // both exist decides.
                    if (!UnderSameDiagram(result.Source, relatedResult.Source) ||
                        !UnderSameDiagram(result.Target, relatedResult.Target))
                    {
                        marker.MarkResult(result, relatedResult, false);
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stacked diagram or the root diagram the element wrapper residing directly in.
        /// </summary>
        /// <param name="elementWrapper">an element wrapper</param>
        /// <returns>the stacked diagram or the root diagram the element wrapper residing directly in</returns>
        public static ElementWrapper GetStackedOrRootDiagramOwner(ElementWrapper elementWrapper)
        {
            while (elementWrapper != null)
            {
                // The walk stops at the nearest block diagram wrapper or stacked structure
                // diagram, so nested stacked diagrams each form their own scope.
                if (elementWrapper is BlockDiagramWrapper || elementWrapper.Element is StackedStructureDiagram)
                {
                    return elementWrapper;
                }

                elementWrapper = elementWrapper.Owner;
            }

            // Reached only when no ancestor is a diagram. Two such elements both give null and
            // compare as equal.
            return null;
        }
        
        /// <summary>
        /// Returns true if the element is under the same diagram (front panel or block diagram) as
        /// the other element, or either of them is null
        /// </summary>
        private bool UnderSameDiagram(ElementWrapper element1, ElementWrapper element2)
        {
            // Owners are compared by reference, so two wrappers for the same diagram must be the
            // same instance to count as equal.
            return element1 == null || element2 == null || 
                   GetStackedOrRootDiagramOwner(element1) == GetStackedOrRootDiagramOwner(element2);
        }
    }
}
