using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Design;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How an absolute layout (<see cref="AbsoluteLayoutBehavior"/>) arranges its elements: they sit where they are
    /// put, so they align and distribute by their bounds (one undoable step each, through the designer's alignment and
    /// distribution helpers), move freely, and resize by the edges the item allows.
    /// </summary>
    public class AbsoluteArrangementBehavior : IAlignmentBehavior, IDistributionBehavior, IMovementBehavior, IResizeBehavior
    {
        /// <summary>Gets the arrangement of absolute layouts.</summary>
        public static AbsoluteArrangementBehavior Instance { get; } = new AbsoluteArrangementBehavior();

        /// <summary>Two elements or more align (as the designer's alignment command requires).</summary>
        public virtual bool CanAlign(IEnumerable<IViewElement> viewElements) => viewElements.Skip(1).Any();

        public void AlignBottomEdges(IEnumerable<IViewElement> viewElements) => Align(viewElements, AlignmentType.BottomEdges);

        public void AlignHorizontalCenters(IEnumerable<IViewElement> viewElements) => Align(viewElements, AlignmentType.HorizontalCenters);

        public void AlignLeftEdges(IEnumerable<IViewElement> viewElements) => Align(viewElements, AlignmentType.LeftEdges);

        public void AlignRightEdges(IEnumerable<IViewElement> viewElements) => Align(viewElements, AlignmentType.RightEdges);

        public void AlignTopEdges(IEnumerable<IViewElement> viewElements) => Align(viewElements, AlignmentType.TopEdges);

        public void AlignVerticalCenters(IEnumerable<IViewElement> viewElements) => Align(viewElements, AlignmentType.VerticalCenters);

        /// <summary>Two elements or more distribute (compressing needs two; spacing three moves the middle ones).</summary>
        public virtual bool CanDistribute(IEnumerable<IViewElement> viewElements) => viewElements.Skip(1).Any();

        public void DistributeBottomEdges(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.BottomEdges);

        public void DistributeHorizontalCenters(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.HorizontalCenters);

        public void DistributeHorizontalCompress(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.HorizontalCompress);

        public void DistributeHorizontalGap(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.HorizontalGap);

        public void DistributeLeftEdges(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.LeftEdges);

        public void DistributeRightEdges(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.RightEdges);

        public void DistributeTopEdges(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.TopEdges);

        public void DistributeVerticalCenters(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.VerticalCenters);

        public void DistributeVerticalCompress(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.VerticalCompress);

        public void DistributeVerticalGap(IEnumerable<IViewElement> viewElements) => Distribute(viewElements, DistributeType.VerticalGap);

        /// <summary>Any element placed absolutely moves by the arrow keys.</summary>
        public virtual bool IsKeyboardMovementSupported(IEnumerable<IViewElement> viewElements) => viewElements.Any();

        /// <summary>Any element placed absolutely may push others aside.</summary>
        public virtual bool IsMakeSpaceSupported(IEnumerable<IViewElement> viewElements) => viewElements.Any();

        /// <summary>Any element placed absolutely shows guide lines while it moves.</summary>
        public virtual bool AreGuideLinesSupported(IEnumerable<IViewElement> viewElements) => viewElements.Any();

        /// <summary>The layout takes the directions the item allows.</summary>
        public virtual ResizeDirections GetResizeDirections(IResizableItem resizableItem) => resizableItem?.ResizeDirections ?? ResizeDirections.None;

        /// <summary>An element placed absolutely may grow about its center.</summary>
        public virtual bool CanMaintainCenterWhenResizing(IViewElement viewElement) => true;

        private static void Align(IEnumerable<IViewElement> viewElements, AlignmentType alignment)
        {
            var elements = viewElements.ToList();
            var transactionManager = elements.FirstOrDefault()?.LogicalModel?.TransactionManager;
            if (transactionManager != null)
            {
                AlignmentCommandHelper.Execute(elements, Enumerable.Empty<WireSegment>(), transactionManager, alignment);
            }
        }

        private static void Distribute(IEnumerable<IViewElement> viewElements, DistributeType distribute)
        {
            var elements = viewElements.ToList();
            var transactionManager = elements.FirstOrDefault()?.LogicalModel?.TransactionManager;
            if (transactionManager != null)
            {
                DistributeCommandHelper.Execute(elements, Enumerable.Empty<WireSegment>(), transactionManager, distribute);
            }
        }
    }
}
