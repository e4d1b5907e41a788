using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.ComparisonResult.ResultGrouper
{
    /// <summary>
    /// A rule that marks all compare results that are connected to a changed compare result
    /// </summary>
    public class ConnectedResultRule : ICompareResultGroupingRule<CompareResult>
    {
        /// <summary>
        /// Marks the changed compare results of the visible UIElements
        /// </summary>
        /// <param name="marker">The marker.</param>
        public void MarkGroupResult(GroupMarkerBase<CompareResult> marker)
        {
            // Other marker types are ignored; only CompareResultMarker exposes the per-side
            // marking methods used below.
            var resultMarker = marker as CompareResultMarker;
            if (resultMarker != null)
            {
                // Source and target are walked separately with their own marking method. A null
                // side, as for an added or removed element, matches neither wrapper type and marks
                // nothing.
                foreach (var compareResult in marker.Results)
                {
                    // mark that the compare result is related as that causes it not to be visible
                    MarkResultForConnectingCompareResult(compareResult.Source, resultMarker.MarkResultBySourceElementContent, true);
                    MarkResultForConnectingCompareResult(compareResult.Target, resultMarker.MarkResultByTargetElementContent, true);
                }
            }
        }

        /// <summary>
        /// An element that is both wireable and connectable has both neighbor lists marked. Every
        /// mark is made with isRelated as passed.
        /// </summary>
        private void MarkResultForConnectingCompareResult(ElementWrapper elementWrapper, MarkResultWithWrapperContent markResultMethod, bool isRelated)
        {
            // Go through the elements that are connected to the elementWrapper
            var wireable = elementWrapper as WireableWrapper;
            if (wireable != null)
            {
                foreach (var connectableInformation in wireable.NeighborWireableInfoList)
                {
                    markResultMethod(wireable.Content, connectableInformation.ConnectedContent, isRelated);
                }
            }

            var connectable = elementWrapper as ConnectableWrapper;
            if (connectable != null)
            {
                foreach (var connectableInformation in connectable.ImmediateConnectionInfoList)
                {
                    markResultMethod(connectable.Content, connectableInformation.ConnectedContent, isRelated);
                }
            }
        }

        /// <summary>
        /// Shaped to accept both MarkResultBySourceElementContent and
        /// MarkResultByTargetElementContent, so one walker serves both sides.
        /// </summary>
        private delegate void MarkResultWithWrapperContent(Content elementContent, Content otherElementContent, bool isRelated);
    }
}
