using System;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
	/// <summary>
	/// The resize adorner with thick bold thumbs.
	/// </summary>
	public partial class ThickResizeAdorner : ResizeAdorner
	{
		private readonly double _bottomMargin;

		/// <summary>
		/// Feedback adorner constructor.
		/// </summary>
		/// <param name="control">The thing being adorned with the resize hint.</param>
		/// <param name="dragCompletedAction">
		/// Operations to perform when dragging has been completed over the adorner (not when the drag is marked as completed)
		/// </param>
		/// <param name="bottomMargin">The extra area to leave at the bottom for annotation.</param>
		public ThickResizeAdorner(DiagramControl control, Action dragCompletedAction, double bottomMargin)
			: this(control, dragCompletedAction)
		{
			// Stored unscaled; ArrangeOverride multiplies it by the current zoom on every layout
			// pass.
			this._bottomMargin = bottomMargin;

			var strokeThickness = SelectionToolViewModel.GetSelectionStrokeThickness(control);
			// Negative margins push the selection outline outward by its stroke width on all
			// sides; the bottom is also lifted by the zoomed annotation area. For example, a
			// margin of 10 at zoom 2 with stroke 1 gives a bottom of -21.
			SelectionToolViewModel.SetSelectionMargin(control, new Thickness(-strokeThickness, -strokeThickness, -strokeThickness, -(float)bottomMargin * control.ViewModel.EditControl.EditControl.ControlZoomValue - strokeThickness));
		}

		/// <summary>
		/// Feedback adorner constructor.
		/// </summary>
		/// <param name="control">The thing being adorned with the resize hint.</param>
		/// <param name="dragCompletedAction">
		/// Operations to perform when dragging has been completed over the adorner.
		/// </param>
		protected ThickResizeAdorner(DiagramControl control, Action dragCompletedAction)
			: this(control.ViewModel.EditControl.TryGetViewModelForView(control) as IViewElementViewModel, control.ViewModel.EditControl, MakeResizeAdornerOptions(control, control.ViewModel.EditControl.TryGetViewModelForView(control) as IViewElementViewModel))
		{
			DragCompletedAction = dragCompletedAction;
		}

		/// <summary>
		/// Constructs the ResizeAdorner given a resizable element and its EditControl.
		/// </summary>
		/// <param name="adornedItem">The resizable element logical object.</param>
		/// <param name="editControl">The edit control that owns adornedItem.</param>
		/// <param name="options">The options for resizing the element.</param>
		protected ThickResizeAdorner(IViewElementViewModel adornedItem, DesignerEditControlViewModel editControl, ResizeAdornerOptions options)
			: base(adornedItem, editControl, options)
		{
			// Must run before the lookups below, because the three thumb styles come from the XAML
			// resources it loads.
			InitializeComponent();

			var resizeVertical = Resources["ChassisMoveThumbForVerticalResizingStyle"] as Style;
			var resizeHorizontal = Resources["ChassisMoveThumbForHorizontalResizingStyle"] as Style;
			var resizeCorner = Resources["ChassisMoveThumbForCornerResizingStyle"] as Style;

			ResizeControl.BottomThumb.Style = resizeVertical;
			ResizeControl.TopThumb.Style = resizeVertical;
			ResizeControl.RightThumb.Style = resizeHorizontal;
			ResizeControl.LeftThumb.Style = resizeHorizontal;
			ResizeControl.TopLeftThumb.Style = resizeCorner;
			ResizeControl.TopRightThumb.Style = resizeCorner;
			ResizeControl.BottomLeftThumb.Style = resizeCorner;
			ResizeControl.BottomRightThumb.Style = resizeCorner;

			// Full opacity keeps the thumbs always drawn instead of relying on the base adorner's
			// default opacity.
			ResizeControl.LeftThumb.Opacity = 1;
			ResizeControl.RightThumb.Opacity = 1;
			ResizeControl.TopThumb.Opacity = 1;
			ResizeControl.BottomThumb.Opacity = 1;
			ResizeControl.TopLeftThumb.Opacity = 1;
			ResizeControl.TopRightThumb.Opacity = 1;
			ResizeControl.BottomLeftThumb.Opacity = 1;
			ResizeControl.BottomRightThumb.Opacity = 1;
		}

		/// <summary>
		/// Create the options for the resize adorner
		/// </summary>
		protected static ResizeAdornerOptions MakeResizeAdornerOptions(DiagramControl control, IViewElementViewModel adornedItem)
		{
			ResizeAdornerOptions options = new ResizeAdornerOptions();
			options.SoftSelect = true;
			options.Directions = ((ViewElementViewModel)control.ViewModel).ResizeDirections;
			options.ResizeAdornerHelper = new ResizeAdornerHelper(control.ViewModel.EditControl, adornedItem);
			// With a selection tool active, the transparent fill lets the selection outline show
			// through the adorner.
			if (SelectionToolViewModel.GetSelectionTool(adornedItem.EditControl) != null)
			{
				options.FillBrush = Brushes.Transparent;
				options.SoftFillBrush = Brushes.Transparent;
			}
			return options;
		}

		#region Properties

		/// <summary>
		/// When dragging has been completed over the adorner.
		/// </summary>
		public Action DragCompletedAction { get; protected set; }

		/// <summary>
		/// Draggable skinnier resize thumbs on the Chassis, Module, and nested Diagram, indicated with arrows
		/// </summary>
		public virtual float ThumbSkinnyDimension
		{
			get
			{
				return 3f;
			}
		}
		#endregion

		#region Overrides

		/// <inheritdoc />
		protected override void DragCompleted()
		{
			base.DragCompleted();

			if (DragCompletedAction != null)
			{
				DragCompletedAction();
			}
		}

		/// <summary>
		/// Arranges children based on their computed sizes and the size the chassis element is chosen to be.
		/// </summary>
		/// <param name="finalSize">Size of this element.</param>
		/// <returns>Size of this element.</returns>
		protected override Size ArrangeOverride(Size finalSize)
		{
			// Recomputed from the zoom at each arrange so the reserved bottom strip keeps pace
			// with zoom changes.
			double bottomMargin = _bottomMargin * ((DiagramControl)AdornedElement).ViewModel.EditControl.EditControl.ControlZoomValue;
			// Side thumbs are inset by this many units from each corner, leaving room for the
			// corner thumbs, which are squares of this size.
			double basicResizeThumbDistance = 6;

			// An element that is not yet in the visual tree has no bounds to measure, so the
			// thumbs keep their previous arrangement.
			if (((PlatformVisual)AdornedElement).Parent != null)
			{
				var resizeableRect = UIHelpers.GetVisualBoundingRect(AdornedElement, this);
				ResizeControl.LeftThumb.Height = resizeableRect.Height;
				// Math.Max keeps thumb lengths non-negative when the element is smaller than two
				// corner insets plus the bottom margin. For example, a height of 20 with a margin
				// of 10 leaves 20 - 12 - 10 = -2, which becomes 0.
				ResizeControl.LeftThumb.Arrange(new Rect(0, basicResizeThumbDistance, ThumbSkinnyDimension, Math.Max(0, resizeableRect.Height - 2 * basicResizeThumbDistance - bottomMargin)));

				ResizeControl.TopThumb.Width = resizeableRect.Width;
				ResizeControl.TopThumb.Arrange(new Rect(basicResizeThumbDistance, 0, Math.Max(0, resizeableRect.Width - 2 * basicResizeThumbDistance), ThumbSkinnyDimension));

				ResizeControl.RightThumb.Height = resizeableRect.Height;
				ResizeControl.RightThumb.Arrange(new Rect(Math.Max(0, resizeableRect.Width - ThumbSkinnyDimension), basicResizeThumbDistance, ThumbSkinnyDimension, Math.Max(0, resizeableRect.Height - 2 * basicResizeThumbDistance - bottomMargin)));

				ResizeControl.BottomThumb.Width = resizeableRect.Width;
				// The bottom edge sits above the annotation strip, so resizing starts from the
				// visible body, not from the full bounds.
				ResizeControl.BottomThumb.Arrange(new Rect(basicResizeThumbDistance, Math.Max(0, resizeableRect.Height - ThumbSkinnyDimension - bottomMargin), Math.Max(0, resizeableRect.Width - 2 * basicResizeThumbDistance), ThumbSkinnyDimension));

				ResizeControl.TopLeftThumb.Arrange(new Rect(0, 0, basicResizeThumbDistance, basicResizeThumbDistance));
				ResizeControl.TopRightThumb.Arrange(new Rect(Math.Max(0, resizeableRect.Width - basicResizeThumbDistance), 0, basicResizeThumbDistance, basicResizeThumbDistance));
				ResizeControl.BottomLeftThumb.Arrange(new Rect(0, Math.Max(0, resizeableRect.Height - basicResizeThumbDistance - bottomMargin), basicResizeThumbDistance, basicResizeThumbDistance));
				ResizeControl.BottomRightThumb.Arrange(new Rect(Math.Max(0, resizeableRect.Width - basicResizeThumbDistance), Math.Max(0, resizeableRect.Height - basicResizeThumbDistance - bottomMargin), basicResizeThumbDistance, basicResizeThumbDistance));

				// Called only after the thumbs are placed, and only when there is a parent;
				// finalSize is returned either way.
				base.ArrangeOverride(finalSize);
			}
			return finalSize;
		}

		#endregion
	}
}
