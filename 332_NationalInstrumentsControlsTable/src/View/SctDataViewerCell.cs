using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// A concrete implementation of ICell Intended for use with
    /// SCT DataViewers
    /// </summary>
    public class SctDataViewerCell : ICell
    {
        private readonly DataViewer _dataViewer;
        private readonly TableIndex _cellIndex;
        private readonly NotifyingCollection<DataViewerColumn> _columns;

        /// <summary>
        /// Creates an SctDataViewerCell
        /// </summary>
        public static SctDataViewerCell Create(DataViewer dataViewer, Point mousePosition, ScalableConfigurationTableBase sct)
        {
            if (dataViewer != null)
            {
                return new SctDataViewerCell(dataViewer, mousePosition, sct?.ItemsControl);
            }
            return null;
        }

        /// <summary>
        /// Creates an SctDataViewerCell
        /// </summary>
        public static SctDataViewerCell Create(DataViewer dataViewer, TableIndex cellIndex, ScalableConfigurationTableBase sct)
        {
            return dataViewer != null ? new SctDataViewerCell(dataViewer, cellIndex, sct?.ItemsControl) : null;
        }

        /// <summary>
        /// Constructs an SctDataViewerCell
        /// </summary>
        protected SctDataViewerCell(DataViewer dataViewer, Point dataViewerPoint, ItemsControl dataViewerItemsControl)
            : this(dataViewer, dataViewer.GetTableIndex(dataViewerPoint), dataViewerItemsControl)
        {
            // A point above the bottom of the column header row lands in the header, so the row
            // index is forced to -1 and the row bounds are dropped; IsColumnHeader relies on that
            // -1.
            if (dataViewerPoint.Y - dataViewer.ColumnHeaderHeight < 0)
            {
                // Only the row index is reset; the column index from GetTableIndex is kept so a
                // header cell still knows its column.
                _cellIndex = new TableIndex(-1, _cellIndex.ColumnIndex);
                Bounds = Rect.Empty;
                VisibleBounds = Rect.Empty;
                RowViewModel = null;
            }
        }

        /// <summary>
        /// Constructs an SctDataViewerCell
        /// </summary>
        protected SctDataViewerCell(DataViewer dataViewer, TableIndex cellIndex, ItemsControl dataViewerItemsControl)
        {
            _dataViewer = dataViewer;
            _cellIndex = cellIndex;
            DataViewerItemsControl = dataViewerItemsControl;
            _columns = dataViewer.Columns;
            Behavior = BehaviorHelpers.GetSctDataViewerBehavior(dataViewer);

            // Table may be null when the DataViewer is not inside a ScalableConfigurationTable,
            // and then the bounds, active cells and FindCellInGroup all come out empty or null.
            Table = dataViewer.FindAncestorOfType<ScalableConfigurationTable>();
            // The selected ranges are copied with ToArray when the cell is built, so a later
            // change of selection does not change which rows a Value set writes to.
            SelectedRowRanges = Behavior?.SctViewModel?.SelectedRowRanges.ToArray() ?? Enumerable.Empty<DataRowRange>();

            // Bounds must be computed after DataViewerItemsControl and Table are set, because
            // BoundsOfIndex and VisibleBoundsOfIndex read both.
            Bounds = BoundsOfIndex(dataViewer, _cellIndex);
            VisibleBounds = VisibleBoundsOfIndex(dataViewer, _cellIndex);

            SctGroupViewModel = ((FrameworkElement)dataViewer).DataContext as SctGroupViewModel;
            RowViewModel = GetRow(dataViewer, _cellIndex.RowIndex);
        }

        /// <summary>
        /// Gets the bounds of an index.
        /// </summary>
        private Rect BoundsOfIndex(DataViewer dataViewer, TableIndex index)
        {
            try
            {
                // A DataViewer that is not one of the table's current DataViewers has no place in
                // the table coordinates, so its cells get empty bounds.
                if (DataViewerItemsControl == null || DataViewers == null || !DataViewers.Contains(dataViewer))
                {
                    return Rect.Empty;
                }
                var boundsInTable = dataViewer.GetBoundsOfIndex(index);
                return TransformBoundsFromDataViewerToSct(boundsInTable, dataViewer);
            }
            catch (ArgumentException)
            {
                return Rect.Empty;
            }
        }

        /// <summary>
        /// Only the translation of the transform is applied, so any scale or rotation between the
        /// DataViewer and the ItemsControl is ignored. For example, bounds at (10, 5) with an
        /// offset of (0, 120) become (10, 125).
        /// </summary>
        private Rect TransformBoundsFromDataViewerToSct(Rect bounds, DataViewer dataViewer)
        {
            var transformToBaseTable = (MatrixTransform)((Visual)dataViewer).TransformToVisual(DataViewerItemsControl);
            return new Rect(bounds.Left + transformToBaseTable.Matrix.OffsetX, bounds.Top + transformToBaseTable.Matrix.OffsetY, bounds.Width, bounds.Height);
        }

        private Rect VisibleBoundsOfIndex(DataViewer dataViewer, TableIndex index)
        {
            // A column index of -1 is let through here, unlike a negative row index.
            if (index.RowIndex < 0 || index.ColumnIndex < -1 || Table == null)
            {
                return Rect.Empty;
            }

            var boundsInTable = BoundsOfIndex(dataViewer, index);
            if (boundsInTable == Rect.Empty)
            {
                return Rect.Empty;
            }

            // The cell is clipped to what the DataViewer itself renders, which is its visible area
            // within the table.
            var bounds = TransformBoundsFromDataViewerToSct(PlatformSupport.GetDescendantBounds(dataViewer), dataViewer);
            return Rect.Intersect(boundsInTable, bounds);
        }

        /// <summary>
        /// Returns null for a negative or out-of-range index, for a missing ItemsSource, and for an
        /// item that is not an SctRowViewModel.
        /// </summary>
        private static SctRowViewModel GetRow(DataViewer dataViewer, int treebleIndex)
        {
            try
            {
                var count = dataViewer?.ItemsSource?.Count;
                if (count == null)
                {
                    return null;
                }

                // ItemsSource.Count is compared here as a nullable int, and it was checked for
                // null just above.
                return (treebleIndex < 0 || treebleIndex >= count) ? null : dataViewer.ItemsSource[treebleIndex] as SctRowViewModel;
            }
            catch (ArgumentOutOfRangeException)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the behavior for the sct dataviewer containing this cell
        /// </summary>
        protected SctDataViewerBehavior Behavior { get; }

        /// <summary>
        /// Gets the row view model for the cell
        /// </summary>
        public SctRowViewModel RowViewModel { get; }

        /// <summary>
        /// Gets the localized column index
        /// </summary>
        public int ColumnIndex => _cellIndex.ColumnIndex;

        /// <summary>
        /// Gets the local row index
        /// </summary>
        public int LocalRowIndex => RowViewModel?.GetLocalIndex() ?? -1;

        /// <summary>
        /// The ItemsControl containing the DataViewer
        /// </summary>
        public ItemsControl DataViewerItemsControl { get; }

        /// <summary>
        /// Gets the Bounds of this Cell
        /// </summary>
        public Rect Bounds { get; }

        /// <summary>
        /// Gets the bounds of the part of this Cell that is visible to the user
        /// </summary>
        public Rect VisibleBounds { get; }

        /// <summary>
        /// Gets a value indicating whether the Cell is within the selected row of the SCT
        /// </summary>
        public bool IsSelected => RowViewModel != null && RowViewModel.IsSelected;

        /// <summary>
        /// Returns true if this cell is different from another cell
        /// </summary>
        public bool IsDifferent(ICell otherCell)
        {
            var other = otherCell as SctDataViewerCell;
            // A cell whose bounds moved counts as different even when its index is the same, so a
            // cell that has scrolled to a new position is treated as a new cell.
            return other == null || other._cellIndex != _cellIndex || other.Bounds != Bounds;
        }

        /// <summary>
        /// Gets the active cells
        /// </summary>
        public IEnumerable<Rect> ActiveCells
        {
            get
            {
                // Active cells exist only for a writable data column that has no button and is
                // outside a polymorphic batch, and the column index is range-checked first because
                // ColumnDescriptor is null outside that range.
                if (0 <= _cellIndex.ColumnIndex
                    && _cellIndex.ColumnIndex < _columns.Count
                    && !ColumnDescriptor.IsReadOnly
                    && !IsColumnHeader
                    && CellButtonViewModel == null
                    && !BehaviorHelpers.IsInPolymorphicBatch(this))
                {
                    // Rows outside the visible area give empty or zero-size bounds, and those are
                    // dropped here.
                    return ActiveCellsCore().Where(bounds => bounds.Width > 0 && bounds.Height > 0);
                }

                return Enumerable.Empty<Rect>();
            }
        }

        /// <summary>
        /// Gets the active cells
        /// </summary>
        private IEnumerable<Rect> ActiveCellsCore()
        {
            // The same column is looked up in every DataViewer of the table, so the selection
            // highlight covers all groups and not only this cell's group.
            foreach (var dataViewer in DataViewers ?? Enumerable.Empty<DataViewer>())
            {
                // A DataViewer with no column of this descriptor (-1) has no active cells.
                var activeColumnIndex = ActiveColumnIndex(dataViewer);
                if (activeColumnIndex < 0)
                {
                    continue;
                }
                foreach (var row in ActiveRowIndices(dataViewer, Column))
                {
                    yield return VisibleBoundsOfIndex(dataViewer, new TableIndex(row, activeColumnIndex));
                }
            }
        }

        /// <summary>
        /// Gets the containing SCT.
        /// </summary>
        public ScalableConfigurationTable Table { get; }

        /// <summary>
        /// Indicates whether this cell is frozen or not.
        /// </summary>
        public bool IsFrozen => ColumnIndex < DataViewer.FrozenColumnCount;

        private IEnumerable<DataViewer> DataViewers => Table?.DataViewers;

        private int ActiveColumnIndex(DataViewer dataViewer)
        {
            var active = dataViewer.Columns.FirstOrDefault(HasOurColumnDescriptor);
            return dataViewer.Columns.IndexOf(active);
        }

        private bool HasOurColumnDescriptor(DataViewerColumn column)
        {
            return Equals(BehaviorHelpers.GetColumnDescriptor(column), ColumnDescriptor);
        }

        /// <summary>
        /// Returns all the active treeble indices for the given column on the DataViewer
        /// </summary>
        private static IEnumerable<int> ActiveRowIndices(DataViewer dataViewer, IDataColumn column)
        {
            // A hidden group contributes no rows even when some of its rows are selected.
            return BehaviorHelpers.GetSctDataViewerBehavior(dataViewer).SctGroupViewModel.IsVisible() == false
                ? Enumerable.Empty<int>()
                : dataViewer.RowsInViewport.Where(row => IsRowSelected(dataViewer, row))
                    .Where(row => IsCellEditable(dataViewer, row.Index, column)).Select(row => row.Index);
        }

        private static bool IsRowSelected(DataViewer dataViewer, CellLocation row)
        {
            return dataViewer.SelectedRowRanges.Any(range => range.Contains(row.Index));
        }

        private static bool IsCellEditable(DataViewer dataViewer, int treebleIndex, IDataColumn column)
        {
            var row = GetRow(dataViewer, treebleIndex);
            return row != null && row.IsEditable(column);
        }

        /// <summary>
        /// Gets a value indicating whether this cell is editable
        /// </summary>
        public bool IsEditable
        {
            get
            {
                // This checks validity first, because DataViewer throws once the DataViewer has
                // been replaced.
                if (ViewColumn == null || IsDataViewerValid == false)
                {
                    return false;
                }

                var columnDescriptor = BehaviorHelpers.GetColumnDescriptor(ViewColumn);
                if (columnDescriptor == null || IsColumnHeader || Behavior.Focusable == false)
                {
                    return false;
                }

                // LocalRowIndex is mapped back to a treeble index because IsCellEditable looks up
                // the row by position in ItemsSource.
                var treebleIndex = SctGroupViewModel.LocalToLocalTreebleIndex(LocalRowIndex);
                var cellIsEditable = IsCellEditable(DataViewer, treebleIndex, columnDescriptor.Column);

                return !columnDescriptor.IsReadOnly && cellIsEditable;
            }
        }

        /// <summary>
        /// Gets the DataViewer containing this cell.
        /// </summary>
        public DataViewer DataViewer
        {
            get
            {
                if (IsDataViewerValid)
                {
                    return _dataViewer;
                }

                // This throws instead of returning a stale viewer, so callers that may hold an old
                // cell should check IsDataViewerValid or catch the exception.
                throw new InvalidOperationException("The DataViewer of this cell is no longer valid. This probably happened because the DataViewer was refreshed or changed after this Cell was constructed.");
            }
        }

        /// <summary>
        /// Gets a value indicating whether the _dataviewer on this this is still valid. It could not be valid if something, such as a Refresh, replaced the _dataviewer.
        /// </summary>
        private bool IsDataViewerValid => ((FrameworkElement)_dataViewer).DataContext is SctGroupViewModel;

        /// <summary>
        /// Gets the View Column in this cell.
        /// </summary>
        public DataViewerColumn ViewColumn => IsColumnIndexOfCellIndexWithinBounds() ? _columns[_cellIndex.ColumnIndex] : null;

        /// <summary>
        /// Gets a value indicating whether this Cell is a Column Header.
        /// </summary>
        public bool IsColumnHeader => LocalRowIndex == -1 && _cellIndex.RowIndex == -1 && _cellIndex.ColumnIndex >= 0;

        /// <summary>
        /// Gets a value indicating whether this cell has a popup.
        /// </summary>
        public bool HasPopup => Behavior.CellHasPopup(this);

        /// <summary>
        /// Creates a new popup for this cell
        /// </summary>
        public ICellPopup CreatePopup(IScalableConfigurationTable table)
        {
            return Behavior.CreateCellPopup(table, this);
        }

        /// <summary>
        /// Causes this row to be the only row in the SCT that is selected
        /// </summary>
        public void SelectOnlyThisRow()
        {
            // Don't change the current selection on right click in the column header.
            if (IsColumnHeader)
            {
                return;
            }

            var localRowIndex = LocalRowIndex;
            // A negative index means the cell is not within a row.
            if (localRowIndex < 0)
            {
                return;
            }

            // If this row is already the only selected row, the selection is left alone so that it
            // does not raise change notifications again.
            var alreadySelected = (SctViewModel.SelectedRowCount == 1 && SctGroupViewModel.SelectedRowRanges.IsSingleIndex()
                && SctGroupViewModel.SelectedRowRanges.First().IsSingleIndex(localRowIndex));

            var groupOffset = SctGroupViewModel.GroupOffset;
            // A negative GroupOffset means the group has no defined position, so no global index
            // can be worked out from it.
            if (!alreadySelected && groupOffset >= 0)
            {
                int index = SctGroupViewModel.LocalToGlobalIndex(localRowIndex);
                SctViewModel.SelectIndexOnly(index);
            }
        }

        /// <summary>
        /// Gets a bool indicating whether this cell is currently being edited
        /// </summary>
        public bool IsEditing => false;

        private SctViewModel SctViewModel => SctGroupViewModel.SctViewModel;

        /// <summary>
        /// Gets or sets the cell value. The Value-type will be as specific as
        /// the cell's column allows, and may or may not implement INotifyPropertyChanged.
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
                    return Column.DefaultValue;
                }

                // RowIndex is -1 when the cell has no row or no group.
                return SctViewModel.GetValue(Column, RowIndex);
            }

            set
            {
                if (IsColumnHeader)
                {
                    // Setting the value on a header writes it to every row of the group, while
                    // setting it on a body cell writes it to the rows that were selected when the
                    // cell was built.
                    SctViewModel.SetValue(Column, value, GroupRowRange);
                }
                else
                {
                    SctViewModel.SetValue(Column, value, SelectedRowRanges);
                }
            }
        }

        /// <summary>
        /// Gets the global index of the row the cell is in
        /// </summary>
        protected int RowIndex => LocalRowIndex >= 0 && SctGroupViewModel != null ? SctGroupViewModel.LocalToGlobalIndex(LocalRowIndex) : -1;

        private IEnumerable<DataRowRange> GroupRowRange => new[] { SctGroupViewModel.GroupDescription.RowRange };

        /// <summary>
        /// Gets the selected row ranges
        /// </summary>
        public IEnumerable<DataRowRange> SelectedRowRanges { get; set; }

        /// <summary>
        /// Gets the button view model for this cell
        /// </summary>
        public ICellButtonViewModel CellButtonViewModel => RowViewModel?.GetCellValue(Column) as ICellButtonViewModel;

        /// <summary>
        /// The row count of the cell including the rows the cell spans when selected.
        /// </summary>
        public int EditableRowCount
        {
            get
            {
                if (Column == null || SctGroupViewModel == null)
                {
                    return 0;
                }

                if (IsColumnHeader)
                {
                    return SctViewModel.EditableRowCount(Column, GroupRowRange);
                }

                return SctViewModel.EditableRowCount(Column);
            }
        }

        /// <summary>
        /// Gets the column in the Sct that contains this cell
        /// </summary>
        public IDataColumn Column => IsColumnIndexOfCellIndexWithinBounds() ? BehaviorHelpers.GetDataColumn(_columns[_cellIndex.ColumnIndex]) : null;

        /// <summary>
        /// Gets the ColumnDescriptor in the Sct that contains this cell
        /// </summary>
        public ColumnDescriptor ColumnDescriptor => IsColumnIndexOfCellIndexWithinBounds() ? BehaviorHelpers.GetColumnDescriptor(_columns[_cellIndex.ColumnIndex]) : null;

        /// <summary>
        /// The SctGroupViewModel that contains this cell
        /// </summary>
        public SctGroupViewModel SctGroupViewModel { get; }

        /// <summary>
        /// The available values for a cell
        /// </summary>
        public virtual IEnumerable<object> AvailableValues
        {
            get
            {
                if (Column == null)
                {
                    return Enumerable.Empty<string>();
                }

                // A header or a multi-row selection shows the column-wide value list, because the
                // values allowed in a single row may differ from row to row.
                if (IsColumnHeader || (EditableRowCount > 1 && IsSelected))
                {
                    return Column.AvailableValues;
                }

                if (RowViewModel == null)
                {
                    return Enumerable.Empty<string>();
                }

                return Behavior.SctGroupViewModel.SctViewModel.AvailableValues(Column, RowIndex);
            }
        }

        #region Focus Management

        /// <summary>
        /// Focuses this cell, making it the current cell
        /// </summary>
        public void Focus()
        {
            if (!IsDataViewerValid)
            {
                return;
            }

            if (DataViewer.IsKeyboardFocusWithin == false)
            {
                DataViewer.Focus();
            }

            // Only a real body cell becomes the current cell; a header or an out-of-range index
            // only focuses the DataViewer.
            var foundInDataViewer = _cellIndex.RowIndex >= 0 && _cellIndex.ColumnIndex >= 0;
            if (foundInDataViewer)
            {
                // Need to do this to ensure that CurrentCellIndexChanged triggers
                // PropertyChanged and causes EditController to start edit on this cell.
                if (DataViewer.CurrentCellIndex == _cellIndex && KeyboardHelpers.IsShiftKeyDown() == false)
                {
                    DataViewer.CurrentCellIndex = TableIndex.Invalid;
                }
                DataViewer.CurrentCellIndex = _cellIndex;
            }
        }

        /// <summary>
        /// Moves the keyboard focus in the specified direction
        /// </summary>
        public void FocusAndMove(FocusNavigationDirection direction)
        {
            DataViewer.MoveFocus(new TraversalRequest(direction));
        }

        /// <summary>
        /// Finds a cell with the specified column and row in the smallest enclosing set of rows containing this cell
        /// </summary>
        public ICell FindCellInGroup(int rowIndex, IDataColumn column)
        {
            if (!IsDataViewerValid || Table == null)
            {
                return null;
            }

            // Get the local column index of the current column
            int viewColumnIndex = Behavior.GetViewColumnIndex(column);

            // Get the cell in the current row but in the target column
            return Table.CreateCell(DataViewer, new TableIndex(rowIndex, viewColumnIndex));
        }

        #endregion Focus Management

        #region IInlineEditControl methods

        /// <summary>
        /// Whether the cell supports inline edits.
        /// </summary>
        /// <returns>True if the cell can be edited inside the base control.</returns>
        public bool IsInlineEditable()
        {
            return Behavior.ColumnIsInlineEditable(Column);
        }

        /// <summary>
        /// Returns the row containing this cell. This accounts for group offsets.
        /// </summary>
        public Rect RowBounds(bool includeFrozenColumns)
        {
            if (!IsDataViewerValid)
            {
                // An empty default Rect is returned when the DataViewer has been replaced, so
                // callers get empty bounds instead of an exception.
                return default;
            }

            var treebleIndex = SctGroupViewModel.LocalToLocalTreebleIndex(LocalRowIndex);
            var rowBoundsInTable = BehaviorHelpers.RowBounds(Behavior, treebleIndex, includeFrozenColumns);

            return TransformBoundsFromDataViewerToSct(rowBoundsInTable, DataViewer);
        }

        private bool IsColumnIndexOfCellIndexWithinBounds()
        {
            return _cellIndex.ColumnIndex >= 0 && _cellIndex.ColumnIndex < _columns.Count;
        }

        #endregion IInlineEditControl methods
    }
}
