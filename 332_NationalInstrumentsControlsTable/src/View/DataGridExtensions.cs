using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Reflection;
using NationalInstruments.Core;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Controls.Tables.Model;
using System.Threading;
using System.Windows.Threading;

namespace NationalInstruments.Controls.Tables.View
{
    using DataGrid = System.Windows.Controls.DataGrid;
    using DataGridCellInfo = System.Windows.Controls.DataGridCellInfo;

    /// <summary>
    /// Extension methods for the @(System.Windows.Controls.DataGridCell) class.
    /// </summary>
    public static class DataGridExtensions
    {
        /// <summary>
        /// Gets the row view model that the specified cell belongs to.
        /// </summary>
        /// <param name="dataGridCell">The cell whose row is requested.</param>
        /// <returns>The row view model of the cell.</returns>
        public static SctRowViewModel GetRow(this DataGridCell dataGridCell)
        {
            // Reads the non-public RowDataItem property by reflection. The row item must be an
            // SctRowViewModel, or the cast throws.
            return (SctRowViewModel)dataGridCell.GetType()
                .GetProperty("RowDataItem", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(dataGridCell, null);
        }

        /// <summary>
        /// Gets the local index of the row that the specified cell belongs to.
        /// </summary>
        /// <param name="cell">The cell whose row index is requested.</param>
        /// <returns>The local row index.</returns>
        public static int GetLocalRowIndex(this DataGridCell cell)
        {
            return cell.GetRow().GetLocalIndex();
        }

        /// <summary>
        /// Gets the global index of the row that the specified cell belongs to.
        /// </summary>
        /// <param name="cell">The cell whose row index is requested.</param>
        /// <returns>The global row index.</returns>
        public static int GetGlobalRowIndex(this DataGridCell cell)
        {
            return cell.GetRow().GetGlobalIndex();
        }

        /// <summary>
        /// Determines whether two cells belong to the same data column.
        /// </summary>
        /// <param name="cell">The first cell.</param>
        /// <param name="otherCell">The second cell.</param>
        /// <returns><value>true </value>if both cells share a data column; otherwise, <value>false</value>.</returns>
        public static bool IsInSameColumnAs(this DataGridCell cell, DataGridCell otherCell)
        {
            // A null on either side counts as a different column.
            if (cell == null || otherCell == null)
            {
                return false;
            }

            // Compares the underlying data columns, so two grid columns bound to the same data
            // column count as one.
            return BehaviorHelpers.GetDataColumn(cell.Column) == BehaviorHelpers.GetDataColumn(otherCell.Column);
        }

        /// <summary>
        /// Determines whether the specified cell can edit a cell for the designated column.
        /// </summary>
        /// <param name="cell">The cell initiating the edit.</param>
        /// <param name="column">The column of the cell to potentially edit.</param>
        /// <returns><value>true </value>if the cell is allowed to edit; otherwise, <value>false</value>.</returns>
        public static bool IsEditable(this DataGridCell cell, IDataColumn column)
        {
            // False whenever the cell's DataContext is not an SctRowViewModel.
            return cell.DataContext is SctRowViewModel context &&
                   context.IsEditable(column);
        }

        /// <summary>
        /// Gets the top left corner of the cell relative to the specified visual.
        /// </summary>
        /// <param name="cell">The cell whose position is requested.</param>
        /// <param name="basis">The visual the position is relative to.</param>
        /// <returns>The top left corner of the cell, or the default point if the cell is not in a grid.</returns>
        public static Point GetCellTopLeftCorner(this DataGridCell cell, Visual basis)
        {
            // Returns (0,0) for a cell that is not inside a DataGrid.
            if (cell.GetDataGrid() == null)
            {
                return default(Point);
            }

            // TransformToVisual must return a MatrixTransform here. Only the offsets are read, so
            // any scaling is ignored.
            var transform = (MatrixTransform)cell.TransformToVisual(basis);
            return new Point(transform.Matrix.OffsetX, transform.Matrix.OffsetY);
        }

        /// <summary>
        /// Gets the @(System.Windows.Controls.DataGridCell) described by the specified cell info.
        /// </summary>
        /// <param name="cellInfo">The cell info.</param>
        /// <returns>The cell, or null if it cannot be found.</returns>
        public static DataGridCell GetDataGridCell(this DataGridCellInfo cellInfo)
        {
            if (cellInfo.Column == null)
            {
                return null;
            }

            // GetCellContent returns null when the row has not been generated, for example when it
            // is virtualized off screen.
            var cellContent = cellInfo.Column.GetCellContent(cellInfo.Item);
            if (cellContent != null)
            {
                return (DataGridCell)cellContent.Parent;
            }

            return null;
        }

        /// <summary>
        /// Gets the @(System.Windows.Controls.DataGrid) that contains the specified cell.
        /// </summary>
        /// <param name="cell">The cell.</param>
        /// <returns>The containing grid, or null if there is none.</returns>
        public static DataGrid GetDataGrid(this DataGridCell cell)
        {
            DependencyObject parent = cell;
            while (parent != null)
            {
                // Starts at the cell's parent, so the cell itself is never returned. Gives null
                // once the root of the visual tree is passed.
                parent = VisualTreeHelper.GetParent(parent);
                if (parent is DataGrid)
                {
                    return parent as DataGrid;
                }
            }

            return null;
        }

        /// <summary>
        /// Makes the row of the specified cell the only selected row and focuses the cell.
        /// </summary>
        /// <param name="cell">The cell.</param>
        public static void SelectOnlyThisRow(this DataGridCell cell)
        {
            var grid = cell.GetDataGrid();
            if (grid != null)
            {
                grid.SelectedItems.Clear();
                // The row item is added rather than the cell, so selection is by row.
                grid.SelectedItems.Add(cell.GetRow());
                cell.Focus();
            }
        }

        /// <summary>
        /// Adds the row of the specified cell to the selection and focuses the cell.
        /// </summary>
        /// <param name="cell">The cell.</param>
        public static void AddThisRowToSelection(this DataGridCell cell)
        {
            var grid = cell.GetDataGrid();
            if (grid != null)
            {
                grid.SelectedItems.Add(cell.GetRow());
                cell.Focus();
            }
        }

        /// <summary>
        /// Begins editing the specified cell.
        /// </summary>
        /// <param name="cell">The cell to edit.</param>
        /// <param name="dispatcher">The dispatcher used to start the edit.</param>
        public static void BeginEdit(this DataGridCell cell, Dispatcher dispatcher)
        {
            // Read-only cells are neither selected nor edited here.
            if (cell.IsReadOnly)
            {
                return;
            }

            var grid = cell.GetDataGrid();
            if (!cell.IsSelected)
            {
                // Selection is left unchanged when the cell is already selected.
                cell.SelectOnlyThisRow();
            }

            // Deferred at Input priority so the selection change is processed before focus moves
            // and the edit starts.
            dispatcher.BeginInvoke(DispatcherPriority.Input, new ThreadStart(() =>
            {
                cell.Focus();
                grid.BeginEdit();
            })).IgnoreAwait();
        }

        /// <summary>
        /// Commits the edit of the current cell of the grid and restores the focus to that cell.
        /// </summary>
        /// <param name="grid">The grid.</param>
        public static void CommitBatchEdit(this DataGrid grid)
        {
            var cell = grid.CurrentCell.GetDataGridCell();
            // Acts only when the current cell is realized and in edit mode.
            if (cell == null || !cell.IsEditing)
            {
                return;
            }

            grid.CommitEdit();
            // After the commit, focus leaves the grid and comes back, then returns to the
            // committed cell and moves one cell right. If there is no cell to the right, focus
            // stays on the cell.
            grid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
            grid.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
            cell.Focus();
            cell.MoveFocus(new TraversalRequest(FocusNavigationDirection.Right));
        }
    }
}
