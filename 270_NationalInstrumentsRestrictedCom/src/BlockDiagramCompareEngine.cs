using System;
using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.Comparison.SourceModel;
using NationalInstruments.Restricted.Comparison.VICompare.WrapperFactories;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.Comparison.VICompare
{
    /// <summary>
    /// Block diagram compare engine: compares the block diagram items (placed and unplaced) of two VIs.
    /// </summary>
    public class BlockDiagramCompareEngine : CompareEngineBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BlockDiagramCompareEngine"/> class.
        /// </summary>
        public BlockDiagramCompareEngine(VIFullContentInformation source, VIFullContentInformation target)
            : base(source.BlockDiagramItems, target.BlockDiagramItems)
        {
        }

        /// <summary>
        /// Diagrams and structures are not leaves.
        /// </summary>
        protected override Func<ContentWrapper, bool> IsLeaf
        {
            get { return DiagramCompareEngine.IsLeafNode; }
        }

        /// <summary>
        /// Builds the block diagram wrappers, adds the unplaced diagram items already built, and links the data items
        /// to their data accessors.
        /// </summary>
        internal static void BuildBlockDiagramAndBuiltDataItemConnection(Definition viDefinition, VIFullContentInformation viInformation,
            WrapperHierarchyBuilder builder)
        {
            using (SourceModelHierarchyLockingManager diagramManager = new SourceModelHierarchyLockingManager())
            {
                viInformation.BlockDiagramItems = builder.Build(viDefinition.GetElements<BlockDiagram>(diagramManager), null);
            }
            foreach (var unplacedItem in viInformation.DiagramUnplacedItems)
            {
                viInformation.BlockDiagramItems.Add(unplacedItem);
            }
            DataItemWrapperBuilder.SetDataItemForBlockDiagramDataAccessors(viInformation);
            WrapperHierarchyBuilder.FinishBuildingWrapperHierarchy(viInformation.BlockDiagramItems, DiagramCompareEngine.IsLeafNode);
        }

        /// <summary>
        /// Matches the block diagram items with the block diagram matcher.
        /// </summary>
        public override IMatchResultSet Match(IMatchResultSet definitionMatchSet)
        {
            return new BlockDiagramMatcher().Match(ContentWrappersSource, ContentWrappersTarget, IsIncrementalEdit());
        }
    }
}
