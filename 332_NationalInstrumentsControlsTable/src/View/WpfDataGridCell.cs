using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Collections.Generic;
using System.Windows.Controls;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{

    /// <summary>
    /// Contains information pertaining to a cell.
    /// </summary>
    public sealed class WpfDataGridCell : ICell
    {
        /// <summary>
        /// Creates a WpfDataGridCell from a DataGridCell.
        /// </summary>
        /// <param name="dataGridCell">The DataGrid cell.</param>
        /// <param name="dataGridItemsControl">The ItemsControl containing the DataGrid.</param>
        /// <returns>A WPF data grid cell.</returns>
        public static WpfDataGridCell Create(DataGridCell dataGridCell, ItemsControl dataGridItemsControl)
        {
            // A null cell gives a null result instead of a wrapper around nothing.
            return dataGridCell != null
                ? new WpfDataGridCell(dataGridCell, dataGridItemsControl)
                : null;
        }

        private WpfDataGridCell(DataGridCell dataGridCell, ItemsControl dataGridItemsControl)
        {
            DataGridCell = dataGridCell;
            _dataGridItemsControl = dataGridItemsControl;

            // Both row indices are read once here, so later comparisons use the row the cell held
            // when it was wrapped, even if the cell is reused.
            _localRowIndex = DataGridCell.GetLocalRowIndex();
            _globalRowIndex = DataGridCell.GetGlobalRowIndex();
        }

        /// <summary>
        /// Gets the underlying WPF DataGridCell.
        /// </summary>
        public DataGridCell DataGridCell { get; }

        /// <summary>
        /// Gets the ItemsControl containing the DataGrid.
        /// </summary>
        public ItemsControl DataGridItemsControl
        {
            get { return _dataGridItemsControl; }
        }

        /// <summary>
        /// Gets the (virtualized) row index within the DataGrid.
        /// </summary>
        public int LocalRowIndex
        {
            get { return _localRowIndex; }
        }

        /// <summary>
        /// Gets the bounds.
        /// </summary>
        public Rect Bounds
        {
            get
            {
                return GetBounds(DataGridCell);
            }
        }

        /// <summary>
        /// Gets the (potentially out of bounds) calculated visible bounds.
        /// </summary>
        public Rect VisibleBounds
        {
            get
            {
                // This is only used for tables and uneeded for data grids.
                return Bounds;
            }
        }

        /// <summary>
        /// Gets whether or not the cell is selected.
        /// </summary>
        public bool IsSelected
        {
            get { return DataGridCell.IsSelected; }
        }

        /// <summary>
        /// Determines whether the specified cell is different from the current cell.
        /// </summary>
        /// <param name="otherCell">The other cell.</param>
        /// <returns>True if the other cell is different.</returns>
        public bool IsDifferent(ICell otherCell)
        {
            if (otherCell != null)
            {
                // A cell of another ICell type, or null, always counts as different.
                if (otherCell is WpfDataGridCell)
                {
                    // Bounds are compared first because a moved or resized cell is different
                    // whatever its row and column.
                    if (otherCell.Bounds != Bounds)
                        return true;

                    var other = otherCell as WpfDataGridCell;

                    // The global row index is compared because local indices can repeat across
                    // virtualized groups.
                    return other._globalRowIndex != _globalRowIndex
                        || !other.DataGridCell.IsInSameColumnAs(DataGridCell);
                }
            }
            return true;
        }

        private static DataGridCell GetDataGridCell(DataGridCellInfo cellInfo)
        {
            // Cell infos with no column give no cell, and neither does content that has not been
            // generated.
            if (cellInfo.Column == null)
            {
                return null;
            }
            var content = cellInfo.Column.GetCellContent(cellInfo.Item);
            return content == null ? null : (DataGridCell)content.Parent;
        }

        /// <summary>
        /// Gets the bounds list.
        /// </summary>
        public IEnumerable<Rect> ActiveCells
        {
            get
            {
                // Collects selected, editable cells in this cell's column across every grid in the
                // items control, ordered top to bottom by their Y offset relative to this cell.
                return from grid in DataGrids
                       let orderedCells = (from cell in grid.SelectedCells.Select(GetDataGridCell)
                                           where cell.IsInSameColumnAs(DataGridCell) && cell.IsEditable(Column)
                                           orderby cell.GetCellTopLeftCorner(DataGridCell).Y
                                           select cell)
                       from cell in orderedCells
                       select GetBounds(cell);
            }
        }

        private IEnumerable<DataGrid> DataGrids
        {
            get
            {
                // This visual tree search runs on every read, so the result reflects whatever
                // grids exist at that moment.
                return _dataGridItemsControl.FindVisualChildren<DataGrid>();
            }
        }

        private Rect GetBounds(DataGridCell cell)
        {
            return GetBounds(cell, _dataGridItemsControl);
        }

        /// <summary>
        /// Gets the bounds for the cell provided.
        /// </summary>
        /// <param name="cell">The DataGridCell to use for Bounds calculation.</param>
        /// <param name="itemsControl">The ItemsControl to use for Bounds calculation.</param>
        /// <returns>The Bounds for the target cell.</returns>
        public static Rect GetBounds(DataGridCell cell, ItemsControl itemsControl)
        {
            var grid = cell.GetDataGrid();
            if (grid == null)
            {
                // A cell that is not inside a grid gets an empty rectangle.
                return new Rect();
            }

            var frozenWidth = 0.0;
            // Adds up the widths of the leading frozen columns, which are always drawn at the left
            // edge; for example, frozen widths of 40 and 60 give 100.
            for (var i = 0; i < grid.FrozenColumnCount; i++)
            {
                frozenWidth += grid.Columns[i].Width.DisplayValue;
            }

            var x = cell.GetCellTopLeftCorner(itemsControl).X;
            var width = cell.RenderSize.Width;
            // A scrolled column whose left edge falls under the frozen area is clipped to start at
            // that area. With frozenWidth 100, x 70 and width 50, the result is x 100 and width
            // 20.
            if (!cell.Column.IsFrozen && x < frozenWidth)
            {
                width -= frozenWidth - x;
                x = frozenWidth;
                if (width < 1)
                {
                    // Width can be 0 when a column is scrolled out of view,
                    // but the measure and render happened before it was updated
                    // to reflect the change. The bounds should not be empty, so
                    // set width to 1.
                    width = 1;
                }
            }

            return new Rect(x,
                cell.GetCellTopLeftCorner(itemsControl).Y,
                width,
                cell.RenderSize.Height);
        }

        /// <summary>
        /// Gets whether the cell can be edited.
        /// </summary>
        public bool IsEditable
        {
            get { return DataGridCell.IsEditable(Column); }
        }

        /// <summary>
        /// Gets whether the cell is being edited.
        /// </summary>
        public bool IsEditing
        {
            get { return DataGridCell.IsEditing; }
        }

        /// <summary>
        /// Causes the cell to be put in edit mode.
        /// </summary>
        public void BeginEdit()
        {
            DataGridCell.BeginEdit(DataGridCell.Dispatcher);
        }

        /// <summary>
        /// Causes the cell editing mode to be ended.
        /// </summary>
        public void EndEdit()
        {
            // Ends the edit by committing the whole grid's batch edit, not only this cell's edit.
            DataGridCell.GetDataGrid().CommitBatchEdit();
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        public bool HasPopup
        {
            get { return false; }
        }

        /// <summary>
        /// Returns null.
        /// </summary>
        public ICellPopup CreatePopup(ITable table)
        {
            return null;
        }

        /// <summary>
        /// Returns an empty sequence of adorners.
        /// </summary>
        public IEnumerable<CellAdorner> CreateAdorners(ITable table, Point mousePoint)
        {
            return Enumerable.Empty<CellAdorner>();
        }

        /// <summary>
        /// Selects this row exclusively.
        /// </summary>
        public void SelectOnlyThisRow()
        {
            // Without a group view model, neither the table selection nor the grid selection
            // changes.
            if (TableGroupViewModel != null)
            {
                // The table-wide selection is cleared first so rows selected in other groups do
                // not stay selected.
                TableGroupViewModel.TableViewModel.ClearSelection();
                DataGridCell.SelectOnlyThisRow();
            }
        }

        /// <summary>
        /// Gets or sets the value in the cell.
        /// </summary>
        public object Value
        {
            get
            {
                // The local row index is shifted by the group offset to reach the table-wide row.
                // For example, local row 3 with an offset of 10 reads row 13.
                return TableGroupViewModel.TableViewModel.GetValue(
                    Column,
                    LocalRowIndex + TableGroupViewModel.GetGroupOffset());
            }

            // The setter passes no row, so the row the value goes to is decided by the table view
            // model.
            set { TableGroupViewModel.TableViewModel.SetValue(Column, value); }
        }

        /// <summary>
        /// Gets the count of the editable cells.
        /// </summary>
        public int EditableRowCount
        {
            get { return TableGroupViewModel.TableViewModel.EditableRowCount(Column); }
        }


        /// <summary>
        /// Gets or sets the row ranges which are selected at global level.
        /// </summary>
        public System.Collections.Generic.IEnumerable<DataRowRange> SelectedRowRanges { get; set; }

        /// <summary>
        /// Gets the IDataColumn corresponding to cell.
        /// </summary>
        public IDataColumn Column
        {
            get { return DataGridCell.Column.GetDataColumn(); }
        }

        /// <summary>
        /// Gets the ColumnDescriptor of the column.
        /// </summary>
        public ColumnDescriptor ColumnDescriptor
        {
            get { return DataGridCell.Column.GetColumnDescriptor(); }
        }

        /// <summary>
        /// Gets the TableGroupViewModel of the cell.
        /// </summary>
        public TableGroupViewModel TableGroupViewModel
        {
            get
            {
                // Returns null when the cell is not inside a grid or the grid's DataContext is not
                // a TableGroupViewModel.
                return DataGridCell != null && DataGridCell.GetDataGrid() != null
                    ? DataGridCell.GetDataGrid().DataContext as TableGroupViewModel
                    : null;
            }
        }

        /// <summary>
        /// Gets whether or not the cell is part of the column header.
        /// </summary>
        public bool IsColumnHeader
        {
            get { return false; }
        }

        private WpfDataGridBehavior WpfDataGridBehavior
        {
            get
            {
                var grid = DataGridCell.GetDataGrid();
                return grid == null ? null : grid.GetWpfDataGridBehavior();
            }
        }

        /// <summary>
        /// Gets a list of the available values of a step.
        /// </summary>
        public IEnumerable<object> AvailableValues
        {
            get
            {
                // With no behavior attached to the grid, the cell offers no values.
                if (WpfDataGridBehavior == null)
                {
                    return Enumerable.Empty<string>();
                }
                // Uses the global row index captured when the wrapper was created.
                return WpfDataGridBehavior.TableGroupViewModel.TableViewModel.AvailableValues(Column, _globalRowIndex);
            }
        }

        /// <summary>
        /// Causes the cell to receive focus.
        /// </summary>
        public void Focus()
        {
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(DataGridCell), DataGridCell);
        }

        /// <summary>
        /// Casues the cell to receive focus and then move.
        /// </summary>
        /// <param name="direction">The direction to move after receiving focus.</param>
        public void FocusAndMove(FocusNavigationDirection direction)
        {
            // Focus is set on the cell first so that the traversal request starts from this cell.
            FocusManager.SetFocusedElement(FocusManager.GetFocusScope(DataGridCell), DataGridCell);
            DataGridCell.MoveFocus(new TraversalRequest(direction));
        }

        /// <summary>
        /// Finds the cell specified. Should only be called on row headers.
        /// </summary>
        /// <param name="rowIndex">Ignored.</param>
        /// <param name="column">Ignored.</param>
        /// <returns>Returns null.</returns>
        public ICell FindCellInGroup(int rowIndex, IDataColumn column)
        {
            return null;
        }

        /// <summary>
        /// Returns false.
        /// </summary>
        public bool IsInlineEditable()
        {
            return false;
        }

        /// <summary>
        /// Not implemented for WpfDataGridCells.
        /// </summary>
        public Rect RowBounds(bool includeFrozenColumns)
        {
            return new Rect();
        }


        private readonly ItemsControl _dataGridItemsControl;
        private readonly int _localRowIndex;
        private readonly int _globalRowIndex;
    }
}
