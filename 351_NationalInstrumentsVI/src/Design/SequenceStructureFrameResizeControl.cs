using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
	/// <summary>
	/// This control adorns (and resizes and moves) the Sequence Structure Frame
	/// </summary>
	public class SequenceStructureFrameResizeControl : ResizeControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SequenceStructureFrameResizeControl"/> class.
		/// </summary>
		/// <param name="designer">The designer.</param>
		/// <param name="options">The options.</param>
		public SequenceStructureFrameResizeControl(DesignerEditControlViewModel designer, ResizeAdornerOptions options, SequenceStructureFrame frame)
			: base(options, BuildMoveThumb)
		{
			_frame = frame;
			// The frame's diagram visual is resolved once here. Arrangement later compares its
			// position with the frame's own position to find where the handles go.
			_diagramVisual = designer.TryGetVisualForModel(frame.Diagram);
		}

		/// <summary>
		/// Every handle this control builds is a SequenceStructureFrameMoveThumb, so dragging any
		/// handle goes through the frame-specific move behaviour.
		/// </summary>
		private static MoveThumb BuildMoveThumb(ResizeDirections direction, ResizeAdornerOptions options)
		{
			return new SequenceStructureFrameMoveThumb(direction, options);
		}

		/// <summary>
		/// Returns how far the diagram's top-left corner sits from the frame's top-left corner in
		/// adorner coordinates. Example: frame origin (40, 20) and diagram origin (44, 27) give a
		/// padding of 4 by 7.
		/// </summary>
		private Size GetDiagramTopLeftPadding(GeneralTransform frameTransform, GeneralTransform diagramTransform)
		{
			Point framePoint = frameTransform.Transform(new Point(0, 0));
			Point frontDiagramPoint = diagramTransform.Transform(new Point(0, 0));
			
			double width = frontDiagramPoint.X - framePoint.X;
			double height = frontDiagramPoint.Y - framePoint.Y;

			return new Size(width, height);
		}

		/// <summary>
		/// Sets the colors for the border indicating a Activated, Selected, or Executing instrument.
		/// </summary>
		/// <param name="soft"> A bool indicating if the corners should be hidden. 
		/// If the border is being moved, this will be true.</param>
		public override void SetColors(bool soft)
		{
			base.SetColors(soft);
			// The border colours are drawn by this control, so a colour change needs a repaint.
			InvalidateVisual();
		}

		/// <summary>
		/// When overridden in a derived class, positions child elements and determines
		/// a size for a <see cref="T:System.Windows.FrameworkElement" /> derived class.
		/// </summary>
		/// <param name="finalSize">The final area within the parent that this object
		/// should use to arrange itself and its children.</param>
		/// <returns>
		/// The actual size that is used after the element is arranged in layout.
		/// </returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			var adorner = VisualTreeWalker.FindAncestorOfType<Adorner>(this);
			// Until the control sits inside an Adorner there is no coordinate space to place the
			// handles in.
			if (adorner == null)
				return finalSize;

			/// We are doing all of the adorner positioning from inside the adorner.  Basically this means that there is a size
			/// for the adorner that is full sized for where it's drawn, but we have to create our own padding.  We get the padding
			/// by computing the relative transforms of graph and diagram and computing the positions of the corners based on
			/// them.

			var frameTransform = DesignerNodeHelpers.GetAdornerTransform(adorner, _frame);
			var diagramTransform = DesignerNodeHelpers.GetAdornerTransform(adorner, _diagramVisual);

			// When the edge handles cannot be measured against the diagram, the handles keep their
			// previous arrangement.
			if (!MeasureEdgeThumbs(finalSize, diagramTransform))
				return finalSize;

			Size blockDiagramOffset = GetDiagramTopLeftPadding(frameTransform, diagramTransform);

			/// Round values to a whole number and then we subtract 2 so that the sides overlap the thumbs
			var roundedOffsetX = Math.Round(blockDiagramOffset.Width) - DiagramOverhang;
			var roundedOffsetY = Math.Round(blockDiagramOffset.Height) - DiagramOverhang;

			/// First arrange the corners
			var topLeftCornerOrigin = new Point(roundedOffsetX , roundedOffsetY);
			var topLeftCornerLocation = new Rect(topLeftCornerOrigin, TopLeftThumb.DesiredSize);
			// The right corners sit one corner width plus the top edge's width to the right of the
			// left corners, so the top edge handle's desired size sets the frame width here.
			var topRightCornerOrigin = new Point(roundedOffsetX + CornerThumbWidth + TopThumb.DesiredSize.Width, roundedOffsetY);
			var topRightCornerLocation = new Rect(topRightCornerOrigin, TopRightThumb.DesiredSize);
			// In the same way, the left edge handle's height sets the vertical gap between the top
			// and bottom corners.
			var bottomLeftCornerOrigin = new Point(roundedOffsetX, roundedOffsetY + CornerThumbHeight + LeftThumb.DesiredSize.Height);
			var bottomLeftCornerLocation = new Rect(bottomLeftCornerOrigin, BottomLeftThumb.DesiredSize);
			var bottomRightCornerOrigin = new Point(roundedOffsetX + CornerThumbWidth + TopThumb.DesiredSize.Width, roundedOffsetY + CornerThumbHeight + LeftThumb.DesiredSize.Height);
			var bottomRightCornerLocation = new Rect(bottomRightCornerOrigin, BottomRightThumb.DesiredSize);

			TopLeftThumb.Arrange(topLeftCornerLocation);
			TopRightThumb.Arrange(topRightCornerLocation);
			BottomLeftThumb.Arrange(bottomLeftCornerLocation);
			BottomRightThumb.Arrange(bottomRightCornerLocation);

			/// Edge positions are determined by the corners
			var topThumbX = roundedOffsetX + CornerThumbWidth;    /// The corners are 10, but the sides are only 3 (being overlapped to
																  /// make them appear to be 10).  The adornment is drawn based on this
																  /// columns positions so we need to make the top and bottom overlap
																  /// by 7 so that the corners still appear to be 10
			var topThumbY = roundedOffsetY;
			var leftThumbX = roundedOffsetX;
			var leftThumbY = roundedOffsetY + CornerThumbHeight; ;
			// For a 10-wide corner, the right edge starts 3 units inside that corner's right side,
			// which overlaps the corner's line.
			var rightThumbX = topRightCornerLocation.Right - ThumbLineWidth;        /// Overlap right side by 3 too
			var rightThumbY = roundedOffsetY + CornerThumbHeight; ;
			var bottomThumbX = roundedOffsetX + CornerThumbWidth;
			// For the same reason, the bottom edge starts 3 units above the bottom of the
			// bottom-left corner.
			var bottomThumbY = bottomLeftCornerLocation.Bottom - ThumbLineWidth;     /// Overlap bottom by 3 too

			var topRect = new Rect(new Point(topThumbX, topThumbY), TopThumb.DesiredSize);
			var leftRect = new Rect(new Point(leftThumbX, leftThumbY), LeftThumb.DesiredSize);
			var rightRect = new Rect(new Point(rightThumbX, rightThumbY), RightThumb.DesiredSize);
			var bottomRect = new Rect(new Point(bottomThumbX, bottomThumbY), BottomThumb.DesiredSize);

			TopThumb.Arrange(topRect);
			LeftThumb.Arrange(leftRect);
			RightThumb.Arrange(rightRect);
			BottomThumb.Arrange(bottomRect);

			return finalSize;
		}

		readonly SequenceStructureFrame _frame;
		readonly PlatformVisual _diagramVisual;

		internal const int ThumbLineWidth = 3;
		internal const int CornerThumbWidth = 10;
		internal const int CornerThumbHeight = 10;
		private const int DiagramOverhang = 2;
	}
}
