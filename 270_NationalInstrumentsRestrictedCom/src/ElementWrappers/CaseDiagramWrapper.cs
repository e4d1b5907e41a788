using System.Linq;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Restricted.Comparison.CompareEngine.ElementWrappers;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// This wrapper represents a case diagram inside a Case structure.
    /// </summary>
    public class CaseDiagramWrapper : NestedDiagramWrapper
    {
        /// <summary>
        /// Gets the case diagram held.
        /// </summary>
        public CaseDiagram SpecificCaseDiagram => (CaseDiagram)Content;


        /// <summary>
        /// Creates a case diagram wrapper.
        /// </summary>
        /// <param name="caseDiagram">The case diagram held.</param>
        /// <param name="ownerWrapper">The wrapper that owns this wrapper.</param>
        public CaseDiagramWrapper( CaseDiagram caseDiagram, ContentWrapper ownerWrapper )
            : base( caseDiagram, ownerWrapper )
        {
        }
        /// <summary>
        /// Drops every artificial difference keyed on the size symbol, so resizing a single frame
        /// alone is not reported as a change.
        /// </summary>
        void RemoveCaseDiagramSize(CompareResultModified compareResult)
        {
            // ToList takes a snapshot first, so removing entries does not change the sequence
            // being enumerated.
            foreach (var artificialProperty in compareResult.DifferenceDescriptions
                .Where((item) => item is ArtificialPropertyDifferenceDescription && (item as ArtificialPropertyDifferenceDescription).PropertySymbol.Equals(ContentWrapper.SizePropertySymbol)).ToList())
            {
                compareResult.Remove(artificialProperty);
            }
        }
        /// <summary>
        /// Override to match based on pattern
        /// </summary>
        /// <param name="matchResult">Match Result</param>
        /// <param name="targetContentWrapper">Target content to match</param>
        /// <returns>
        /// - 0 if the target is not a case diagram
        /// - otherwise the base match value, increased by 1 if both case diagrams have the same pattern
        /// </returns>
        public override int CompareForMatch(ContentWrapper targetContentWrapper, IMatchResultSet matchResult)
        {
            // A target that is not a case diagram scores 0, so it is never preferred over a real
            // case diagram.
            if (!(targetContentWrapper is CaseDiagramWrapper))
            {
                return 0;
            }
            
            int returnValue = base.CompareForMatch(targetContentWrapper, matchResult);
            // An equal pattern adds 1 as a tie-breaker. With a base score of 5, a frame with the
            // same pattern scores 6 and outranks another frame that also scores 5.
            if (SpecificCaseDiagram.Pattern == ((CaseDiagramWrapper)targetContentWrapper).SpecificCaseDiagram.Pattern)
            {
                ++returnValue;
            }
            return returnValue;
        }


        /// <summary>
        /// This function removes the differences in the property symbols that are caused by a difference in the size across the two versions.
        /// </summary>
        /// <param name="target">The target diagram target.</param>
        /// <param name="matchResult">The match results.</param>
        /// <param name="compareResult">The raw comparison results.</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult, CompareResultModified compareResult)
        {
            // The base must run first so that any size differences it adds exist before they are
            // removed. Reversing the two calls would leave them in the result.
            base.CustomizeCompareResult(target, matchResult, compareResult);
            RemoveCaseDiagramSize(compareResult);
        }
    }
}
