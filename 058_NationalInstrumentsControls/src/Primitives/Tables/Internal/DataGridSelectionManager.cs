using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <summary>
    /// Selection is kept as a list of Int32Rect in cell units, where Width and Height are inclusive
    /// spans: a rect with X 2, Width 0 covers column 2 only, and X 2, Width 3 covers columns 2
    /// through 5.
    /// </summary>
    internal class DataGridSelectionManager
    {
        /// <summary>
        /// After Select runs CleanupOverlappingSelectedBounds, no two rects in this list overlap,
        /// and the last entry is the range most recently added by a mouse action; CellMouseOver and
        /// shift clicks rely on that order when they remove the last entry.
        /// </summary>
        private readonly List<Int32Rect> _selection = new List<Int32Rect>();
        /// <summary>
        /// Snapshot taken before each change, so OnSelectedCellIndicesChanged can report what was
        /// added and what was removed.
        /// </summary>
        private readonly List<Int32Rect> _previousSelection = new List<Int32Rect>();

        private readonly ITabularCellContentProvider _contentProvider;
        /// <summary>
        /// Cell the drag currently ends on. Null means the last mouse action did not add a range,
        /// for example a ctrl toggle that deselected.
        /// </summary>
        private TableIndex? _activeSelectedCellIndex;
        private TableIndex? _selectionStartCellIndex;
        /// <summary>
        /// Start and end of the last finished mouse selection. A later shift click starts from this
        /// start cell, and clicking again on the end cell clears the selection.
        /// </summary>
        private TableIndex? _prevSelectionStartCellIndex;
        private TableIndex? _prevSelectionEndCellIndex;

        private TabularView _tabularView;

        /// <summary>
        /// Set by SelectCell once it has taken the snapshot, so Select keeps it.
        /// </summary>
        private bool _isPreviousSelectionStored;

        public event EventHandler<SelectedCellIndicesChangedEventArgs> SelectedCellIndicesChanged;

        public DataGridSelectionManager(ITabularCellContentProvider contentProvider, bool allowEmptySelection)
        {
            _contentProvider = contentProvider;
            AllowEmptySelection = allowEmptySelection;
        }

        public TabularView TargetTabularView
        {
            get { return _tabularView; }
            // Handlers are detached from the old view before attaching to the new one, so a
            // replaced view stops driving this selection.
            set
            {
                if (_tabularView != null)
                {
                    _tabularView.ViewportMouseDown -= HandleCellMouseDown;
                    _tabularView.ViewportMouseMove -= HandleViewportMouseMove;
                    _tabularView.PreviewMouseUp -= HandleTabularViewPreviewMouseUp;
                    _tabularView.IsVisibleChanged -= HandleTabularViewIsVisibleChanged;
                    _tabularView.KeyDown -= HandleTabularViewKeyDown;
                }
                _tabularView = value;
                if (_tabularView != null)
                {
                    _tabularView.ViewportMouseDown += HandleCellMouseDown;
                    _tabularView.ViewportMouseMove += HandleViewportMouseMove;
                    _tabularView.PreviewMouseUp += HandleTabularViewPreviewMouseUp;
                    _tabularView.IsVisibleChanged += HandleTabularViewIsVisibleChanged;
                    _tabularView.KeyDown += HandleTabularViewKeyDown;
                }
            }
        }
        DataGridSelectionMode _selectionMode;
        public DataGridSelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                if (_selectionMode == value)
                {
                    return;
                }

                _selectionMode = value;

                // With SelectionUnit None nothing can be selected, so any leftover selection is
                // dropped.
                if (SelectionUnit == DataGridSelectionUnit.None)
                {
                    ClearSelection();
                }

                // Going to Single keeps only the top-most range, or the left-most for FullColumn,
                // and shrinks it to its corner cell. For example, rects at Y 5 and Y 2 leave the
                // single cell at the rect with Y 2.
                if (_selectionMode == DataGridSelectionMode.Single && HasSelection)
                {
                    var boundsToKeep = _selection.OrderBy(SelectionUnit == DataGridSelectionUnit.FullColumn ? (Func<Int32Rect, int>)(bounds => bounds.X) : bounds => bounds.Y).First();

                    StorePreviousSelection();
                    _selection.Clear();
                    _selection.Add(new Int32Rect(boundsToKeep.X, boundsToKeep.Y, 0, 0));
                    TargetTabularView?.InvalidateViewportRender();
                }
            }
        }

        public DataGridSelectionUnit SelectionUnit { get; set; }


        public bool HasSelection
        {
            get { return _selection.Count > 0; }
        }

        /// <summary>
        /// Under FullRow or FullColumn, only the row or column index counts, so any cell in a
        /// selected row or column reports true.
        /// </summary>
        public bool IsCellSelected(TableIndex cellIndex)
        {
            bool IsSelected;
            switch (SelectionUnit)
            {
                case DataGridSelectionUnit.Cell:
                    IsSelected = _selection.Any(bounds => Contains(bounds, cellIndex));
                    break;
                case DataGridSelectionUnit.FullRow:
                    IsSelected = IsRowSelected(_selection, cellIndex.RowIndex);
                    break;
                case DataGridSelectionUnit.FullColumn:
                    IsSelected = IsColumnSelected(_selection, cellIndex.ColumnIndex);
                    break;
                case DataGridSelectionUnit.None:
                    IsSelected = false;
                    break;
                default:
                    throw ExceptionBuilderBase.InvalidOperation("Unknown selection unit: " + SelectionUnit);
            }

            return IsSelected;
        }

        public bool IsRowSelected(int rowIndex)
        {
            return SelectionUnit == DataGridSelectionUnit.FullRow && IsRowSelected(_selection, rowIndex);
        }

        private static bool IsRowSelected(IEnumerable<Int32Rect> selection, int rowIndex)
        {
            return selection.Any(bounds => ContainsRow(bounds, rowIndex));
        }

        private bool IsExactlyOneRowSelected
        {
            get
            {
                //Enumerating rows works for full row selection, using take 2 since exactly one row is all we care about
                return SelectionUnit == DataGridSelectionUnit.FullRow && GetSelectedRows().Take(2).Count() == 1;
            }
        }

        public bool IsColumnSelected(int columnIndex)
        {
            return SelectionUnit == DataGridSelectionUnit.FullColumn && IsColumnSelected(_selection, columnIndex);
        }

        private static bool IsColumnSelected(IEnumerable<Int32Rect> selection, int columnIndex)
        {
            return selection.Any(bounds => ContainsColumn(bounds, columnIndex));
        }

        public IEnumerable<int> GetSelectedColumns()
        {
            return GetSelectedColumns(_selection);
        }

        public IEnumerable<Range<int>> GetSelectedColumnRanges()
        {
            return GetDimensionRanges(_selection, Left, Right);
        }

        private static IEnumerable<int> GetSelectedColumns(IEnumerable<Int32Rect> selection)
        {
            foreach (var columnRange in GetDimensionRanges(selection, Left, Right))
            {
                // A rect with Width int.MaxValue - X ends on int.MaxValue; the explicit break
                // stops columnIndex++ from wrapping around to int.MinValue and looping forever.
                for (int columnIndex = columnRange.Minimum; columnIndex <= columnRange.Maximum; columnIndex++)
                {
                    yield return columnIndex;
                    if (columnIndex == int.MaxValue)
                    {
                        break;
                    }
                }
            }
        }

        public IEnumerable<int> GetSelectedRows()
        {
            return GetSelectedRows(_selection);
        }

        public IEnumerable<Range<int>> GetSelectedRowRanges()
        {
            return GetDimensionRanges(_selection, Top, Bottom);
        }

        private static IEnumerable<int> GetSelectedRows(IEnumerable<Int32Rect> selection)
        {
            foreach (var rowRange in GetDimensionRanges(selection, Top, Bottom))
            {
                for (int rowIndex = rowRange.Minimum; rowIndex <= rowRange.Maximum; rowIndex++)
                {
                    yield return rowIndex;
                    if (rowIndex == int.MaxValue)
                    {
                        break;
                    }
                }
            }
        }

        public IEnumerable<TableIndex> GetSelectedCells()
        {
            return GetSelectedCells(_selection);
        }

        /// <summary>
        /// Yields each cell row by row. A cell covered by two overlapping rects is yielded twice;
        /// the stored selection has no overlaps, but the added and removed lists passed in by
        /// OnSelectedCellIndicesChanged are not cleaned up and may overlap.
        /// </summary>
        private IEnumerable<TableIndex> GetSelectedCells(List<Int32Rect> selection)
        {
            // sort explicitly, the next step assumes the selection is ordered
            if (selection.Count == 0) { yield break; }
            // Sort works in place, so the live selection is copied first. A list passed in by the
            // caller is sorted in place.
            if (selection == _selection)// if we are sorting the internal selection, copy it and sort the copy
            {
                selection = new List<Int32Rect>(_selection);
            }
            selection.Sort(TopComparer.Instance);
            // go through bounds one at a time and yield cell indeces in them.
            // Could also use hashset to avoid returning the same index in intersecting bounds, but assuming performance is more important than workload
            // Assumes that the bounds are ordered by Top
            var currentRowIndex = 0;
            var boundsContainingCurrentRow = new List<Int32Rect>();
            for (int i = 0; i < selection.Count; i++)
            {
                // Jumps ahead when the next rect starts below the row reached so far. For example,
                // after rows 0 to 1, a rect at Y 5 moves straight to row 5.
                currentRowIndex = Math.Max(currentRowIndex, selection[i].Y);

                boundsContainingCurrentRow.Add(selection[i]);

                // Stays inside the loop while any rect still covers currentRowIndex. New rects
                // that start on this row are pulled in by the inner loop, so each rect is handled
                // once.
                while (boundsContainingCurrentRow.Count > 0)
                {
                    while ((i + 1) < selection.Count && currentRowIndex == selection[i + 1].Y)
                    {
                        boundsContainingCurrentRow.Add(selection[++i]);
                    }

                    foreach (int columnIndex in GetSelectedColumns(boundsContainingCurrentRow.OrderBy(Left)))
                    {
                        yield return new TableIndex(currentRowIndex, columnIndex);
                    }
                    if (currentRowIndex == int.MaxValue)
                    {
                        // If the max row is selected, moving on to the next row would overflow, so stop here
                        break;
                    }
                    // we are done with all the rects containing this row, remove the ones that don't contain the next one so we don't waste time checking all the rects on the next row
                    currentRowIndex++;
                    // Bottom is Y + Height, which is inclusive, so a rect is dropped only once
                    // currentRowIndex is past its last row. For example, Y 2 with Height 1 covers
                    // rows 2 and 3 and is dropped at row 4.
                    ListHelper.RemoveWhere(boundsContainingCurrentRow, bounds => currentRowIndex > bounds.Y + bounds.Height);
                }
            }
        }

        /// <summary>
        /// Merges rect spans on one axis into sorted ranges that do not overlap. Touching spans are
        /// joined as well: 0..2 and 3..5 become 0..5, while 0..2 and 4..5 stay apart. An empty
        /// input yields nothing.
        /// </summary>
        private static IEnumerable<Range<int>> GetDimensionRanges(IEnumerable<Int32Rect> selection, Func<Int32Rect, int> getRangeStart, Func<Int32Rect, int> getRangeEnd)
        {
            int? currentRangeStart = null;
            int currentRangeEnd = int.MinValue;
            foreach (Int32Rect bounds in selection.OrderBy(getRangeStart))
            {
                int boundsRangeStart = getRangeStart(bounds);
                if (currentRangeStart != null && boundsRangeStart > currentRangeEnd + 1)
                {
                    yield return new Range<int>(currentRangeStart.Value, currentRangeEnd);
                    currentRangeStart = null;
                }
                if (currentRangeStart == null)
                {
                    currentRangeStart = boundsRangeStart;
                }
                currentRangeEnd = Math.Max(currentRangeEnd, getRangeEnd(bounds));
            }

            if (currentRangeStart != null)
            {
                yield return new Range<int>(currentRangeStart.Value, currentRangeEnd);
            }
        }

        /// <summary>
        /// The Subtract pairs give the cells that differ between the two snapshots; nothing is
        /// raised when they match.
        /// </summary>
        private void OnSelectedCellIndicesChanged()
        {
            if (SelectedCellIndicesChanged == null)
            {
                return;
            }

            var selection = _selection.ToList();
            var previousSelection = _previousSelection.ToList();

            var addedSelection = Subtract(selection, previousSelection);
            var removedSelection = Subtract(previousSelection, selection);

            // Returns early when the cells are the same, even if the rects are split differently.
            if (addedSelection.Count == 0 && removedSelection.Count == 0)
            {
                return;
            }

            // Two dimensional bounds are unnecessary to get added and removed selections for column and row selection. Instead just compare horizontal and vertical ranges of indices
            var columnSelection = GetDimensionRanges(_selection, Left, Right)
                .Select(range => new Int32Rect(range.Minimum, 0, range.Maximum - range.Minimum, 0)).ToList();
            var storedColumnSelection = GetDimensionRanges(_previousSelection, Left, Right)
                .Select(range => new Int32Rect(range.Minimum, 0, range.Maximum - range.Minimum, 0)).ToList();

            var addedColumnSelection = Subtract(columnSelection, storedColumnSelection);
            var removedColumnSelection = Subtract(storedColumnSelection, columnSelection);

            var rowSelection = GetDimensionRanges(_selection, Top, Bottom)
                .Select(range => new Int32Rect(0, range.Minimum, 0, range.Maximum - range.Minimum)).ToList();
            var storedRowSelection = GetDimensionRanges(_previousSelection, Top, Bottom)
                .Select(range => new Int32Rect(0, range.Minimum, 0, range.Maximum - range.Minimum)).ToList();

            var addedRowSelection = Subtract(rowSelection, storedRowSelection);
            var removedRowSelection = Subtract(storedRowSelection, rowSelection);

            var eventArgs = new SelectedCellIndicesChangedEventArgs(
                GetSelectedCells(addedSelection),
                GetSelectedRows(addedRowSelection),
                GetSelectedColumns(addedColumnSelection),
                GetSelectedCells(removedSelection),
                GetSelectedRows(removedRowSelection),
                GetSelectedColumns(removedColumnSelection));

            SelectedCellIndicesChanged?.Invoke(this, eventArgs);
        }

        private void HandleTabularViewPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only finishes a drag that this manager started by capturing the mouse.
            if (SelectionUnit == DataGridSelectionUnit.None || !IsMouseCaptured) { return; }

            ReleaseMouseCapture();

            CellMouseUp();
        }

        private void HandleViewportMouseMove(object sender, TableCellEventArgs e)
        {
            if (SelectionUnit == DataGridSelectionUnit.None) { return; }
            // Clamped so that dragging outside the grid extends the selection to the edge instead
            // of to an index that does not exist.
            var cellIndex = CoerceToViewport(e.CellIndex);

            if (IsMouseCaptured)
            {
                CellMouseOver(cellIndex, KeyboardHelpers.IsCtrlKeyDown());
            }
        }

        private void HandleTabularViewIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // On full column or full row selection mode, clicking on an inactive tab will allow mouse capture to stick around until the mouse is clicked again somewhere
            if (!_tabularView.IsVisible)
            {
                ReleaseMouseCapture();
            }
        }

        private void HandleTabularViewKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            if (keyEventArgs.KeyboardDevice.Modifiers == ModifierKeys.Control
                && keyEventArgs.Key == Key.A
                && SelectionUnit != DataGridSelectionUnit.None
                && SelectionMode != DataGridSelectionMode.Single
                && _contentProvider.Rows > 0
                && _contentProvider.Columns > 0)
            {
                // Ctrl+A selects from the first cell to the last. It is skipped for Single mode
                // and for an empty grid, where Rows - 1 would be -1.
                Select(new[] { new TableIndex(0, 0) }, new[] { new TableIndex(_contentProvider.Rows - 1, _contentProvider.Columns - 1) });
                keyEventArgs.Handled = true;
            }
        }

        private TableIndex CoerceToViewport(TableIndex index)
        {
            // Without a content provider there are no extents to clamp to, so the index is passed
            // on unchanged.
            if (TargetTabularView.TabularCellContentProvider == null) { return index; }
            return new TableIndex(
                MathUtility.Clamp(index.RowIndex, 0, TargetTabularView.TabularCellContentProvider.Rows - 1),
                MathUtility.Clamp(index.ColumnIndex, 0, TargetTabularView.TabularCellContentProvider.Columns - 1));
        }

        private void HandleCellMouseDown(object sender, TableCellEventArgs e)
        {
            HandleCellMouseDown(e, KeyboardHelpers.IsShiftKeyDown(), KeyboardHelpers.IsCtrlKeyDown());
        }
        internal void HandleCellMouseDown(TableCellEventArgs e, bool isShiftKeyDown, bool isCtrlKeyDown)
        {
            bool ctrlOrShiftDown = isShiftKeyDown || isCtrlKeyDown;

            // Mouse down on a selected cell in single selection mode -- do nothing
            // Matches Excel behavior
            if (SelectionMode == DataGridSelectionMode.Single &&
                IsCellSelected(e.CellIndex) && !ctrlOrShiftDown
                && !IsExactlyOneRowSelected)
            {
                return;
            }

            // Mouse selection is not supported
            if (SelectionUnit == DataGridSelectionUnit.None) { return; }

            // Mouse selection is not supported in the cell navigation area
            if (!this.TargetTabularView.IsCellInNavigableArea(e.CellIndex)) { return; }

            // A right click on a selected cell keeps the selection, so a context menu acts on it;
            // on an unselected cell it clears, then selects that cell additively.
            bool isRightButtonDown = e.MouseEventArgs.RightButton == MouseButtonState.Pressed;

            // For multi-select mode, when the user clicks down on the previously selected cell without ctrl or shift, and that cell is still selected,
            // clear the selection.
            if (_prevSelectionEndCellIndex == e.CellIndex && IsCellSelected(_prevSelectionEndCellIndex.Value) && SelectionMode != DataGridSelectionMode.Single && !isRightButtonDown)
            {
                if (SelectionMode != DataGridSelectionMode.Single && !ctrlOrShiftDown)
                {
                    ClearSelection();
                    e.MouseEventArgs.Handled = true;
                }
            }
            else if (isRightButtonDown)
            {
                if (!IsCellSelected(e.CellIndex))
                {
                    ClearSelection();
                    TargetTabularView.InvalidateViewportRender();
                    e.MouseEventArgs.Handled = true;
                }
                else
                {
                    // We don't want to process the mouse down if the cell is already selected and the user right clicked.
                    return;
                }
            }

            // Handled at this point means the selection was just cleared. The cell is reselected
            // at once when it was right-clicked or is also the focused cell.
            if (!e.MouseEventArgs.Handled)
            {
                CaptureMouse();
                TargetTabularView.SetActiveCellIndex(e.CellIndex, false);
                // A right click is treated like ctrl here, so SelectCell keeps the existing
                // ranges.
                CellMouseDown(e.CellIndex, isShiftKeyDown, isCtrlKeyDown || isRightButtonDown);
                e.MouseEventArgs.Handled = true;
            }
            else if (isRightButtonDown || TargetTabularView.FocusedLogicalCellIndex == e.CellIndex)
            {
                CellMouseDown(e.CellIndex, isShiftKeyDown, isCtrlKeyDown || isRightButtonDown);
                CellMouseUp();
            }
        }

        /// <summary>
        /// Updates the cell selection given a clicked cell
        /// </summary>
        internal void UpdateCellSelection(TableIndex cellIndex, bool isShiftDown)
        {
            // Mouse down on a selected cell in single selection mode -- do nothing
            // Matches Excel behavior
            if (SelectionMode == DataGridSelectionMode.Single &&
                IsCellSelected(cellIndex) && !isShiftDown
                && !IsExactlyOneRowSelected)
            {
                return;
            }

            CellMouseDown(cellIndex, isShiftDown, false);
            CellMouseUp();
        }

        internal void CellMouseDown(TableIndex cellIndex, bool isShiftDown, bool isCtrlDown)
        {
            // Check if shift down, if so, backup previous mouse down cell index
            // Needed to treat shift down like ctrl down for multi dimensional mouse ups
            if (isShiftDown && _prevSelectionStartCellIndex.HasValue && _prevSelectionStartCellIndex != TableIndex.Invalid)
            {
                // Start from last mouse down selected cell if holding shift
                _selectionStartCellIndex = _prevSelectionStartCellIndex;

                // Remove the last selected cell from the selection since it's going to be re-selected with the shift selection
                if (HasSelection && !isCtrlDown)
                {
                    // Without ctrl, the last range is dropped because the shift range replaces it.
                    // With ctrl it stays, and SelectCell subtracts the overlap.
                    _selection.RemoveAt(_selection.Count - 1);
                }
            }
            else
            {
                _selectionStartCellIndex = cellIndex;
            }

            // If the selection is toggling a part of the selection in multi-select, undo it
            if (isCtrlDown && !isShiftDown && IsCellSelected(cellIndex))
            {
                _activeSelectedCellIndex = null;
                Deselect(_selectionStartCellIndex.Value, cellIndex);
                return;
            }
            // Don't select a cell if selecting is not allowed and the cell is already selected. This keeps multiple cells from being selected during drag and drops of a single cell's data
            if (SelectionMode == DataGridSelectionMode.Single && SelectionContains(cellIndex))
            {
                return;
            }
            
            _activeSelectedCellIndex = cellIndex;

            SelectCell(cellIndex, isCtrlDown);
        }

        private bool SelectionContains(TableIndex cellIndex)
        {
            return cellIndex == TableIndex.Invalid || _selection.Any(rect => Contains(rect, cellIndex));
        }

        internal void CellMouseOver(TableIndex cellIndex, bool isCtrlDown)
        {
            // Returns when the cell has not changed, or when no drag is in progress.
            if (cellIndex == _activeSelectedCellIndex || _selectionStartCellIndex == null) { return; }
            if (cellIndex == _selectionStartCellIndex && !_activeSelectedCellIndex.HasValue) { return; }

            // Remove the last selected cell from the selection if the last cell was valid
            if (HasSelection && _activeSelectedCellIndex.HasValue)
            {
                _selection.RemoveAt(_selection.Count - 1);
            }

            _activeSelectedCellIndex = cellIndex;

            SelectCell(cellIndex, isCtrlDown);
        }

        internal void CellMouseUp()
        {
            _prevSelectionStartCellIndex = _selectionStartCellIndex;
            _prevSelectionEndCellIndex = _activeSelectedCellIndex;

            _selectionStartCellIndex = null;
            _activeSelectedCellIndex = null;
        }

        private void CaptureMouse()
        {
            _tabularView?.Viewport?.CaptureMouse();
        }

        private void ReleaseMouseCapture()
        {
            (TargetTabularView?.Viewport)?.ReleaseMouseCapture();
        }

        private bool IsMouseCaptured => TargetTabularView?.Viewport?.IsMouseCaptured ?? false;

        private void SelectCell(TableIndex cellIndex, bool isCtrlDown)
        {
            // Requires a drag start cell. Callers always set _selectionStartCellIndex before
            // calling.
            var bounds = GetSelectionBounds(_selectionStartCellIndex.AssertValue(), cellIndex);
            if (!bounds.HasValue)
            {
                return;
            }

            StorePreviousSelection();

            if (!isCtrlDown)
            {
                _selection.Clear();
            }
            else
            {
                //Currently we are maintaining a list that we check against when a cell is selected, so we need to clip out any
                //overlapping range selection behind the range we are adding back in so we can potentially remove cells from our
                //selection based on what we are currently doing.

                var removedSection = Subtract(_selection, bounds.Value);
                _selection.Clear();
                _selection.AddRange(removedSection);
            }

            _tabularView?.SetActiveCellIndex(cellIndex, IsMouseCaptured);
            _isPreviousSelectionStored = true;
            Select(new[] { _selectionStartCellIndex.Value }, new[] { cellIndex });
        }

        public void Select(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            if (!_isPreviousSelectionStored)
            {
                StorePreviousSelection();
            }
            _isPreviousSelectionStored = false;

            List<Int32Rect> boundsList = GetAllSelectionBounds(startIndices, endIndices);
            // Single mode replaces the whole selection; otherwise the new ranges are added and any
            // overlap is merged away.
            if (SelectionMode == DataGridSelectionMode.Single)
            {
                _selection.Clear();
            }
            _selection.AddRange(boundsList);

            // Removes overlaps so that count and cell queries stay correct.
            CleanupOverlappingSelectedBounds();
            TargetTabularView?.InvalidateViewportRender();

            OnSelectedCellIndicesChanged();
        }

        public void Deselect(TableIndex startIndex, TableIndex endIndex)
        {
            Deselect(new[] { startIndex }, new[] { endIndex });
        }

        public void Deselect(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            StorePreviousSelection();

            List<Int32Rect> boundsToRemove = GetAllSelectionBounds(startIndices, endIndices);
            if (boundsToRemove == null)
            {
                return;
            }

            // since selection gets entirely cleared at the end, we could keep it in a temp list and switch
            // them at the end, but that's less readable
            var newSelection = new List<Int32Rect>();
            var result = Subtract(_selection, boundsToRemove);
            newSelection.AddRange(result);

            // if empty selections aren't allowed, an empty selection isn't allowed, so this deselect should have no result
            if (!AllowEmptySelection && newSelection.Count == 0)
            {
                return;
            }

            _selection.Clear();
            _selection.AddRange(newSelection);
            TargetTabularView?.InvalidateViewportRender();

            OnSelectedCellIndicesChanged();
        }
        public bool AllowEmptySelection { get; set; }

        public void ClearSelection()
        {
            StorePreviousSelection();

            ReleaseMouseCapture();

            _activeSelectedCellIndex = null;
            _selectionStartCellIndex = null;
            _prevSelectionStartCellIndex = null;

            _selection.Clear();

            OnSelectedCellIndicesChanged();
        }

        private void StorePreviousSelection()
        {
            _previousSelection.Clear();
            _previousSelection.AddRange(_selection);
        }

        private List<Int32Rect> GetAllSelectionBounds(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            bool singleSelection = SelectionMode == DataGridSelectionMode.Single;
            // Single mode keeps only the first valid range.
            var boundsList = new List<Int32Rect>(singleSelection ? 1 : startIndices.Length);
            for (int i = 0; i < startIndices.Length; i++)
            {
                Int32Rect? bounds = GetSelectionBounds(startIndices[i], endIndices[i]);
                if (bounds.HasValue)
                {
                    boundsList.Add(bounds.Value);
                    if (singleSelection)
                    {
                        break;
                    }
                }
            }

            return boundsList;
        }

        private Int32Rect? GetSelectionBounds(TableIndex startIndex, TableIndex endIndex)
        {
            // Indices are capped at Rows or Columns. That is one past the last index, so a
            // selection can reach the slot for a new row or column.
            startIndex = BoundToTrimmedData(startIndex);
            endIndex = BoundToTrimmedData(endIndex);

            var rect = Bounds(startIndex, endIndex);

            // Allows us to keep the selection indices (for selecting new rows, row headers, etc)
            // even when there's nothing selectable in the viewport
            // This base behavior seems ok since trimming *should* eliminate selectable indices that don't have
            // corresponding content.
            if (_contentProvider.Rows == 0 || _contentProvider.Columns == 0)
            {
                if (SelectionUnit != DataGridSelectionUnit.None)
                {
                    return rect;
                }
            }

            // Can't select stuff when selection is off
            if (SelectionUnit == DataGridSelectionUnit.None)
            {
                return null;
            }

            // Single mode collapses the range to the end cell. For example, start (1,1) and end
            // (4,4) give the single cell (4,4).
            var selectedIndex = SelectionMode == DataGridSelectionMode.Single ? endIndex : startIndex;
            var selectionBounds = Bounds(endIndex, selectedIndex);

            if (SelectionUnit == DataGridSelectionUnit.FullColumn)
            {
                selectionBounds.Y = 0;
                // FullColumn rects span rows 0 to Rows - 1, since Height is an inclusive span.
                selectionBounds.Height = _contentProvider.Rows - 1;
            }
            else if (SelectionUnit == DataGridSelectionUnit.FullRow)
            {
                selectionBounds.X = 0;
                selectionBounds.Width = _contentProvider.Columns - 1;
            }

            return selectionBounds;
        }

        private TableIndex BoundToTrimmedData(TableIndex index)
        {
            int columnIndex = index.ColumnIndex;
            if (_contentProvider.TrimToData.HasFlag(TrimToDataModes.Columns))
            {
                columnIndex = Math.Min(index.ColumnIndex, _contentProvider.Columns);
            }

            int rowIndex = index.RowIndex;
            if (_contentProvider.TrimToData.HasFlag(TrimToDataModes.Rows))
            {
                rowIndex = Math.Min(index.RowIndex, _contentProvider.Rows);
            }

            return new TableIndex(rowIndex, columnIndex);
        }

        // Does a number of iterations proportionate to the number of selection bounds, but has a lot to do in each iteration.
        private void CleanupOverlappingSelectedBounds()
        {
            var selectionBounds = new List<Int32Rect>();
            // Each pass takes the first rect and cuts it out of all the rest, so rects kept
            // earlier win and the final list has no overlaps. Order is kept, and the newest range
            // stays last unless it was cut up.
            while (HasSelection)
            {
                Int32Rect bounds = _selection[0];
                _selection.RemoveAt(0);
                selectionBounds.Add(bounds);

                // recreate an alternative list to avoid changing the one currently being enumerated
                var alternativeList = new List<Int32Rect>();
                foreach (Int32Rect remainingBounds in _selection)
                {
                    IEnumerable<Int32Rect> subtractedBoundsIter = Subtract(remainingBounds, bounds);
                    alternativeList.AddRange(subtractedBoundsIter);
                }

                _selection.Clear();
                _selection.AddRange(alternativeList);
            }

            _selection.Clear();
            _selection.AddRange(selectionBounds);
        }

        /// <summary>
        /// Returns a list of bounds representing the regions that boundsListA cover that aren't covered by boundsListB
        /// </summary>
        private static List<Int32Rect> Subtract(List<Int32Rect> boundsListA, List<Int32Rect> boundsListB)
        {
            var boundsA = new List<Int32Rect>(boundsListA);
            var boundsNotInA = new List<Int32Rect>();

            foreach (Int32Rect boundsB in boundsListB)
            {
                foreach (Int32Rect boundsToSplice in boundsA)
                {
                    boundsNotInA.AddRange(Subtract(boundsToSplice, boundsB));
                }
                Pair.Swap(ref boundsA, ref boundsNotInA);
                boundsNotInA.Clear();
            }

            return boundsA;
        }

        /// <summary>
        /// Returns a list of bounds representing the region that boundsA cover that isn't covered by boundsListB
        /// </summary>
        private static List<Int32Rect> Subtract(List<Int32Rect> boundsListA, Int32Rect boundsB)
        {
            var boundsListB = new List<Int32Rect> { boundsB };
            return Subtract(boundsListA, boundsListB);
        }

        /// <summary>
        /// Returns a list of bounds representing the region that boundsA cover that isn't covered by boundsB
        /// </summary>
        private static IEnumerable<Int32Rect> Subtract(Int32Rect boundsA, Int32Rect boundsB)
        {
            var topA = Top(boundsA);
            var bottomA = Bottom(boundsA);
            var leftA = Left(boundsA);
            var rightA = Right(boundsA);
            var horizontalEdgeA = new Range<int>(leftA, rightA);
            var verticalEdgeA = new Range<int>(topA, bottomA);

            var topB = Top(boundsB);
            var bottomB = Bottom(boundsB);
            var leftB = Left(boundsB);
            var rightB = Right(boundsB);
            var horizontalEdgeB = new Range<int>(leftB, rightB);
            var verticalEdgeB = new Range<int>(topB, bottomB);

            var isContained = false;

            // bounds only intersect horizontally
            if (horizontalEdgeA.Contains(leftB) && RangeIntersects(verticalEdgeA, verticalEdgeB) && leftB != leftA)
            {
                // The width is leftB - leftA - 1 because Width is inclusive. For example, A
                // covering columns 0 to 9 and B starting at column 4 leaves columns 0 to 3, which
                // is Width 3.
                yield return new Int32Rect(leftA, topA, leftB - leftA - 1, boundsA.Height);
                isContained = true;
            }
            if (horizontalEdgeA.Contains(rightB) && RangeIntersects(verticalEdgeA, verticalEdgeB) && rightA != rightB)
            {
                yield return new Int32Rect(rightB + 1, topA, rightA - rightB - 1, boundsA.Height);
                isContained = true;
            }

            // bounds only intersect vertically
            if (verticalEdgeA.Contains(topB) && RangeIntersects(horizontalEdgeA, horizontalEdgeB) && topB != topA)
            {
                yield return new Int32Rect(leftA, topA, boundsA.Width, topB - topA - 1);
                isContained = true;
            }
            if (verticalEdgeA.Contains(bottomB) && RangeIntersects(horizontalEdgeA, horizontalEdgeB) && bottomA != bottomB)
            {
                yield return new Int32Rect(leftA, bottomB + 1, boundsA.Width, bottomA - bottomB - 1);
                isContained = true;
            }

            // A and B intersect on one or two edges, and B doesn't cover A entirely, return A
            if (!isContained && !Contains(boundsB, new TableIndex(topA, leftA)))
            {
                yield return boundsA;
            }
        }

        /// <summary>
        /// Ranges are inclusive on both ends, so ranges that only share an end index still count as
        /// intersecting.
        /// </summary>
        private static bool RangeIntersects(Range<int> rangeA, Range<int> rangeB)
        {
            return rangeA.Contains(rangeB.Minimum) || rangeA.Contains(rangeB.Maximum)
                || rangeB.Contains(rangeA.Minimum) || rangeB.Contains(rangeA.Maximum);
        }

        /// <summary>
        /// Normalizes two corners into a rect. For example, (5,2) and (3,7) give X 2, Y 3, Width 5,
        /// Height 2.
        /// </summary>
        private static Int32Rect Bounds(TableIndex indexA, TableIndex indexB)
        {
            var left = Math.Min(indexA.ColumnIndex, indexB.ColumnIndex);
            var top = Math.Min(indexA.RowIndex, indexB.RowIndex);
            var width = Math.Abs(indexA.ColumnIndex - indexB.ColumnIndex);
            var height = Math.Abs(indexA.RowIndex - indexB.RowIndex);
            return new Int32Rect(left, top, width, height);
        }

        private static bool Contains(Int32Rect bounds, TableIndex cellIndex)
        {
            return ContainsRow(bounds, cellIndex.RowIndex)
                && ContainsColumn(bounds, cellIndex.ColumnIndex);
        }

        private static bool ContainsRow(Int32Rect bounds, int rowIndex)
        {
            var relativeRowIndex = rowIndex - bounds.Y;
            return relativeRowIndex >= 0 && relativeRowIndex <= bounds.Height;
        }

        private static bool ContainsColumn(Int32Rect bounds, int columnIndex)
        {
            var relativeColumnIndex = columnIndex - bounds.X;
            return relativeColumnIndex >= 0 && relativeColumnIndex <= bounds.Width;
        }

        private static int Left(Int32Rect bounds)
        {
            return bounds.X;
        }

        private static int Top(Int32Rect bounds)
        {
            return bounds.Y;
        }

        /// <summary>
        /// Right and Bottom are the last covered index, not one past it.
        /// </summary>
        private static int Right(Int32Rect bounds)
        {
            return bounds.X + bounds.Width;
        }

        private static int Bottom(Int32Rect bounds)
        {
            return bounds.Y + bounds.Height;
        }

        private sealed class TopComparer : IComparer<Int32Rect>
        {
            private TopComparer()
            {
            }

            public static readonly TopComparer Instance = new TopComparer();
            public int Compare(Int32Rect x, Int32Rect y)
            {
                return Top(x).CompareTo(Top(y));
            }
        }
    }
}
