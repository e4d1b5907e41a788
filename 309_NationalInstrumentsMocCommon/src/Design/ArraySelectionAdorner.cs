using System.ComponentModel;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    // Written new (ArrayConstantViewModel.GetSelectionVisual news it; the view model turns the standard selection adorner
    // off): the selection tool's selection adorner hosts it over its whole area, and it outlines the array's viewer there.
    /// <summary>
    /// The selection visual of an array constant: the outline of its array viewer, in the selection tool's soft selection
    /// brush until the array is selected, then in its selection brush.
    /// </summary>
    public class ArraySelectionAdorner : Adorner, ISoftSelectionAdorner
    {
        private readonly ArrayConstantViewModel _viewModel;
        private bool _hardSelected;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArraySelectionAdorner"/> class.
        /// </summary>
        /// <param name="viewModel">The array constant's view model.</param>
        /// <param name="arrayBehavior">The array behavior element; the outline is drawn again when it changes.</param>
        /// <param name="viewer">The bound array viewer, the adorned element.</param>
        public ArraySelectionAdorner(ArrayConstantViewModel viewModel, Element arrayBehavior, ArrayLiteralControl viewer)
            : base(viewer)
        {
            // The selection adorner that hosts this visual draws it again when the viewer's bounds change.
            _viewModel = viewModel;
            if (arrayBehavior != null)
            {
                PropertyChangedEventManager.AddHandler(arrayBehavior, (sender, args) => InvalidateVisual(), string.Empty);
            }
        }

        /// <inheritdoc />
        public void UpdateToHardSelection()
        {
            _hardSelected = true;
            InvalidateVisual();
        }

        /// <inheritdoc />
        protected override void OnRender(DrawingContext drawingContext)
        {
            var viewer = AdornedElement;
            var tool = SelectionToolViewModel.GetSelectionTool(viewer);
            if (tool == null || !viewer.IsVisible || viewer.FindCommonVisualAncestor(this) == null)
            {
                return;
            }
            // The outline is drawn where the viewer lies in this visual's space (the selection adorner's), with the
            // stroke thickness the selection tool gives the array's view.
            var bounds = viewer.TransformToVisual(this).TransformBounds(new Rect(viewer.RenderSize));
            double thickness = _viewModel.View != PlatformVisual.NullVisual
                ? SelectionToolViewModel.GetSelectionStrokeThickness(_viewModel.View)
                : 1;
            var pen = new Pen(_hardSelected ? tool.SelectionBrush : tool.SoftSelectionBrush, thickness);
            bounds.Inflate(thickness / 2, thickness / 2);
            drawingContext.DrawRectangle(null, pen, bounds);
        }
    }
}
