using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// The states of a row drag in a data grid (see <see cref="DataGridDragBehavior"/>).
    /// </summary>
    public enum DataGridDragState
    {
        /// <summary>A row began to be dragged.</summary>
        DragStarted,

        /// <summary>The dragged row is over a row of the grid.</summary>
        Dragging,

        /// <summary>The drag ended (the button was released, or the capture lost).</summary>
        DragEnded
    }

    /// <summary>
    /// The data of <see cref="DataGridDragBehavior.StateChanged"/>: the state, the dragged row and the row under the pointer.
    /// </summary>
    public class DataGridDragEventArgs : EventArgs
    {
        /// <summary>Initializes a new instance of the <see cref="DataGridDragEventArgs"/> class.</summary>
        /// <param name="state">The state of the drag.</param>
        /// <param name="draggingRow">The row dragged.</param>
        /// <param name="overRow">The row under the pointer, or null.</param>
        public DataGridDragEventArgs(DataGridDragState state, DataGridRow draggingRow, DataGridRow overRow)
        {
            State = state;
            DraggingRow = draggingRow;
            OverRow = overRow;
        }

        /// <summary>Gets the state of the drag.</summary>
        public DataGridDragState State { get; }

        /// <summary>Gets the row dragged.</summary>
        public DataGridRow DraggingRow { get; }

        /// <summary>Gets the row under the pointer, or null.</summary>
        public DataGridRow OverRow { get; }
    }

    /// <summary>
    /// Lets the rows of a data grid be dragged to reorder them: a press on a row followed by a move past the system's
    /// drag distance starts a drag, each move over a row reports that row, and the release ends the drag. The grid's
    /// owner does the reordering in <see cref="StateChanged"/>.
    /// </summary>
    public class DataGridDragBehavior
    {
        private readonly System.Windows.Controls.DataGrid _dataGrid;
        private DataGridRow _pressedRow;
        private Point _pressPoint;
        private DataGridRow _draggingRow;

        /// <summary>Initializes a new instance of the <see cref="DataGridDragBehavior"/> class.</summary>
        /// <param name="dataGrid">The grid whose rows are dragged.</param>
        public DataGridDragBehavior(System.Windows.Controls.DataGrid dataGrid)
        {
            _dataGrid = dataGrid;
            _dataGrid.PreviewMouseLeftButtonDown += HandlePreviewMouseLeftButtonDown;
            _dataGrid.PreviewMouseMove += HandlePreviewMouseMove;
            _dataGrid.PreviewMouseLeftButtonUp += HandlePreviewMouseLeftButtonUp;
            _dataGrid.LostMouseCapture += HandleLostMouseCapture;
        }

        /// <summary>Raised when a drag starts, moves over a row, and ends.</summary>
        public event EventHandler<DataGridDragEventArgs> StateChanged;

        /// <summary>Gets whether a row is being dragged.</summary>
        public bool IsDragging => _draggingRow != null;

        private void HandlePreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press in an editing cell is the cell's own (text selection), not a drag.
            var row = FindRow(e.OriginalSource as DependencyObject);
            _pressedRow = row != null && !row.IsEditing ? row : null;
            _pressPoint = e.GetPosition(_dataGrid);
        }

        private void HandlePreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (e.LeftButton != MouseButtonState.Pressed)
            {
                _pressedRow = null;
                return;
            }
            if (_draggingRow == null)
            {
                if (_pressedRow == null)
                {
                    return;
                }
                var offset = e.GetPosition(_dataGrid) - _pressPoint;
                if (Math.Abs(offset.X) < SystemParameters.MinimumHorizontalDragDistance &&
                    Math.Abs(offset.Y) < SystemParameters.MinimumVerticalDragDistance)
                {
                    return;
                }
                _draggingRow = _pressedRow;
                _pressedRow = null;
                _dataGrid.CaptureMouse();
                RaiseStateChanged(DataGridDragState.DragStarted, null);
                return;
            }
            var overRow = RowAt(e.GetPosition(_dataGrid));
            if (overRow != null)
            {
                RaiseStateChanged(DataGridDragState.Dragging, overRow);
            }
            e.Handled = true;
        }

        private void HandlePreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            _pressedRow = null;
            if (_draggingRow != null)
            {
                EndDrag(RowAt(e.GetPosition(_dataGrid)));
                _dataGrid.ReleaseMouseCapture();
                e.Handled = true;
            }
        }

        private void HandleLostMouseCapture(object sender, MouseEventArgs e)
        {
            if (_draggingRow != null)
            {
                EndDrag(null);
            }
        }

        private void EndDrag(DataGridRow overRow)
        {
            if (_draggingRow == null)
            {
                return;
            }
            RaiseStateChanged(DataGridDragState.DragEnded, overRow);
            _draggingRow = null;
        }

        private void RaiseStateChanged(DataGridDragState state, DataGridRow overRow)
        {
            StateChanged?.Invoke(this, new DataGridDragEventArgs(state, _draggingRow, overRow));
        }

        private DataGridRow RowAt(Point point)
        {
            var hit = _dataGrid.InputHitTest(point) as DependencyObject;
            return FindRow(hit);
        }

        private static DataGridRow FindRow(DependencyObject element)
        {
            while (element != null && !(element is DataGridRow))
            {
                element = element is Visual || element is System.Windows.Media.Media3D.Visual3D ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            return element as DataGridRow;
        }
    }
}
