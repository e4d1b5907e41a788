using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The alignment that a layout (<see cref="ILayoutBehavior"/>) gives to the elements it lays out.
    /// </summary>
    public interface IAlignmentBehavior
    {
        /// <summary>Gets whether the elements can be aligned with each other.</summary>
        bool CanAlign(IEnumerable<IViewElement> viewElements);

        /// <summary>Aligns the elements' bottom edges.</summary>
        void AlignBottomEdges(IEnumerable<IViewElement> viewElements);

        /// <summary>Aligns the elements' horizontal centers.</summary>
        void AlignHorizontalCenters(IEnumerable<IViewElement> viewElements);

        /// <summary>Aligns the elements' left edges.</summary>
        void AlignLeftEdges(IEnumerable<IViewElement> viewElements);

        /// <summary>Aligns the elements' right edges.</summary>
        void AlignRightEdges(IEnumerable<IViewElement> viewElements);

        /// <summary>Aligns the elements' top edges.</summary>
        void AlignTopEdges(IEnumerable<IViewElement> viewElements);

        /// <summary>Aligns the elements' vertical centers.</summary>
        void AlignVerticalCenters(IEnumerable<IViewElement> viewElements);
    }

    /// <summary>
    /// The distribution that a layout (<see cref="ILayoutBehavior"/>) gives to the elements it lays out.
    /// </summary>
    public interface IDistributionBehavior
    {
        /// <summary>Gets whether the elements can be distributed.</summary>
        bool CanDistribute(IEnumerable<IViewElement> viewElements);

        /// <summary>Spaces the elements' bottom edges evenly.</summary>
        void DistributeBottomEdges(IEnumerable<IViewElement> viewElements);

        /// <summary>Spaces the elements' horizontal centers evenly.</summary>
        void DistributeHorizontalCenters(IEnumerable<IViewElement> viewElements);

        /// <summary>Packs the elements against each other horizontally.</summary>
        void DistributeHorizontalCompress(IEnumerable<IViewElement> viewElements);

        /// <summary>Makes the horizontal gaps between the elements equal.</summary>
        void DistributeHorizontalGap(IEnumerable<IViewElement> viewElements);

        /// <summary>Spaces the elements' left edges evenly.</summary>
        void DistributeLeftEdges(IEnumerable<IViewElement> viewElements);

        /// <summary>Spaces the elements' right edges evenly.</summary>
        void DistributeRightEdges(IEnumerable<IViewElement> viewElements);

        /// <summary>Spaces the elements' top edges evenly.</summary>
        void DistributeTopEdges(IEnumerable<IViewElement> viewElements);

        /// <summary>Spaces the elements' vertical centers evenly.</summary>
        void DistributeVerticalCenters(IEnumerable<IViewElement> viewElements);

        /// <summary>Packs the elements against each other vertically.</summary>
        void DistributeVerticalCompress(IEnumerable<IViewElement> viewElements);

        /// <summary>Makes the vertical gaps between the elements equal.</summary>
        void DistributeVerticalGap(IEnumerable<IViewElement> viewElements);
    }

    /// <summary>
    /// The ways a layout (<see cref="ILayoutBehavior"/>) lets the user move the elements it lays out.
    /// </summary>
    public interface IMovementBehavior
    {
        /// <summary>Gets whether the arrow keys move the elements.</summary>
        bool IsKeyboardMovementSupported(IEnumerable<IViewElement> viewElements);

        /// <summary>Gets whether a move may push other elements aside to make space.</summary>
        bool IsMakeSpaceSupported(IEnumerable<IViewElement> viewElements);

        /// <summary>Gets whether guide lines show while the elements move.</summary>
        bool AreGuideLinesSupported(IEnumerable<IViewElement> viewElements);
    }

    /// <summary>
    /// The resizing that a layout (<see cref="ILayoutBehavior"/>) allows the elements it lays out.
    /// </summary>
    public interface IResizeBehavior
    {
        /// <summary>Gets the edges and corners by which an item may be resized in the layout.</summary>
        ResizeDirections GetResizeDirections(IResizableItem resizableItem);

        /// <summary>Gets whether the element may be resized about its center.</summary>
        bool CanMaintainCenterWhenResizing(IViewElement viewElement);
    }
}
