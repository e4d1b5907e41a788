using System.Linq;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Represents a <see cref="DisableDiagram"/> in VI Compare operation.
    /// It is used for compare structure elements.
    /// </summary>
    public class DisableDiagramWrapper : NestedDiagramWrapper
    {
        /// <summary>
        /// Gets the specific DisableDiagram in this DisableDIagramWrapper.
        /// </summary>
        /// <value>The specific DisableDiagram in this DisableDIagramWrapper.</value>
        public DisableDiagram SpecificDisableDiagram => (DisableDiagram)Content;

        /// <summary>
        /// A constructor of the DisableDiagramWrapper.
        /// </summary>
        /// <param name="disableDiagram">The DisableDiagram wrapped into the DisableDiagramWrapper.</param>
        /// <param name="ownerWrapper">The DisableDiagramWrapper of the owner of this DisableDiagram.</param>
        public DisableDiagramWrapper(DisableDiagram disableDiagram, ContentWrapper ownerWrapper)
            : base(disableDiagram, ownerWrapper)
        {

        }
        #region Override methods

        /// <inheritdoc />
        /// <summary>
        /// Calculate score before do match with target wrapper.
        /// </summary>
        /// <param name="targetContentWrapper">The target content wrapper.</param>
        /// <param name="matchResult">Match Result</param>
        /// <returns>Match score.</returns>
        public override int CompareForMatch(ContentWrapper targetContentWrapper, IMatchResultSet matchResult)
        {
            // A target of another wrapper type scores 0, and the base scoring is skipped entirely.
            if (!(targetContentWrapper is DisableDiagramWrapper))
            {
                return 0;
            }
            var score = base.CompareForMatch(targetContentWrapper, matchResult);
            if (SpecificDisableDiagram.Pattern ==
                ((DisableDiagramWrapper)targetContentWrapper).SpecificDisableDiagram.Pattern)
            {
                // Equal Pattern adds one point on top of the base score, for example 3 becomes 4.
                // A same-pattern candidate therefore beats an otherwise equal one.
                score++;
            }
            return score;
        }

        /// <inheritdoc />
        /// <summary>
        /// Customize compare result between wrappers.
        /// </summary>
        /// <param name="target">Target wrapper.</param>
        /// <param name="matchResult">Match result.</param>
        /// <param name="compareResult">Customized compare result.</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult,
                                                       CompareResultModified compareResult)
        {
            // The base result must be built first, so that its size entries exist when they are
            // removed.
            base.CustomizeCompareResult(target, matchResult, compareResult);
            //  Disable Diagram uses height and width property to record Toggle position, so need do something to remove it.
            RemoveDisableDiagramSize(compareResult);
        }
        #endregion

        #region Private method
        private void RemoveDisableDiagramSize(CompareResultModified compareResult)
        {
            // ToList snapshots the matches before anything is removed, so removing while iterating
            // does not disturb the enumeration. Every artificial size description is removed, not
            // only the first.
            foreach (var item in compareResult.DifferenceDescriptions.Where(
                item => item is ArtificialPropertyDifferenceDescription && ((ArtificialPropertyDifferenceDescription)item).PropertySymbol.Equals(SizePropertySymbol)).ToList())
            {
                compareResult.Remove(item);
            }
        }
        #endregion
    }
}
