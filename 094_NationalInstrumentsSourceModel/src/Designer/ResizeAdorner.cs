using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Controls.Primitives;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Core;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
	/// <summary>
	/// This adorner provides designer thumbs for resizing an control in horizontal, vertical and diagonal directions.
	/// </summary>
	public class ResizeAdorner : Adorner, ISoftSelectionAdorder
	{
		private const double EdgeMoveThumbMargin = -7.0;
		private const double DefaultPadding = -7.0;
		private IResizeAdornerHelper _resizeAdornerHelper;
		private readonly VisualCollection _visualChildren;
		private MoveThumb _bottomLeft;
		private MoveThumb _bottomRight;
		private MoveThumb _topLeft;
		private MoveThumb _topRight;
		private MoveThumb _left;
		private MoveThumb _right;
		private MoveThumb _top;
		private MoveThumb _bottom;

		/// <summary>
		/// Initializes a new instance of the ResizeAdorner class, using the default IResizeAdornerHelper.
		/// </summary>
		/// <param name="adornedElement">The UIElement to adorn.</param>
		/// <param name="softSelect">Whether or not this adorner should be soft-selected (vs hard select).</param>
		public ResizeAdorner(UIElement adornedElement, bool softSelect) : base(adornedElement)
		{
			// When no helper is given, directions come from the model item if it implements
			// IResizableItem, and otherwise all directions are allowed.
			_resizeAdornerHelper = new ResizeAdornerHelper((FrameworkElement)adornedElement);
			_visualChildren = new VisualCollection(this);
			ResizeDirection resizeDirections = ResizeDirection.All;
			IResizableItem resizableItem = DesignerNodeHelpers.GetModelForVisual(adornedElement) as IResizableItem;
			if (resizableItem != null)
			{
				resizeDirections = resizableItem.ResizeDirections;
			}

			Init(softSelect, resizeDirections);
		}

		/// <summary>
		/// Initializes a new instance of the ResizeAdorner class, using the default IResizeAdornerHelper.
		/// </summary>
		/// <param name="adornedElement">The UIElement to adorn.</param>
		/// <param name="softSelect">Whether or not this adorner should be soft-selected (vs hard select).</param>
		/// <param name="directions">The directions that this adorner supports resizing (horizontal, vertical, diagonals)</param>
		public ResizeAdorner(UIElement adornedElement, bool softSelect, ResizeDirection directions)
			: this(adornedElement, softSelect, directions, null)
		{
		}

		/// <summary>
		/// Initializes a new instance of the ResizeAdorner class using a custom IResizeAdornerHelper.
		/// </summary>
		/// <param name="adornedElement">The UIElement to adorn.</param>
		/// <param name="softSelect">Whether or not this adorner should be soft-selected (vs hard select).</param>
		/// <param name="directions">The directions that this adorner supports resizing (horizontal, vertical, diagonals)</param>
		/// <param name="resizeAdornerHelper">A custom IResizeAdornerHelper.  Uses default behavior if this is null</param>
		public ResizeAdorner(UIElement adornedElement, bool softSelect, ResizeDirection directions, IResizeAdornerHelper resizeAdornerHelper)
			: base(adornedElement)
		{
			// A null helper falls back to the default helper for the adorned element. In this
			// constructor the directions are always taken from the caller and never from the
			// model.
			if (resizeAdornerHelper != null)
			{
				_resizeAdornerHelper = resizeAdornerHelper;
			}
			else
			{
				_resizeAdornerHelper = new ResizeAdornerHelper((FrameworkElement)adornedElement);
			}
			_visualChildren = new VisualCollection(this);
			Init(softSelect, directions);
		}

		/// <summary>
		/// Gets the MoveThumb for the TopLeft direction
		/// </summary>
		protected internal MoveThumb TopLeftThumb
		{
			get { return _topLeft; }
		}

		/// <summary>
		/// Gets the MoveThumb for the TopRight direction
		/// </summary>
		protected internal MoveThumb TopRightThumb
		{
			get { return _topRight; }
		}

		/// <summary>
		/// Gets the MoveThumb for the BottomLeft direction
		/// </summary>
		protected internal MoveThumb BottomLeftThumb
		{
			get { return _bottomLeft; }
		}

		/// <summary>
		/// Gets the MoveThumb for the BottomRight direction
		/// </summary>
		protected internal MoveThumb BottomRightThumb
		{
			get { return _bottomRight; }
		}

		/// <summary>
		/// Gets the MoveThumb for the Left direction
		/// </summary>
		protected internal MoveThumb LeftThumb
		{
			get { return _left; }
		}

		/// <summary>
		/// Gets the MoveThumb for the Right direction
		/// </summary>
		protected internal MoveThumb RightThumb
		{
			get { return _right; }
		}

		/// <summary>
		/// Gets the MoveThumb for the Bottom direction
		/// </summary>
		protected internal MoveThumb BottomThumb
		{
			get { return _bottom; }
		}

		/// <summary>
		/// Gets the MoveThumb for the Top direction
		/// </summary>
		protected internal MoveThumb TopThumb
		{
			get { return _top; }
		}

		/// <summary>
		/// Used in a property change animation
		/// </summary>
		/// <param name="transform">Current Transform</param>
		/// <returns>A generic identity transform (i.e. doesn't transform the control at all)</returns>
		public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
		{
			// Returns an identity scale so the adorner does not pick up the adorned element's
			// transform.
			return new ScaleTransform();
		}

		/// <summary>
		/// Gets the number of visual child elements within the collection.
		/// </summary>
		protected override int VisualChildrenCount
		{
			get { return _visualChildren.Count; }
		}

		/// <summary>
		/// Get the requested child, used to traverse the visual tree
		/// </summary>
		/// <param name="index">Index of requested child</param>
		/// <returns>The child at teh given index</returns>
		protected override Visual GetVisualChild(int index)
		{
			return _visualChildren[index];
		}

		/// <summary>
		/// Arrange is called by the layout system - we override it to position our ResizeAdorner
		/// </summary>
		/// <param name="finalSize">Size available for the controls to layout.</param>
		/// <returns>The size of adorner controls.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// Thumbs are placed from the adorned element's visual bounds mapped into this
			// adorner's space, not from finalSize. The returned finalSize is passed through
			// unchanged.
			var visualBoundingRectangle = UIHelpers.GetVisualBoundingRect((FrameworkElement)AdornedElement, this);
			// The corner thumbs all share the top-left thumb's desired size. Every thumb is built
			// at 15x15, so this holds only while BuildResizeThumb keeps them equal.
			double thumbWidth = _topLeft.DesiredSize.Width;
			double thumbHeight = _topLeft.DesiredSize.Height;

			// EdgeMoveThumbMargin is negative, so subtracting it pulls each thumb back toward the
			// element. Example with a 15x15 thumb and left edge at 100: x = 100 - 15 + 7 = 92, so
			// the thumb overlaps the element by 7 units instead of sitting fully outside it.
			_topLeft.Arrange(new Rect(visualBoundingRectangle.Left - thumbWidth - EdgeMoveThumbMargin, visualBoundingRectangle.Top - thumbHeight - EdgeMoveThumbMargin, thumbWidth, thumbHeight));
			// On the right and bottom sides the negative margin is added, which starts the thumb 7
			// units inside the edge. Example with right edge at 200: x = 193, so the thumb spans
			// 193 to 208.
			_topRight.Arrange(new Rect(visualBoundingRectangle.Right + EdgeMoveThumbMargin, visualBoundingRectangle.Top - thumbHeight - EdgeMoveThumbMargin, thumbWidth, thumbHeight));
			_bottomLeft.Arrange(new Rect(visualBoundingRectangle.Left - thumbWidth - EdgeMoveThumbMargin, visualBoundingRectangle.Bottom + EdgeMoveThumbMargin, thumbWidth, thumbHeight));
			_bottomRight.Arrange(new Rect(visualBoundingRectangle.Right + EdgeMoveThumbMargin, visualBoundingRectangle.Bottom + EdgeMoveThumbMargin, thumbWidth, thumbHeight));

			thumbWidth = _left.DesiredSize.Width;
			thumbHeight = _left.DesiredSize.Height;
			// Side thumbs are centred on the element's vertical midpoint. Example with top 0,
			// bottom 50 and height 15: y = 25 - 7.5 = 17.5.
			double leftY = ((visualBoundingRectangle.Top + visualBoundingRectangle.Bottom) / 2.0) - (thumbHeight / 2.0);

			double rightWidth = _right.DesiredSize.Width;
			double rightHeight = _right.DesiredSize.Height;
			double rightY = ((visualBoundingRectangle.Top + visualBoundingRectangle.Bottom) / 2.0) - (rightHeight / 2.0);

			double topWidth = _top.DesiredSize.Width;
			double topHeight = _top.DesiredSize.Height;
			// Top and bottom thumbs are centred on the horizontal midpoint in the same way, using
			// each thumb's own width.
			double topX = ((visualBoundingRectangle.Left + visualBoundingRectangle.Right) / 2.0) - (topWidth / 2.0);

			double bottomWidth = _bottom.DesiredSize.Width;
			double bottomHeight = _bottom.DesiredSize.Height;
			double bottomX = ((visualBoundingRectangle.Left + visualBoundingRectangle.Right) / 2.0) - (bottomWidth / 2.0);

			_left.Arrange(new Rect(visualBoundingRectangle.Left - thumbWidth - EdgeMoveThumbMargin, leftY, thumbWidth, thumbHeight));
			_right.Arrange(new Rect(visualBoundingRectangle.Right + EdgeMoveThumbMargin, rightY, rightWidth, rightHeight));
			_top.Arrange(new Rect(topX, visualBoundingRectangle.Top - topHeight - EdgeMoveThumbMargin, topWidth, topHeight));
			_bottom.Arrange(new Rect(bottomX, visualBoundingRectangle.Bottom + EdgeMoveThumbMargin, bottomWidth, bottomHeight));

			return finalSize;
		}

		private void HandleDragStarted(object sender, DragStartedEventArgs e)
		{
			StartDrag(sender);
		}

		private void HandleDragDelta(object sender, DragDeltaEventArgs args)
		{
			DragDelta(sender);
		}

		private void HandleDragCompleted(object sender, DragCompletedEventArgs e)
		{
			DragCompleted();
		}

		private void StartDrag(object sender)
		{
			// Dragging any handle hard-selects the element first, so the resize applies to the
			// current selection. Other adorners are then hidden until DragCompleted restores them.
			SelectionTool.GetSelectionTool(this).SelectItem((FrameworkElement)AdornedElement, true);
			// This adorner is passed as the one to keep, so its own thumbs stay visible while the
			// others are hidden.
			AdornerManager.GetAdornerManager(this).HideAllAdorners(this, this);
			DesignerUIHelpers.InvalidateVisual(this);

			var direction = DetermineResizeDirection((MoveThumb)sender);

			var parentPanel = DesignerNodeHelpers.GetParentPanel(AdornedElement);
			var parentPanelFE = NationalInstruments.SourceModel.SilverlightSupport.UIPositionExtensions.CurrentPosition(parentPanel);
			// The parent panel's position in model coordinates is passed to the helper so it can
			// map mouse positions into model space.
			var offset = DesignerSurfaceProperties.GetAsModelPosition(parentPanelFE, parentPanel);
			_resizeAdornerHelper.StartDrag(direction, offset);
		}

		private void DragDelta(object sender)
		{
			ResizeDirection direction = DetermineResizeDirection((MoveThumb)sender);
			FrameworkElement myVisualElement = DesignerNodeHelpers.GetSelectableElement((FrameworkElement)this.AdornedElement);
			// The mouse position is taken relative to the selectable element's parent. This
			// assumes that parent is a UIElement; the cast fails otherwise.
			Point currentMousePosition = Mouse.GetPosition((UIElement)myVisualElement.Parent);
			Panel parentPanel = DesignerNodeHelpers.GetParentPanel(AdornedElement);
			
			// If the element has no parent panel, the drag step is skipped and no resize is
			// applied.
			if (parentPanel == null)
			{
				return;
			}

			var parentPanelFE = NationalInstruments.SourceModel.SilverlightSupport.UIPositionExtensions.CurrentPosition(parentPanel);
			var offset = DesignerSurfaceProperties.GetAsModelPosition(parentPanelFE, parentPanel);
			// The panel's minimum size applies to both width and height.
			double minItemWidth = DesignerSurfaceProperties.GetMinElementSize(parentPanel);
			double minItemHeight = DesignerSurfaceProperties.GetMinElementSize(parentPanel);

			// Apply properties from resizable item
			var resizableModelItem = DesignerNodeHelpers.GetNonInheritedInterface<IResizableItem>(AdornedElement);
			// An item's own minimum can only raise the panel minimum, never lower it. Example:
			// panel 10 with item MinWidth 4 gives 10, and with MinWidth 30 gives 30.
			if (resizableModelItem != null)
			{
				minItemWidth = Math.Max(minItemWidth, resizableModelItem.MinWidth);
				minItemHeight = Math.Max(minItemHeight, resizableModelItem.MinHeight);
			}

			_resizeAdornerHelper.DoDragDelta(currentMousePosition, direction, offset, minItemWidth, minItemHeight);
		}

		private void DragCompleted()
		{
			AdornerManager.GetAdornerManager(this).RestoreHiddenAdorners(this);
			DesignerUIHelpers.InvalidateVisual(this);
			// Ends the helper's resize transaction with false. This runs after adorners are
			// restored, so they reappear even though the transaction ends last.
			_resizeAdornerHelper.CompleteTransaction(false);
		}

		private void Init(bool softSelect, ResizeDirection directions)
		{
			// The Z index of 1 keeps the thumbs above siblings at the default index, so they stay
			// clickable over neighbouring elements.
			Canvas.SetZIndex(this, 1);

			// The thumbs must exist before the handlers below are attached and before the
			// direction masks hide some of them.
			CreateResizeThumbs(softSelect);

			this._topLeft.DragDelta += new DragDeltaEventHandler(this.HandleDragDelta);
			this._topRight.DragDelta += new DragDeltaEventHandler(this.HandleDragDelta);
			this._bottomLeft.DragDelta += new DragDeltaEventHandler(this.HandleDragDelta);
			this._bottomRight.DragDelta += new DragDeltaEventHandler(this.HandleDragDelta);
			this._left.DragDelta += new DragDeltaEventHandler(this.HandleDragDelta);
			this._right.DragDelta += new DragDeltaEventHandler(this.HandleDragDelta);
			this._top.DragDelta += new DragDeltaEventHandler(this.HandleDragDelta);
			this._bottom.DragDelta += new DragDeltaEventHandler(this.HandleDragDelta);

			this._topLeft.DragStarted += new DragStartedEventHandler(this.HandleDragStarted);
			this._topRight.DragStarted += new DragStartedEventHandler(this.HandleDragStarted);
			this._bottomLeft.DragStarted += new DragStartedEventHandler(this.HandleDragStarted);
			this._bottomRight.DragStarted += new DragStartedEventHandler(this.HandleDragStarted);
			this._left.DragStarted += new DragStartedEventHandler(this.HandleDragStarted);
			this._right.DragStarted += new DragStartedEventHandler(this.HandleDragStarted);
			this._top.DragStarted += new DragStartedEventHandler(this.HandleDragStarted);
			this._bottom.DragStarted += new DragStartedEventHandler(this.HandleDragStarted);

			this._topLeft.DragCompleted += new DragCompletedEventHandler(this.HandleDragCompleted);
			this._topRight.DragCompleted += new DragCompletedEventHandler(this.HandleDragCompleted);
			this._bottomLeft.DragCompleted += new DragCompletedEventHandler(this.HandleDragCompleted);
			this._bottomRight.DragCompleted += new DragCompletedEventHandler(this.HandleDragCompleted);
			this._left.DragCompleted += new DragCompletedEventHandler(this.HandleDragCompleted);
			this._right.DragCompleted += new DragCompletedEventHandler(this.HandleDragCompleted);
			this._top.DragCompleted += new DragCompletedEventHandler(this.HandleDragCompleted);
			this._bottom.DragCompleted += new DragCompletedEventHandler(this.HandleDragCompleted);

			// Hide the thumbs for the directions this adorner does not support

			if ((directions & ResizeDirection.TopLeft) == 0)
			{
				_topLeft.Opacity = 0.0d;
				_topLeft.IsHitTestVisible = false;
			}
			if ((directions & ResizeDirection.TopRight) == 0)
			{
				_topRight.Opacity = 0.0d;
				_topRight.IsHitTestVisible = false;
			}
			if ((directions & ResizeDirection.BottomLeft) == 0)
			{
				_bottomLeft.Opacity = 0.0d;
				_bottomLeft.IsHitTestVisible = false;
			}
			if ((directions & ResizeDirection.BottomRight) == 0)
			{
				_bottomRight.Opacity = 0.0d;
				_bottomRight.IsHitTestVisible = false;
			}
			if ((directions & ResizeDirection.Left) == 0)
			{
				_left.Opacity = 0.0d;
				_left.IsHitTestVisible = false;
			}
			if ((directions & ResizeDirection.Right) == 0)
			{
				_right.Opacity = 0.0d;
				_right.IsHitTestVisible = false;
			}
			if ((directions & ResizeDirection.Top) == 0)
			{
				_top.Opacity = 0.0d;
				_top.IsHitTestVisible = false;
			}
			if ((directions & ResizeDirection.Bottom) == 0)
			{
				_bottom.Opacity = 0.0d;
				_bottom.IsHitTestVisible = false;
			}

			// Only soft selection plays the fade-in animation. UpdateToHardSelection cancels it.
			if (softSelect)
			{
				DesignerNodeHelpers.ApplyAdornerCreateAnimation(this);
			}
		}

		/// <summary>
		/// Maps a thumb back to the direction it resizes. This is shared by the start and delta
		/// handlers because all eight thumbs use the same handlers. Any thumb that is not one of
		/// the eight throws.
		/// </summary>
		private ResizeDirection DetermineResizeDirection(MoveThumb moveThumb)
		{
			if (moveThumb.Equals(_topLeft))
			{
				return ResizeDirection.TopLeft;
			}

			if (moveThumb.Equals(_top))
			{
				return ResizeDirection.Top;
			}

			if (moveThumb.Equals(_topRight))
			{
				return ResizeDirection.TopRight;
			}

			if (moveThumb.Equals(_right))
			{
				return ResizeDirection.Right;
			}

			if (moveThumb.Equals(_bottomRight))
			{
				return ResizeDirection.BottomRight;
			}

			if (moveThumb.Equals(_bottom))
			{
				return ResizeDirection.Bottom;
			}

			if (moveThumb.Equals(_bottomLeft))
			{
				return ResizeDirection.BottomLeft;
			}

			if (moveThumb.Equals(_left))
			{
				return ResizeDirection.Left;
			}

			throw new InvalidOperationException("Could not determine which direction to resize.");
		}

		private void BuildResizeThumb(ref MoveThumb thumb, Cursor customizedCursor, bool softSelect, ResizeDirection direction)
		{
			// An existing thumb is kept as is, so building a thumb twice adds no duplicate visual
			// child.
			if (thumb != null)
			{
				return;
			}

			// Edge directions get EdgeMoveThumb, while the corners get a plain MoveThumb.
			switch (direction)
			{
				case ResizeDirection.Left:
				case ResizeDirection.Right:
				case ResizeDirection.Top:
				case ResizeDirection.Bottom:
					{
						thumb = new EdgeMoveThumb();
						break;
					}

				default:
					{
						thumb = new MoveThumb();
						break;
					}
			}

			thumb.Width = 15;
			thumb.Height = 15;
			thumb.HardSelected = !softSelect;
			thumb.Cursor = customizedCursor;
			// Thumbs are added in the order CreateResizeThumbs calls for them, and that order
			// defines GetVisualChild indices.
			_visualChildren.Add(thumb);
		}

		private void SetColors(bool soft)
		{
			_bottomLeft.HardSelected = !soft;
			_bottomRight.HardSelected = !soft;
			_topLeft.HardSelected = !soft;
			_topRight.HardSelected = !soft;
			_left.HardSelected = !soft;
			_right.HardSelected = !soft;
			_top.HardSelected = !soft;
			_bottom.HardSelected = !soft;
		}

		private void CreateResizeThumbs(bool softSelect)
		{
			// Opposite corners share a diagonal cursor: top-left and bottom-right use NWSE, and
			// top-right and bottom-left use NESW.
			BuildResizeThumb(ref _topLeft, Cursors.SizeNWSE, softSelect, ResizeDirection.TopLeft);
			BuildResizeThumb(ref _topRight, Cursors.SizeNESW, softSelect, ResizeDirection.TopRight);
			BuildResizeThumb(ref _bottomLeft, Cursors.SizeNESW, softSelect, ResizeDirection.BottomLeft);
			BuildResizeThumb(ref _bottomRight, Cursors.SizeNWSE, softSelect, ResizeDirection.BottomRight);
			BuildResizeThumb(ref _left, Cursors.SizeWE, softSelect, ResizeDirection.Left);
			BuildResizeThumb(ref _right, Cursors.SizeWE, softSelect, ResizeDirection.Right);
			BuildResizeThumb(ref _top, Cursors.SizeNS, softSelect, ResizeDirection.Top);
			BuildResizeThumb(ref _bottom, Cursors.SizeNS, softSelect, ResizeDirection.Bottom);
		}

		/// <summary>
		/// Updates the adorner to hard selection
		/// </summary>
		public void UpdateToHardSelection()
		{
			// The create animation is cancelled before the colours change, so an unfinished
			// fade-in does not leave the thumbs partly transparent.
			DesignerNodeHelpers.CancelAdornerCreateAnimation(this);
			SetColors(false);
		}
	}
}
