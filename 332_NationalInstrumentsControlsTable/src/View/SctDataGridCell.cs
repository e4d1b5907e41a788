using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Describes the state of a single SCT element
    /// </summary>
    /// <seealso cref="SctDataGridBehavior" />
    public class SctDataGridCell : ICell
    {
        /// <summary>
        /// Kept privately so the DataGrid property can refuse it once its DataContext is no longer
        /// a TableGroupViewModel.
        /// </summary>
        readonly DataGrid _dataGrid;
        readonly TableIndex _cellIndex;
        /// <summary>
        /// Captured once at construction; ColumnIndex, Column and DataGridColumn index into this
        /// collection rather than the grid's current columns.
        /// </summary>
        readonly NotifyingCollection<DataGridColumn> _columns;

        /// <summary>
        /// Creates a new cell for the specified DataGrid and ScalableConfigurationTableBase,
        /// at the given point.
        /// </summary>
        /// <param name="dataGrid">The current data grid.</param>
        /// <param name="mousePosition">The mouse position.</param>
        /// <param name="sct">The current ScalableConfigurationTableBase.</param>
        public static SctDataGridCell Create(DataGrid dataGrid, Point mousePosition, ScalableConfigurationTableBase sct)
        {
            // A null grid yields no cell rather than an exception, so callers must handle a null
            // result.
            if (dataGrid == null)
            {
                return null;
            }
            return new SctDataGridCell(dataGrid,
                mousePosition,
                sct == null ? null : sct.ItemsControl);
        }

        /// <summary>
        /// Creates a new cell for the specified DataGrid and ScalableConfigurationTableBase, at the
        /// given index.
        /// </summary>
        /// <param name="dataGrid">The current data grid.</param>
        /// <param name="cellIndex">The current cell index.</param>
        /// <param name="sct">The current ScalableConfigurationTableBase.</param>
        public static SctDataGridCell Create(DataGrid dataGrid, TableIndex cellIndex, ScalableConfigurationTableBase sct)
        {
            if (dataGrid == null)
            {
                return null;
            }
            return new SctDataGridCell(dataGrid,
                cellIndex,
                sct == null ? null : sct.ItemsControl);
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SctDataGridCell"/> class.
        /// </summary>
        /// <param name="dataGrid">The current data grid.</param>
        /// <param name="dataGridPoint">The data grid point where the cell is located.</param>
        /// <param name="dataGridItemsControl">The data grid items control.</param>
        protected SctDataGridCell(DataGrid dataGrid, Point dataGridPoint, ItemsControl dataGridItemsControl)
            : this(dataGrid, dataGrid.GetTableIndex(dataGridPoint), dataGridItemsControl)
        {
            // When clicking between the columns and the top of the DataGrid,
            // the row needs to be set as a column header row.
            if (dataGridPoint.Y - dataGrid.ColumnHeaderHeight < 0)
            {
                // Row -1 with a valid column index is what IsColumnHeader tests for, so this turns
                // the cell into a column header cell.
                _cellIndex = new TableIndex(-1, _cellIndex.ColumnIndex);
                // A header cell has no data cell area, so the bounds computed by the chained
                // constructor are discarded.
                Bounds = Rect.Empty;
                VisibleBounds = Rect.Empty;
                // Cleared so LocalRowIndex returns -1, which IsColumnHeader also requires.
                RowViewModel = null;
            }
        }

        /// <summary>
        /// Creates a new instance of the <see cref="SctDataGridCell"/> class.
        /// </summary>
        /// <param name="dataGrid">The current data grid.</param>
        /// <param name="cellIndex">The current cell index.</param>
        /// <param name="dataGridItemsControl">The data grid items control.</param>
        protected SctDataGridCell(DataGrid dataGrid, TableIndex cellIndex, ItemsControl dataGridItemsControl)
        {
            _dataGrid = dataGrid;
            _cellIndex = cellIndex;
            DataGridItemsControl = dataGridItemsControl;
            _columns = dataGrid.Columns;
            // Behavior may be null here; members that dereference it directly assume the grid
            // carries an SCT behavior.
            Behavior = BehaviorHelpers.GetSctDataGridBehavior(dataGrid);
            Table = dataGrid.FindAncestorOfType<ScalableConfigurationTable>();
            // The selection is copied with ToArray, so later selection changes do not alter the
            // rows this cell's Value setter writes to.
            SelectedRowRanges = Behavior?.TableViewModel?.SelectedRowRanges.ToArray()
                ?? Enumerable.Empty<DataRowRange>();
            // Bounds are computed after Table and DataGridItemsControl are set because
            // BoundsOfIndex and VisibleBoundsOfIndex read them.
            Bounds = BoundsOfIndex(dataGrid, _cellIndex);
            VisibleBounds = VisibleBoundsOfIndex(dataGrid, _cellIndex);
            TableGroupViewModel = dataGrid.DataContext as TableGroupViewModel;
            RowViewModel = GetRow(dataGrid, _cellIndex.RowIndex);
        }

        /// <summary>
        /// Returns Rect.Empty when the grid is not one of the table's data grids, since its
        /// position could not be mapped into the table's coordinates.
        /// </summary>
        private Rect BoundsOfIndex(DataGrid dataGrid, TableIndex index)
        {
            try
            {
                // DataGrids is null when no ScalableConfigurationTable ancestor was found.
                if (DataGridItemsControl == null || DataGrids == null || !DataGrids.Contains(dataGrid))
                {
                    return Rect.Empty;
                }
                var bounds = dataGrid.GetBoundsOfIndex(index);
                return TransformBoundsFromDataGridToSct(bounds, dataGrid);
            }
            catch (ArgumentException)
            {
                // An ArgumentException from the bounds lookup or the transform is treated as a
                // cell with no bounds instead of failing construction.
                return Rect.Empty;
            }
        }

        /// <summary>
        /// Only the translation of the transform is applied; scale or rotation in the matrix are
        /// ignored. For example, bounds at (10, 5) in a grid offset by (0, 40) become (10, 45).
        /// </summary>
        private Rect TransformBoundsFromDataGridToSct(Rect bounds, DataGrid dataGrid)
        {
            // The cast assumes the grid is only translated relative to the items control; another
            // transform type would throw InvalidCastException here.
            MatrixTransform transform = (MatrixTransform)dataGrid.TransformToVisual(DataGridItemsControl);
            return new Rect(bounds.Left + transform.Matrix.OffsetX, bounds.Top + transform.Matrix.OffsetY, bounds.Width, bounds.Height);
        }

        private Rect VisibleBoundsOfIndex(DataGrid dataGrid, TableIndex index)
        {
            // Column -1 is let through so the row header column can still get visible bounds,
            // while header rows (row < 0) cannot.
            if (index.RowIndex < 0 || index.ColumnIndex < -1 || Table == null)
            {
                return Rect.Empty;
            }
            Rect unclippedBounds = BoundsOfIndex(dataGrid, index);
            // Rect.Empty is an infinite-sized sentinel, so intersecting it would not give a
            // meaningful result; it is returned unchanged instead.
            if (unclippedBounds == Rect.Empty)
            {
                return Rect.Empty;
            }
            Rect gridBounds = TransformBoundsFromDataGridToSct(dataGrid.GetDescendantBounds(), dataGrid);
            // Clipping to the grid's descendant bounds removes the part of the cell scrolled out
            // of view; the result is Rect.Empty when nothing overlaps.
            return Rect.Intersect(unclippedBounds, gridBounds);
        }

        static TableRowViewModel GetRow(DataGrid dataGrid, int treebleIndex)
        {
            try
            {
                var rowIndexes = dataGrid?.ItemsSource?.Count;
                if (!rowIndexes.HasValue)
                {
                    return null;
                }
                // Also rejects -1, the header row index, so header cells get no row view model.
                if (0 > treebleIndex || treebleIndex >= rowIndexes)
                {
                    return null;
                }
                // Items that are not TableRowViewModel give null rather than an exception.
                return dataGrid.ItemsSource[treebleIndex] as TableRowViewModel;
            }
            catch (ArgumentOutOfRangeException)
            {
                // The collection may throw an ArgumentOutOfRangeException when
                //  the index doesn't exist (swallow it).
                return null;
            }
        }

        /// <summary>
        /// Gets the behavior that defines how this cell is displayed.
        /// </summary>
        protected SctDataGridBehavior Behavior { get; }

        /// <summary>
        /// Gets the row of this instance.
        /// </summary>
        public TableRowViewModel RowViewModel { get; }

        /// <summary>
        /// Gets the index of the column containing this instance.
        /// (Zero-indexed, absolute index.)
        /// </summary>
        public int ColumnIndex
        {
            get { return _cellIndex.ColumnIndex; }
        }

        /// <summary>
        /// Gets the index of the row containing this cell.
        /// (Zero-indexed, relative to the group.)
        /// </summary>
        public int LocalRowIndex
        {
            // -1 marks a header or an out-of-range row and is relied on by IsColumnHeader,
            // RowIndex and SelectOnlyThisRow.
            get { return RowViewModel == null ? -1 : RowViewModel.GetLocalIndex(); }
        }

        /// <summary>
        /// Gets the items control that this instance of a cell requests rendering from.
        /// </summary>
        public ItemsControl DataGridItemsControl { get; }

        /// <summary>
        /// Gets the bounds of this instance.
        /// </summary>
        public Rect Bounds { get; }

        /// <summary>
        /// Gets the displayable region of the cell, or <see cref="Rect.Empty"/> if the cell is hidden.
        /// </summary>
        public Rect VisibleBounds { get; }

        /// <summary>
        /// Gets the is selected.
        /// </summary>
        public bool IsSelected => RowViewModel != null && RowViewModel.IsSelected;

        /// <summary>
        /// Determines whether the specified other cell is different than the current cell.
        /// </summary>
        /// <param name="otherCell">The cell that is being compared to the current cell.</param>
        public bool IsDifferent(ICell otherCell)
        {
            SctDataGridCell otherSctCell = otherCell as SctDataGridCell;
            // Two cells with the same index still differ if their bounds differ, such as after
            // scrolling or resizing.
            return otherSctCell == null
                || otherSctCell._cellIndex != _cellIndex
                || otherSctCell.Bounds != Bounds;
        }

        /// <summary>
        /// Gets the current cell's rectangles in all nested data grids.
        /// </summary>
        public IEnumerable<Rect> ActiveCells
        {
            get
            {
                // ColumnDescriptor indexes _columns without a range check, so the bounds test must
                // run first; short-circuit order matters here.
                if (0 <= _cellIndex.ColumnIndex &&
                    _cellIndex.ColumnIndex < _columns.Count &&
                    !ColumnDescriptor.IsReadOnly &&
                    !IsColumnHeader &&
                    CellButtonViewModel == null &&
                    !BehaviorHelpers.IsInPolymorphicBatch(this))
                {
                    // Zero-sized rectangles come from Rect.Intersect results with no overlap or
                    // from cells scrolled out of view.
                    return ActiveCellsCore().Where(bounds => bounds.Width > 0 && bounds.Height > 0);
                }
                return Enumerable.Empty<Rect>();
            }
        }

        /// <summary>
        /// For every nested grid, yields the bounds of the selected, editable, in-viewport rows in
        /// the column matching this cell's descriptor.
        /// </summary>
        IEnumerable<Rect> ActiveCellsCore()
        {
            foreach (var dataGrid in DataGrids)
            {
                // The column is located by descriptor rather than index because each nested grid
                // can order its columns differently; a missing column gives -1.
                int columnIndex = ActiveColumnIndex(dataGrid);
                if (columnIndex < 0)
                {
                    continue;
                }
                foreach (int rowIndex in ActiveRowIndices(dataGrid, Column))
                {
                    yield return VisibleBoundsOfIndex(dataGrid, new TableIndex(rowIndex, columnIndex));
                }
            }
        }

        /// <summary>
        /// Gets the table that this cell belongs to.
        /// </summary>
        public ScalableConfigurationTable Table { get; }

        /// <summary>
        /// Gets a value indicating whether this cell resides in a frozen column.
        /// </summary>
        public bool IsFrozen => ColumnIndex < DataGrid.FrozenColumnCount;

        IEnumerable<DataGrid> DataGrids => Table?.DataGrids;

        int ActiveColumnIndex(DataGrid dataGrid)
        {
            var currentColumn = dataGrid.Columns.FirstOrDefault(HasOurColumnDescriptor);
            return dataGrid.Columns.IndexOf(currentColumn);
        }

        bool HasOurColumnDescriptor(DataGridColumn column)
        {
            return Equals(BehaviorHelpers.GetColumnDescriptor(column), ColumnDescriptor);
        }

        static IEnumerable<int> ActiveRowIndices(DataGrid dataGrid, IDataColumn column)
        {
            // Compared with false because IsVisible may be nullable, so an unknown visibility
            // still returns rows.
            if (dataGrid.GetSctDataGridBehavior().TableGroupViewModel.IsVisible() == false)
            {
                // the group is not visible, don't return any rows
                return Enumerable.Empty<int>();
            }
            return
                from row in dataGrid.RowsInViewport
                where IsRowSelected(dataGrid, row)
                where IsCellEditable(dataGrid, row.Index, column)
                select row.Index;
        }

        static bool IsRowSelected(DataGrid dataGrid, CellLocation row)
        {
            return dataGrid.SelectedRowRanges.Any(range => range.Contains(row.Index));
        }

        static bool IsCellEditable(DataGrid dataGrid, int treebleIndex, IDataColumn column)
        {
            var rowViewModel = GetRow(dataGrid, treebleIndex);
            return rowViewModel != null && rowViewModel.IsEditable(column);
        }

        /// <summary>
        /// Gets a value indicating whether this instance is editable.
        /// </summary>
        /// <remarks>
        /// True if:
        ///     - has DataGridColumn
        ///     - gets a ColumnDescriptor from it
        ///     - isn't a column header
        ///     - the column isn't read only
        ///     - the row's cell is editable
        ///     - the Behavior is focusable
        /// </remarks>
        public bool IsEditable
        {
            get
            {
                if (DataGridColumn == null || !IsDataGridValid)
                {
                    return false;
                }
                ColumnDescriptor descriptor = BehaviorHelpers.GetColumnDescriptor(DataGridColumn);
                if (descriptor == null || IsColumnHeader || !Behavior.Focusable)
                {
                    return false;
                }
                // The local row index is converted to the grid's own row indexing before the row
                // view model is read.
                var treebleIndex = TableGroupViewModel.LocalToLocalTreebleIndex(LocalRowIndex);
                bool cellIsEditable = IsCellEditable(DataGrid, treebleIndex, descriptor.Column);
                var columnIsEditable = !descriptor.IsReadOnly;
                // Both the column and the individual row cell must allow editing.
                return columnIsEditable && cellIsEditable;
            }
        }

        /// <summary>
        /// Gets the dataGrid for this instance.
        /// </summary>
        public DataGrid DataGrid
        {
            get
            {
                if (IsDataGridValid)
                {
                    return _dataGrid;
                }
                else
                {
                    // Thrown rather than returning a stale grid; check IsDataGridValid before
                    // reading this when the grid may have been rebound.
                    throw new InvalidOperationException("The DataGrid of this cell is no longer valid. This probably happened because the DataGrid was refreshed or changed after this Cell was constructed.");
                }
            }
        }

        private bool IsDataGridValid
        {
            get
            {
                // A rebound or recycled grid loses its TableGroupViewModel DataContext, which is
                // what marks this cell as stale.
                return _dataGrid.DataContext is TableGroupViewModel;
            }
        }

        /// <summary>
        /// Gets the DataGrid column containing the data grid cell represented by this instance.
        /// </summary>
        public DataGridColumn DataGridColumn
        {
            get
            {
                if (0 > _cellIndex.ColumnIndex || _cellIndex.ColumnIndex >= _columns.Count)
                {
                    return null;
                }
                return _columns[_cellIndex.ColumnIndex];
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is in a group header column.
        /// </summary>
        public bool IsColumnHeader
        {
            get
            {
                // All three are needed: a row of -1 with column -1 is the top-left corner, not a
                // column header.
                return LocalRowIndex == -1 && _cellIndex.RowIndex == -1 && _cellIndex.ColumnIndex >= 0;
            }
        }

        /// <summary>
        /// Gets the value that indicates if cell popup exist or not.
        /// </summary>
        public bool HasPopup
        {
            get
            {
                return Behavior.CellHasPopup(this);
            }
        }

        /// <summary>
        /// Creates the popup.
        /// </summary>
        /// <param name="table">The current table.</param>
        public ICellPopup CreatePopup(ITable table)
        {
            return Behavior.CreateCellPopup(table, this);
        }

        /// <summary>
        /// Selects only this row.
        /// </summary>
        public void SelectOnlyThisRow()
        {
            // This function is also called from the RowHeaders so get the Row index explicitly
            // in those cases. This will modify the list of selected rows to contain only
            // this row (clicking on invalid rows removes the selection).

            // For column headers, the selection should not be changed.
            if (IsColumnHeader)
            {
                return;
            }
            var localRowIndex = LocalRowIndex;
            if (localRowIndex >= 0)
            {
                // Skipping a reselect of the single already-selected row avoids raising selection
                // changes for no effect.
                bool alreadyIsSelected = TableViewModel.SelectedRowCount == 1 &&
                                         TableGroupViewModel.SelectedRowRanges.IsSingleIndex() &&
                                         TableGroupViewModel.SelectedRowRanges.First().IsSingleIndex(localRowIndex);

                var groupOffset = TableGroupViewModel.GetGroupOffset();
                // A negative group offset means the group has no place in the table, so the
                // selection is left unchanged.
                if (!alreadyIsSelected && groupOffset >= 0)
                {
                    // Converts from a row inside the group to a row of the whole table; for
                    // example local row 2 in a group starting at 10 is table row 12.
                    var rowIndex = localRowIndex + groupOffset;
                    TableViewModel.SelectIndexOnly(rowIndex);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is being edited.
        /// </summary>
        public bool IsEditing => false;

        TableViewModel TableViewModel => TableGroupViewModel.TableViewModel;

        /// <summary>
        /// Gets or sets the value of this instance.
        /// </summary>
        public object Value
        {
            get
            {
                if (Column == null)
                {
                    return null;
                }
                if (IsColumnHeader)
                {
                    // A header shows the column default because it stands for every row of the
                    // group rather than one row.
                    return Column.DefaultValue;
                }
                return TableViewModel.GetValue(Column, RowIndex);
            }
            set
            {
                if (IsColumnHeader)
                {
                    // Editing a header writes the value to every row of the group, not just the
                    // selected rows.
                    TableViewModel.SetValue(Column, value, GroupRowRange);
                }
                else
                {
                    // Writes to the selection captured when the cell was created, or to any ranges
                    // later assigned to SelectedRowRanges.
                    TableViewModel.SetValue(Column, value, SelectedRowRanges);
                }
            }
        }

        protected int RowIndex
        {
            get
            {
                if (LocalRowIndex >= 0 && TableGroupViewModel != null)
                {
                    // Table-wide index used by TableViewModel; -1 when the cell has no row or
                    // group.
                    return LocalRowIndex + TableGroupViewModel.GetGroupOffset();
                }
                return -1;
            }
        }

        IEnumerable<DataRowRange> GroupRowRange
        {
            get { return new[] { TableGroupViewModel.GroupDescription.RowRange }; }
        }

        /// <summary>
        /// Gets or sets the selected row ranges.
        /// </summary>
        public IEnumerable<DataRowRange> SelectedRowRanges { get; set; }

        /// <summary>
        /// Gets the cell button view model.
        /// </summary>
        public ICellButtonViewModel CellButtonViewModel => RowViewModel?.GetCellValue(Column) as ICellButtonViewModel;

        /// <summary>
        /// Gets the number of rows that can be edited by the column assigned to the cell.  The value will
        /// be 0 if this cell does not have a column assigned.
        /// </summary>
        public int EditableRowCount
        {
            get
            {
                if (Column == null || TableGroupViewModel == null)
                {
                    return 0;
                }
                if (IsColumnHeader)
                {
                    return TableViewModel.EditableRowCount(Column, GroupRowRange);
                }
                return TableViewModel.EditableRowCount(Column);
            }
        }

        /// <summary>
        /// Gets the column represented by the instance.
        /// </summary>
        public IDataColumn Column
        {
            get
            {
                if (0 > _cellIndex.ColumnIndex || _cellIndex.ColumnIndex >= _columns.Count)
                {
                    return null;
                }
                return BehaviorHelpers.GetDataColumn(_columns[_cellIndex.ColumnIndex]);
            }
        }

        /// <summary>
        /// Gets the column descriptor that has been set as the header or <c>null</c> if no column is present.
        /// </summary>
        public ColumnDescriptor ColumnDescriptor
        {
            // Throws ArgumentOutOfRangeException when the column index is out of range, unlike
            // Column and DataGridColumn, which return null.
            get { return BehaviorHelpers.GetColumnDescriptor(_columns[_cellIndex.ColumnIndex]); }
        }

        /// <summary>
        /// Gets the table group view model.
        /// </summary>
        public TableGroupViewModel TableGroupViewModel { get; }

        /// <summary>
        /// Gets the available values that can be selected by the user.
        /// </summary>
        public virtual IEnumerable<object> AvailableValues
        {
            get
            {
                if (Column == null)
                {
                    // Returns an empty sequence rather than null so callers can enumerate without
                    // checking.
                    return Enumerable.Empty<string>();
                }
                // When a header or one of several selected editable rows is edited, the
                // column-wide values are offered since the edit may apply to many rows.
                if (IsColumnHeader || (EditableRowCount > 1 && IsSelected))
                {
                    return Column.AvailableValues;
                }
                if (RowViewModel == null)
                {
                    return Enumerable.Empty<string>();
                }
                return Behavior.TableGroupViewModel.TableViewModel.AvailableValues(Column, RowIndex);
            }
        }

        /// <summary>
        /// Focus this cell as the current cell but don't start editing.
        /// </summary>
        public void Focus()
        {
            if (!IsDataGridValid)
            {
                return;
            }
            if (!_dataGrid.IsKeyboardFocusWithin)
            {
                _dataGrid.Focus();
            }
            if (_cellIndex.RowIndex >= 0 && _cellIndex.ColumnIndex >= 0)
            {
                // When the CurrentCellIndex's RowIndex and ColumnIndex are the same as cell,
                // the control will not update its current cell, but it's current selection will
                // remain on the previous cell.
                // To prevent this, update the current cell to an invalid one first, then update to the new one.
                if (DataGrid.CurrentCellIndex == _cellIndex &&
                    !KeyboardHelpers.IsShiftKeyDown())
                {
                    // Forces a change notification when the same cell is set again, so the grid
                    // moves its selection to it.
                    DataGrid.CurrentCellIndex = TableIndex.Invalid;
                }
                DataGrid.CurrentCellIndex = _cellIndex;
            }
        }

        /// <summary>
        /// Focus this cell as the current cell and move in the direction specified.
        /// </summary>
        /// <param name="direction">The direction to move.</param>
        public void FocusAndMove(FocusNavigationDirection direction)
        {
        }

        /// <summary>
        /// Finds the cell corresponding to the tree containing this cell.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        /// <param name="column">The column.</param>
        /// <returns>
        /// The cell corresponding to the tree containing this cell.
        /// </returns>
        public ICell FindCellInGroup(int rowIndex, IDataColumn column)
        {
            if (!IsDataGridValid || Table == null)
            {
                return null;
            }

            // The descriptor-to-index mapping goes through the behavior because the grid's column
            // order can differ from the model's.
            int dataGridColumnIndex = Behavior.GetDataGridColumnIndex(column);
            return Table.CreateCell(DataGrid, new TableIndex(rowIndex, dataGridColumnIndex));
        }

        /// <summary>
        /// Determines whether this instance is in-line editable.
        /// </summary>
        public bool IsInlineEditable()
        {
            return Behavior.ColumnIsInlineEditable(Column);
        }

        /// <summary>
        /// The bounds of the row containing this cell.
        /// </summary>
        /// <param name="includeFrozenColumns">Whether frozen columns should be considered part of the row.</param>
        public Rect RowBounds(bool includeFrozenColumns)
        {
            if (!IsDataGridValid)
            {
                // default(Rect) is a zero-sized rectangle at the origin, not Rect.Empty, so
                // callers cannot use Rect.Empty to detect this case.
                return default(Rect);
            }
            int treebleIndex = TableGroupViewModel.LocalToLocalTreebleIndex(LocalRowIndex);
            var rowBounds = Behavior.RowBounds(treebleIndex, includeFrozenColumns);
            // Behavior returns grid-relative bounds, so they are moved into the table's
            // coordinates like Bounds.
            return TransformBoundsFromDataGridToSct(rowBounds, DataGrid);
        }
    }
}
