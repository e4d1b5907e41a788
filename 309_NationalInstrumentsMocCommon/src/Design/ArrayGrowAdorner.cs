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
    // Written new (ArrayConstantViewModel.GetSoftSelectAdorners news it; 362's older ArrayGrowAdorner, on the older framework's
    // array proxy, is the pattern): grows or shrinks the cells an array constant shows.
    /// <summary>
    /// Adorner that shows grab handles on the right, bottom and bottom right of an array constant's cells; dragging them
    /// changes how many rows and columns the array shows, a whole cell at a time.
    /// </summary>
    public class ArrayGrowAdorner : ArrayThumbAdorner
    {
        private readonly Element _arrayBehavior;
        private readonly Thumb _columnsThumb;
        private readonly Thumb _rowsThumb;
        private readonly Thumb _cornerThumb;
        private int _startRows;
        private int _startColumns;

        /// <summary>
        /// Initializes a new instance of the <see cref="ArrayGrowAdorner"/> class.
        /// </summary>
        /// <param name="viewModel">The array constant's view model.</param>
        /// <param name="arrayBehavior">The array behavior element whose visible rows and columns are edited.</param>
        /// <param name="transactionManager">The transaction manager of the array constant.</param>
        /// <param name="viewer">The bound array viewer.</param>
        public ArrayGrowAdorner(ArrayConstantViewModel viewModel, Element arrayBehavior, ITransactionManager transactionManager, ArrayLiteralControl viewer)
            : base(viewModel, transactionManager, viewer)
        {
            _arrayBehavior = arrayBehavior;
            _columnsThumb = AddThumb(Cursors.SizeWE);
            _rowsThumb = AddThumb(Cursors.SizeNS);
            _cornerThumb = AddThumb(Cursors.SizeNWSE);
        }

        private IArrayBehavior ArrayBehavior => _arrayBehavior as IArrayBehavior;

        /// <inheritdoc />
        protected override Point? GetThumbCenter(Thumb thumb)
        {
            if (ArrayBehavior == null)
            {
                return null;
            }
            var origin = CellsOrigin;
            double right = origin.X + Viewer.VisibleColumns * Viewer.CellWidth;
            double bottom = origin.Y + Viewer.VisibleRows * Viewer.CellHeight;
            if (thumb == _columnsThumb)
            {
                return new Point(right, (origin.Y + bottom) / 2);
            }
            if (thumb == _rowsThumb)
            {
                return new Point((origin.X + right) / 2, bottom);
            }
            return new Point(right, bottom);
        }

        /// <inheritdoc />
        protected override void OnDragStarted(Thumb thumb)
        {
            _startRows = Viewer.VisibleRows;
            _startColumns = Viewer.VisibleColumns;
        }

        /// <inheritdoc />
        protected override void OnDragDelta(Thumb thumb, double horizontalChange, double verticalChange)
        {
            // The preview shows the whole cells the drag reaches; the array always shows at least one.
            if (thumb != _rowsThumb)
            {
                Viewer.SetCurrentValue(ArrayViewer.VisibleColumnsProperty, CellCount(_startColumns, horizontalChange, Viewer.CellWidth));
            }
            if (thumb != _columnsThumb)
            {
                Viewer.SetCurrentValue(ArrayViewer.VisibleRowsProperty, CellCount(_startRows, verticalChange, Viewer.CellHeight));
            }
            InvalidateArrange();
        }

        /// <inheritdoc />
        protected override void OnDragCompleted(Thumb thumb, bool commit)
        {
            int rows = Viewer.VisibleRows;
            int columns = Viewer.VisibleColumns;
            // A cancelled drag puts the model's values back on the viewer; a committed one writes the new ones to the
            // model, whose change reaches the viewer through its bindings.
            var arrayBehavior = ArrayBehavior;
            if (!commit || arrayBehavior == null || (rows == _startRows && columns == _startColumns))
            {
                Viewer.SetCurrentValue(ArrayViewer.VisibleRowsProperty, _startRows);
                Viewer.SetCurrentValue(ArrayViewer.VisibleColumnsProperty, _startColumns);
                return;
            }
            EditModel("Resize array", () =>
            {
                arrayBehavior.VisibleRows = rows;
                arrayBehavior.VisibleColumns = columns;
            });
        }

        private static int CellCount(int startCount, double change, double cellSize)
        {
            if (cellSize <= 0 || double.IsNaN(cellSize))
            {
                return startCount;
            }
            return Math.Max(1, startCount + (int)Math.Round(change / cellSize));
        }
    }
}
