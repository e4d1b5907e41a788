using System;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Block diagram wrapper that keeps a typed reference to its diagram and suppresses size
    /// differences in the compare result.
    /// </summary>
    public class BlockDiagramWrapper : DiagramWrapper
    {
        /// <summary>
        /// Gets the specific BlockDiagram in this BlockDiagramWrapper.
        /// </summary>
        /// <value>The specific BlockDiagram in this BlockDiagramWrapper.</value>
#pragma warning disable 108
        public BlockDiagram SpecificBlockDiagram { get; private set; }
#pragma warning restore 108

        /// <summary>
        /// The constructor of the BlockDiagramWrapper.
        /// </summary>
        /// <param name="blockDiagram">The BlockDiagram wrapped into this BlockDiagramWrapper.</param>
        /// <param name="ownerWrapper">The owner of the BlockDiagramWrapper.</param>
        public BlockDiagramWrapper(BlockDiagram blockDiagram, ContentWrapper ownerWrapper)
            : base(blockDiagram, ownerWrapper)
        {
            // Set once here. It hides a base member of the same name, which is why warning 108 is
            // suppressed around its declaration.
            SpecificBlockDiagram = blockDiagram;
        }
        #region Implements customize methods

        /// <inheritdoc />
        /// <summary>
        /// Remove the size difference description
        /// </summary>
        /// <param name="target">target wrapper</param>
        /// <param name="matchResult">Matching results</param>
        /// <param name="compareResult">compare Result</param>
        protected override void CustomizeCompareResult(ElementWrapper target, IMatchResultSet matchResult,
            CompareResultModified compareResult)
        {
            // Base differences must exist before the size difference can be taken out. Every other
            // difference the base reports is kept.
            base.CustomizeCompareResult(target, matchResult, compareResult);

            //  Size differences of block diagrams are not reported
            compareResult.RemoveDifference(SizePropertySymbol);
        }

        #endregion
    }
}
