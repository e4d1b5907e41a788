using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A resize control that always keeps its thumbs on the perimeter of the sequence
    /// frame (See G)
    /// </summary>
    public class SequenceStructureFrameResizeControl : ResizeControl
    {
        /// <summary>
        /// Must match LineWidth and the corner sizes in SequenceStructureFrameMoveThumb or thumbs
        /// and drawn paths misalign.
        /// </summary>
        internal const int ThumbLineWidth = 3;
        internal const int CornerThumbWidth = 10;
        internal const int CornerThumbHeight = 10;

        // The diagram visual is drawn out a bit more than the frame visual.  The frame naturally
        // has a padding (Diagram Margin) and the diagram (simple diagram) uses 1 pixel wires that are
        // on the bounding rect of the diagram.
        // Ideally, this would be done more generically and determined at runtime, but it's more
        // trouble than it's worth.  If the wire thickness or the margins change on the simple diagram,
        // then this can be updated or changed. It really just affects the alignment of the resize thumbs
        // to the frame.
        const int DiagramOverhang = 2;
        private readonly SequenceStructureFrame _frame;
        private readonly PlatformVisual _diagramVisual;
        /// <summary>
        /// Constructor for the SequenceStrutureFrameResizeControl.
        /// </summary>
        /// <param name="designer"></param>
        /// <param name="options"></param>
        /// <param name="frame"></param>
        public SequenceStructureFrameResizeControl(DesignerEditControlViewModel designer, ResizeAdornerOptions options, SequenceStructureFrame frame)
            : base(options, BuildMoveThumb)
        {
            _frame = frame;
            // May be null if no visual exists for the diagram yet.
            _diagramVisual = designer.TryGetVisualForModel(frame.Diagram);
        }

        private static MoveThumb BuildMoveThumb(ResizeDirections direction, ResizeAdornerOptions options)
        {
            return new SequenceStructureFrameMoveThumb(direction, options);
        }

        /// <summary>
        /// Get the padding between the diagram's top-left corner and the frame's top-left corner.
        /// </summary>
        private Size GetDiagramTopLeftPadding(GeneralTransform frameTransform, GeneralTransform diagramTransform)
        {
            Point framePoint = frameTransform.Transform(new Point(0, 0));
            Point diagramPoint = diagramTransform.Transform(new Point(0, 0));
            // Offset of the diagram origin from the frame origin in adorner space, used to move
            // thumbs onto the diagram's edge.
            double padX = diagramPoint.X - framePoint.X;
            double padY = diagramPoint.Y - framePoint.Y;
            return new Size(padX, padY);
        }

        /// <summary>
        /// Measure the edge thumbs. Returns false if the measurement is degenerate.
        /// </summary>
        private bool MeasureEdgeThumbs(Size finalSize, GeneralTransform diagramTransform)
        {
            // Determine the length and width of the edge thumbs.  Note that we need
            // to eliminate the diagonals.
            Rect bounds = diagramTransform.TransformBounds(new Rect(new Point(), new Size(_diagramVisual.Width, _diagramVisual.Height)));

            if (bounds.IsEmpty)
            {
                return false;
            }

            // Edge length is the diagram span minus both corner thumbs; for a 100-wide diagram
            // with 10-wide corners x is 80 before the overhang.
            double x = bounds.Width - TopLeftThumb.DesiredSize.Width - TopRightThumb.DesiredSize.Width;
            double y = bounds.Height - TopLeftThumb.DesiredSize.Height - BottomLeftThumb.DesiredSize.Height;

            //To account for rounding issue, let's add a four-pixel offset.
            x = Math.Round(x + DiagramOverhang * 2);
            y = Math.Round(y + DiagramOverhang * 2);

            // A diagram smaller than the two corners gives no room for edge thumbs, so arrangement
            // is skipped.
            if (x <= 0 || y <= 0)
            {
                return false;
            }

            TopThumb.Width = BottomThumb.Width = x;
            TopThumb.Height = BottomThumb.Height = ThumbLineWidth;

            LeftThumb.Height = RightThumb.Height = y;
            LeftThumb.Width = RightThumb.Width = ThumbLineWidth;

            TopThumb.Measure(finalSize);
            LeftThumb.Measure(finalSize);
            RightThumb.Measure(finalSize);
            BottomThumb.Measure(finalSize);

            return true;
        }

        /// <summary>
        /// Invalidates the visual when the color is changed.
        /// </summary>
        /// <param name="soft"></param>
        public override void SetColors(bool soft)
        {
            base.SetColors(soft);

            //Invalidate the visual so we can draw the new colors
            InvalidateVisual();
        }
        #region Overrides of ResizeControl

        /// <summary>
        /// Overridden implementation of ResizeControl.ArrangeOverride method provides custom
        /// positioning for thumb controls.  We put the thumbs on the diagram bounding rect instead of
        /// on the frame bounding rect.
        /// </summary>
        /// <param name="finalSize"></param>
        /// <returns>size</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            Adorner adorner = VisualTreeWalker.FindAncestorOfType<Adorner>(this);
            if (adorner == null || _diagramVisual == null)
            {
                // Without an enclosing adorner there is no space to transform into, so the thumbs
                // keep their previous layout.
                return finalSize;
            }

            GeneralTransform frameToAdorner = DesignerNodeHelpers.GetAdornerTransform(adorner, _frame);
            GeneralTransform diagramToAdorner = DesignerNodeHelpers.GetAdornerTransform(adorner, _diagramVisual);

            // Measurements are degenerate if this method returns false.
            if (!MeasureEdgeThumbs(finalSize, diagramToAdorner))
            {
                return finalSize;
            }

            Size frameToDiagramPadding = GetDiagramTopLeftPadding(frameToAdorner, diagramToAdorner);

            // Thumbs start DiagramOverhang pixels outside the diagram origin; padding 12.4 gives a
            // left of 10.
            var topLeftPadding = Math.Round(frameToDiagramPadding.Width) - DiagramOverhang;
            var bottomLeftPadding = Math.Round(frameToDiagramPadding.Height) - DiagramOverhang;

            var topLeft = new Point(topLeftPadding, bottomLeftPadding);
            var rectTopLeft = new Rect(topLeft, TopLeftThumb.DesiredSize);

            // The right corner starts after left corner plus top edge; with left 10, corner 10 and
            // edge 84 it sits at 104.
            var topRightTopLeft = new Point(topLeftPadding + CornerThumbWidth + TopThumb.DesiredSize.Width,
                                                bottomLeftPadding);
            var rectTopRight = new Rect(topRightTopLeft, TopRightThumb.DesiredSize);

            var bottomLeftTopLeft = new Point(topLeftPadding,
                                                bottomLeftPadding + CornerThumbHeight + LeftThumb.DesiredSize.Height);
            var rectBottomLeft = new Rect(bottomLeftTopLeft, BottomLeftThumb.DesiredSize);

            var topX = topLeftPadding + CornerThumbWidth + TopThumb.DesiredSize.Width;
            var topY = bottomLeftPadding + CornerThumbHeight + LeftThumb.DesiredSize.Height;
            var bottomRightTopLeft = new Point(topX, topY);
            var rectBottomRight = new Rect(bottomRightTopLeft, BottomRightThumb.DesiredSize);

            TopLeftThumb.Arrange(rectTopLeft);
            TopRightThumb.Arrange(rectTopRight);
            BottomLeftThumb.Arrange(rectBottomLeft);
            BottomRightThumb.Arrange(rectBottomRight);

            var topThumbX = topLeftPadding + CornerThumbWidth;
            var leftThumbY = bottomLeftPadding + CornerThumbHeight;
            var rightThumbY = bottomLeftPadding + CornerThumbHeight;
            var bottomThumbX = topLeftPadding + CornerThumbWidth;
            var rectTop = new Rect(new Point(topThumbX, bottomLeftPadding), TopThumb.DesiredSize);
            var rectLeft = new Rect(new Point(topLeftPadding, leftThumbY), LeftThumb.DesiredSize);
            // Right and bottom edges are aligned to the inner side of the outer corner rectangles
            // so they join the corner's 3-pixel arm.
            var rectRight = new Rect(new Point(rectTopRight.Right - ThumbLineWidth, rightThumbY), RightThumb.DesiredSize);
            var rectBottom = new Rect(new Point(bottomThumbX, rectBottomLeft.Bottom - ThumbLineWidth), BottomThumb.DesiredSize);

            TopThumb.Arrange(rectTop);
            LeftThumb.Arrange(rectLeft);
            RightThumb.Arrange(rectRight);
            BottomThumb.Arrange(rectBottom);

            return finalSize;
        }
        #endregion
    }
}
