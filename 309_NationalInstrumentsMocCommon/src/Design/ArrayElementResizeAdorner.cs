using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    // Written new (ArrayConstantViewModel.GetSoftSelectAdorners news it): resizes the element an array constant shows in
    // each cell; the cells follow the element's size (ArrayConstantViewModel.CellWidth/CellHeight).
    /// <summary>
    /// Adorner that shows a grab handle at the bottom right of an array constant's first cell; dragging it resizes the
    /// array's element.
    /// </summary>
    public class ArrayElementResizeAdorner : ArrayThumbAdorner
    {
        private IViewElement _element;
        private Size _startSize;
        private Size _size;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayElementResizeAdorner"/> class.
        /// </summary>
        /// <param name="viewModel">The array constant's view model.</param>
        /// <param name="arrayBehavior">The array behavior element of the array constant (the element's own model is what is resized).</param>
        /// <param name="transactionManager">The transaction manager of the array constant.</param>
        /// <param name="viewer">The bound array viewer.</param>
        public ArrayElementResizeAdorner(ArrayConstantViewModel viewModel, Element arrayBehavior, ITransactionManager transactionManager, ArrayLiteralControl viewer)
            : base(viewModel, transactionManager, viewer)
        {
            AddThumb(Cursors.SizeNWSE);
        }

        /// <summary>Gets the array's element model; null while the array has no element.</summary>
        private IViewElement ElementModel => ViewModel.ArrayElementViewModel?.Model as IViewElement;

        /// <inheritdoc />
        protected override Point? GetThumbCenter(Thumb thumb)
        {
            if (ElementModel == null)
            {
                return null;
            }
            var origin = CellsOrigin;
            return new Point(origin.X + Viewer.CellWidth, origin.Y + Viewer.CellHeight);
        }

        /// <inheritdoc />
        protected override void OnDragStarted(Thumb thumb)
        {
            _element = ElementModel;
            _startSize = _element == null ? Size.Empty : new Size(_element.Width, _element.Height);
            _size = _startSize;
        }

        /// <inheritdoc />
        protected override void OnDragDelta(Thumb thumb, double horizontalChange, double verticalChange)
        {
            if (_element == null)
            {
                return;
            }
            // The element keeps a size of at least one unit; the cells preview the size it is dragged to (a cell is the
            // element plus its 1-unit outline on each side).
            _size = new Size(Math.Max(1, _startSize.Width + horizontalChange), Math.Max(1, _startSize.Height + verticalChange));
            Viewer.SetCurrentValue(Controls.Primitives.ArrayViewer.CellWidthProperty, Math.Ceiling(_size.Width + 2));
            Viewer.SetCurrentValue(Controls.Primitives.ArrayViewer.CellHeightProperty, Math.Ceiling(_size.Height + 2));
            InvalidateArrange();
        }

        /// <inheritdoc />
        protected override void OnDragCompleted(Thumb thumb, bool commit)
        {
            var element = _element;
            _element = null;
            if (element == null)
            {
                return;
            }
            if (!commit || _size == _startSize)
            {
                Viewer.SetCurrentValue(Controls.Primitives.ArrayViewer.CellWidthProperty, Math.Ceiling(_startSize.Width + 2));
                Viewer.SetCurrentValue(Controls.Primitives.ArrayViewer.CellHeightProperty, Math.Ceiling(_startSize.Height + 2));
                return;
            }
            EditModel("Resize array element", () =>
            {
                element.Width = (float)_size.Width;
                element.Height = (float)_size.Height;
            });
        }
    }
}
