using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using ArrayViewer = NationalInstruments.Controls.Primitives.ArrayViewer;

namespace NationalInstruments.MocCommon.Design
{
    // Written new (ArrayConstantViewModel.GetSoftSelectAdorners news it): widens or narrows an array constant's index editor.
    /// <summary>
    /// Adorner that shows a grab handle on the right edge of an array constant's index editor; dragging it changes the
    /// index editor's width, never below the array behavior's minimum width.
    /// </summary>
    public class ArrayIndexAdorner : ArrayThumbAdorner
    {
        private double _startWidth;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayIndexAdorner"/> class.
        /// </summary>
        /// <param name="viewModel">The array constant's view model.</param>
        /// <param name="transactionManager">The transaction manager of the array constant.</param>
        /// <param name="viewer">The bound array viewer.</param>
        public ArrayIndexAdorner(ArrayConstantViewModel viewModel, ITransactionManager transactionManager, ArrayLiteralControl viewer)
            : base(viewModel, transactionManager, viewer)
        {
            AddThumb(Cursors.SizeWE);
        }

        private double MinimumWidth => ViewModel.Element?.QueryService<IArrayBehavior>().FirstOrDefault()?.IndexEditorMinimumWidth ?? 0;

        /// <inheritdoc />
        protected override Point? GetThumbCenter(Thumb thumb)
        {
            if (Viewer.IndexVisibility != Visibility.Visible)
            {
                return null;
            }
            return new Point(Viewer.IndexEditorWidth, Math.Min(Viewer.CellHeight, Viewer.ActualHeight) / 2);
        }

        /// <inheritdoc />
        protected override void OnDragStarted(Thumb thumb)
        {
            _startWidth = Viewer.IndexEditorWidth;
        }

        /// <inheritdoc />
        protected override void OnDragDelta(Thumb thumb, double horizontalChange, double verticalChange)
        {
            Viewer.SetCurrentValue(ArrayViewer.IndexEditorWidthProperty, Math.Max(MinimumWidth, _startWidth + horizontalChange));
            InvalidateArrange();
        }

        /// <inheritdoc />
        protected override void OnDragCompleted(Thumb thumb, bool commit)
        {
            double width = Viewer.IndexEditorWidth;
            if (!commit || width == _startWidth)
            {
                Viewer.SetCurrentValue(ArrayViewer.IndexEditorWidthProperty, _startWidth);
                return;
            }
            EditModel("Resize array index", () => ViewModel.IndexEditorWidth = width);
        }
    }
}
