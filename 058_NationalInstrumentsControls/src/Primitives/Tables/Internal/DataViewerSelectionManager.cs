/*
 * Keeps a table's cell selection as a list of rectangles whose Width and Height count inclusively,
 * and turns mouse and keyboard input on an attached TabularView into changes to that list. A mouse
 * down captures the viewport, fixes an anchor cell and adds the anchor-to-cell range; each
 * captured move replaces that last range, and the preview mouse up releases capture and keeps the
 * anchor and end cell for later Shift-extension and click-to-clear. Select and Deselect edit the
 * list through rectangle subtraction, and they and ClearSelection snapshot the old list first,
 * then raise SelectedCellIndicesChanged with the cells, rows and columns added and removed.
 * Queries read the rectangles according to SelectionUnit, which decides whether each one stands
 * for cells, whole rows or whole columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Primitives.Tables.Internal
{
    /// <include file="Primitives/Tables/doc.xml" path='docs/sealedmember[@name="DataViewerSelectionManager"]/*' />
    internal sealed class DataViewerSelectionManager
    {
        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.#ctor(ITabularCellContentProvider,System.Boolean)"]/*' />
        public DataViewerSelectionManager(ITabularCellContentProvider contentProvider, bool allowEmptySelection)
        {
            _contentProvider = contentProvider;
            AllowEmptySelection = allowEmptySelection;
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.TargetTabularView"]/*' />
        public TabularView TargetTabularView
        {
            get { return _tabularView; }
            // Detaches the handlers from the old view before attaching them to the new one, so a
            // replaced view stops driving the selection and reassigning the same view leaves
            // exactly one subscription per event.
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

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.SelectionMode"]/*' />
        public DataViewerSelectionMode SelectionMode
        {
            get { return _selectionMode; }
            set
            {
                // Setting the current mode again does nothing, so the collapse below runs only on
                // a real change.
                if (_selectionMode == value)
                {
                    return;
                }
                _selectionMode = value;

                // With no selection unit nothing may stay selected, so the list is emptied and a
                // change event is raised.
                if (SelectionUnit == DataViewerSelectionUnit.None)
                {
                    ClearSelection();
                }

                if (_selectionMode == DataViewerSelectionMode.Single)
                {
                    if (HasSelection)
                    {
                        // Switching to Single keeps one rectangle: the leftmost for column
                        // selection, otherwise the topmost, and only its top-left cell survives as
                        // a zero-size rectangle.
                        Int32Rect selectedBounds = SelectionUnit == DataViewerSelectionUnit.FullColumn
                            ? _selection.OrderBy(Left).First()
                            : _selection.OrderBy(Top).First();
                        // The snapshot is taken before the list is cleared so the previous
                        // selection still holds what was selected in the other mode.
                        StorePreviousSelection();
                        _selection.Clear();
                        _selection.Add(new Int32Rect(selectedBounds.X, selectedBounds.Y, 0, 0));
                        TargetTabularView?.InvalidateViewportRender();
                    }
                }
            }
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.SelectionUnit"]/*' />
        public DataViewerSelectionUnit SelectionUnit { get; set; }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.HasSelection"]/*' />
        public bool HasSelection => _selection.Count > 0;

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.IsCellSelected(TableIndex)"]/*' />
        public bool IsCellSelected(TableIndex cellIndex)
        {
            // FullRow and FullColumn ignore the other coordinate, so any cell in a selected row or
            // column counts as selected.
            switch (SelectionUnit)
            {
                case DataViewerSelectionUnit.Cell:
                    return _selection.Any(bounds => Contains(bounds, cellIndex));
                case DataViewerSelectionUnit.FullRow:
                    return IsRowSelected(_selection, cellIndex.RowIndex);
                case DataViewerSelectionUnit.FullColumn:
                    return IsColumnSelected(_selection, cellIndex.ColumnIndex);
                case DataViewerSelectionUnit.None:
                    return false;
                default:
                    throw Exceptions.InvalidOperation("Unknown selection unit: " + SelectionUnit.ToString());
            }
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.IsRowSelected(System.Int32)"]/*' />
        public bool IsRowSelected(int rowIndex)
            => SelectionUnit == DataViewerSelectionUnit.FullRow && IsRowSelected(_selection, rowIndex);

        /// <summary>
        /// Tests whether any rectangle's row span includes the index, whatever its columns.
        /// </summary>
        private static bool IsRowSelected(IEnumerable<Int32Rect> selection, int rowIndex)
            => selection.Any(bounds => ContainsRow(bounds, rowIndex));

        /// <summary>
        /// Take(2) stops the row enumeration after a second row, so a selection spanning many rows
        /// is not expanded in full.
        /// </summary>
        private bool IsExactlyOneRowSelected =>
            SelectionUnit == DataViewerSelectionUnit.FullRow && this.GetSelectedRows().Take(2).Count() == 1;

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.IsColumnSelected(System.Int32)"]/*' />
        public bool IsColumnSelected(int columnIndex)
            => SelectionUnit == DataViewerSelectionUnit.FullColumn && IsColumnSelected(_selection, columnIndex);

        private static bool IsColumnSelected(IEnumerable<Int32Rect> selection, int columnIndex)
            => selection.Any(bounds => ContainsColumn(bounds, columnIndex));

        /// <summary>
        /// Only the first merged range is checked, which is the one with the lowest start; the
        /// dimension is fully selected when that range starts at 0 and reaches the last index. For
        /// example row rectangles 0..4 and 5..9 merge into 0..9, which covers a 10-row table. An
        /// empty selection yields no range and returns false.
        /// </summary>
        private static bool AreAllCellsInDimensionSelected(IEnumerable<Int32Rect> selection,
            Func<Int32Rect, int> getRangeStart, Func<Int32Rect, int> getRangeEnd, int dimensionSize)
        {
            foreach (var range in GetDimensionRanges(selection, getRangeStart, getRangeEnd))
            {
                return range.Minimum == 0 && range.Maximum >= dimensionSize - 1;
            }
            return false;
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.AreAllCellsInColumnSelected(System.Int32)"]/*' />
        public bool AreAllCellsInColumnSelected(int columnIndex)
        {
            switch (SelectionUnit)
            {
                case DataViewerSelectionUnit.Cell:
                    // In Cell mode only rectangles that cross this column count, and their row
                    // spans together must cover every row.
                    return AreAllCellsInDimensionSelected(_selection.Where(s => ContainsColumn(s, columnIndex)),
                        Top, Bottom, _contentProvider.Rows);
                case DataViewerSelectionUnit.FullRow:
                    // With whole rows selected, a column is full exactly when every row is
                    // selected, so the column index does not matter.
                    return AreAllCellsInDimensionSelected(_selection, Top, Bottom, _contentProvider.Rows);
                case DataViewerSelectionUnit.FullColumn:
                    return IsColumnSelected(_selection, columnIndex);
                case DataViewerSelectionUnit.None:
                    return false;
                default:
                    throw Exceptions.InvalidOperation("Unknown selection unit: " + SelectionUnit.ToString());
            }
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.AreAllCellsInRowSelected(System.Int32)"]/*' />
        public bool AreAllCellsInRowSelected(int rowIndex)
        {
            switch (SelectionUnit)
            {
                case DataViewerSelectionUnit.Cell:
                    return AreAllCellsInDimensionSelected(_selection.Where(s => ContainsRow(s, rowIndex)),
                        Left, Right, _contentProvider.Columns);
                case DataViewerSelectionUnit.FullRow:
                    return IsRowSelected(_selection, rowIndex);
                case DataViewerSelectionUnit.FullColumn:
                    // With whole columns selected, a row is full exactly when every column is
                    // selected.
                    return AreAllCellsInDimensionSelected(_selection, Left, Right, _contentProvider.Columns);
                case DataViewerSelectionUnit.None:
                    return false;
                default:
                    throw Exceptions.InvalidOperation("Unknown selection unit: " + SelectionUnit.ToString());
            }
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.GetSelectedColumns()"]/*' />
        public IEnumerable<int> GetSelectedColumns()
            => GetSelectedColumns(_selection);

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.GetSelectedColumnRanges()"]/*' />
        public IEnumerable<Range<int>> GetSelectedColumnRanges()
        {
            return GetDimensionRanges(_selection, Left, Right);
        }

        /// <summary>
        /// Expands each merged column range into its individual indices in ascending order,
        /// yielding each column once even where rectangles overlap.
        /// </summary>
        private static IEnumerable<int> GetSelectedColumns(IEnumerable<Int32Rect> selection)
        {
            foreach (var columnRange in GetDimensionRanges(selection, Left, Right))
            {
                for (int i = columnRange.Minimum; i <= columnRange.Maximum; i++)
                {
                    yield return i;
                    if (i == int.MaxValue) break; // Needed to prevent infinite loop due to overflow
                }
            }
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.GetSelectedRows()"]/*' />
        public IEnumerable<int> GetSelectedRows()
            => GetSelectedRows(_selection);

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.GetSelectedRowRanges()"]/*' />
        public IEnumerable<Range<int>> GetSelectedRowRanges()
            => GetDimensionRanges(_selection, Top, Bottom);

        private static IEnumerable<int> GetSelectedRows(IEnumerable<Int32Rect> selection)
        {
            foreach (var rowRange in GetDimensionRanges(selection, Top, Bottom))
            {
                for (int i = rowRange.Minimum; i <= rowRange.Maximum; i++)
                {
                    yield return i;
                    if (i == int.MaxValue) break; // Needed to prevent infinite loop due to overflow
                }
            }
        }

        /// <summary>
        /// Sorts the rectangles by start and merges spans that overlap or touch, yielding disjoint
        /// ranges in ascending order. For example column spans 2..4, 5..6 and 8..8 yield 2..6 and
        /// 8..8, because 5 is adjacent to 4 while 8 leaves a gap after 6.
        /// </summary>
        private static IEnumerable<Range<int>> GetDimensionRanges(IEnumerable<Int32Rect> selection,
            Func<Int32Rect, int> getRangeStart, Func<Int32Rect, int> getRangeEnd)
        {
            int? startRange = null;
            int endRange = int.MinValue;
            foreach (var bounds in selection.OrderBy(getRangeStart))
            {
                int rangeStart = getRangeStart(bounds);
                // A gap exists only when the next start lies beyond the current end plus one; a
                // start equal to end + 1 continues the same range.
                if (startRange.HasValue && rangeStart > endRange + 1)
                {
                    // There is a gap (i.e. two unmerged ranges detected, so push these on to the results and
                    // merge forward
                    yield return new Range<int>(startRange.Value, endRange);
                    // Reset the range cache
                    startRange = null;
                }
                if (!startRange.HasValue)
                {
                    startRange = rangeStart;
                }
                // Math.Max keeps the end of a longer earlier span when a later span lies inside
                // it, e.g. 2..9 followed by 3..4 still ends at 9.
                endRange = Math.Max(endRange, getRangeEnd(bounds));
            }
            if (startRange.HasValue)
            {
                yield return new Range<int>(startRange.Value, endRange);
            }
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.GetSelectedCells()"]/*' />
        public IEnumerable<TableIndex> GetSelectedCells()
            => GetSelectedCells(_selection);

        /// <summary>
        /// Sweeps rows from top to bottom, keeping the rectangles that cover the current row, and
        /// yields cells in row-major order with each cell once even where rectangles overlap.
        /// </summary>
        private IEnumerable<TableIndex> GetSelectedCells(List<Int32Rect> selection)
        {
            if (selection.Count == 0)
            {
                yield break;
            }

            // The list is sorted in place below and this is a lazy iterator, so the live selection
            // is copied to keep its order untouched and to avoid enumerating a list that may
            // change.
            if (ReferenceEquals(selection, _selection))
            {
                selection = new List<Int32Rect>(_selection);
            }

            // The list is sorted by top edge only; rectangles sharing a top may end up in any
            // order, which does not matter since their columns are merged per row.
            selection.Sort(TopComparer.Instance);
            int currentRowIndex = 0;
            var boundsContainingCurrentRow = new List<Int32Rect>();
            for (int tableBlockIndex = 0; tableBlockIndex < selection.Count; tableBlockIndex++)
            {
                // When the active set has emptied, the sweep jumps forward to the next rectangle's
                // top instead of walking through unselected rows.
                currentRowIndex = Math.Max(currentRowIndex, selection[tableBlockIndex].Y);
                boundsContainingCurrentRow.Add(selection[tableBlockIndex]);
                while (boundsContainingCurrentRow.Count > 0)
                {
                    // Pulls in every further rectangle that starts on the current row before its
                    // columns are read.
                    while (tableBlockIndex + 1 < selection.Count && currentRowIndex == selection[tableBlockIndex + 1].Y)
                    {
                        boundsContainingCurrentRow.Add(selection[++tableBlockIndex]);
                    }

                    // For example rectangles covering rows 0..1 with columns 0..1 and row 1 with
                    // columns 1..2 yield row 0 as columns 0 and 1, and row 1 as columns 0, 1 and
                    // 2.
                    foreach (var columnIndex in GetSelectedColumns(boundsContainingCurrentRow.OrderBy(Left)))
                    {
                        yield return new TableIndex(currentRowIndex, columnIndex);
                    }
                    if (currentRowIndex == int.MaxValue) break; // Needed to prevent infinite loop due to overflow
                    currentRowIndex++;
                    // A rectangle is dropped once the row passes its bottom edge, Y + Height,
                    // which is the last row it covers.
                    boundsContainingCurrentRow.RemoveWhere(bounds => currentRowIndex > bounds.Y + bounds.Height);
                }
            }
        }

        private void OnSelectedCellIndicesChanged()
        {
            // Without subscribers the diff work below is skipped entirely.
            if (SelectedCellIndicesChanged == null) return;

            // Copies are taken so the lazily evaluated event data does not see later edits to the
            // selection lists.
            List<Int32Rect> currentSelection = _selection.ToList();
            List<Int32Rect> previousSelection = _previousSelection.ToList();

            // Cells now selected but not before, and cells selected before but not now; if both
            // are empty nothing changed and no event is raised.
            List<Int32Rect> cellOnlySelectionDifference = Subtract(currentSelection, previousSelection);
            List<Int32Rect> cellOnlySelectionDeselection = Subtract(previousSelection, currentSelection);

            if (cellOnlySelectionDifference.Count == 0 && cellOnlySelectionDeselection.Count == 0)
            {
                return;
            }

            // Each selection is projected onto its merged column ranges as one-row rectangles at
            // row 0, so subtracting the projections yields whole columns that appeared or
            // disappeared. For example previous columns 1..3 and current columns 1..5 give added
            // columns 4 and 5.
            List<Int32Rect> columnOnlySelection = GetDimensionRanges(previousSelection, Left, Right)
                .Select(range => new Int32Rect(range.Minimum, 0, range.Maximum - range.Minimum, 0)).ToList();

            List<Int32Rect> columnOnlyRemovedFromSelection = GetDimensionRanges(currentSelection, Left, Right)
                .Select(range => new Int32Rect(range.Minimum, 0, range.Maximum - range.Minimum, 0)).ToList();

            // Columns present in the projection of the current selection but not in that of the
            // previous one, and the reverse on the next line.
            List<Int32Rect> columnOnlySelectionDifference = Subtract(columnOnlyRemovedFromSelection, columnOnlySelection);
            List<Int32Rect> columnOnlySelectionDeselection = Subtract(columnOnlySelection, columnOnlyRemovedFromSelection);

            // Same projection for rows, as one-column rectangles at column 0.
            List<Int32Rect> rowOnlySelection = GetDimensionRanges(previousSelection, Top, Bottom)
                .Select(range => new Int32Rect(0, range.Minimum, 0, range.Maximum - range.Minimum)).ToList();

            List<Int32Rect> rowOnlyRemovedFromSelection = GetDimensionRanges(currentSelection, Top, Bottom)
                .Select(range => new Int32Rect(0, range.Minimum, 0, range.Maximum - range.Minimum)).ToList();

            List<Int32Rect> rowOnlySelectionDifference = Subtract(rowOnlyRemovedFromSelection, rowOnlySelection);
            List<Int32Rect> rowOnlySelectionDeselection = Subtract(rowOnlySelection, rowOnlyRemovedFromSelection);

            // The six sequences are iterators, so the cells, rows and columns are enumerated only
            // when a handler reads them.
            var changeArgs = new SelectedCellIndicesChangedEventArgs(
                    GetSelectedCells(cellOnlySelectionDifference),
                    GetSelectedRows(rowOnlySelectionDifference),
                    GetSelectedColumns(columnOnlySelectionDifference),
                    GetSelectedCells(cellOnlySelectionDeselection),
                    GetSelectedRows(rowOnlySelectionDeselection),
                    GetSelectedColumns(columnOnlySelectionDeselection));

            SelectedCellIndicesChanged?.Invoke(this, changeArgs);
        }

        private void HandleTabularViewPreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only a drag that this manager started by capturing the viewport is finished here;
            // other mouse ups are ignored.
            if (SelectionUnit == DataViewerSelectionUnit.None || !IsMouseCaptured)
            {
                return;
            }

            ReleaseMouseCapture();
            CellMouseUp();
        }

        private void HandleViewportMouseMove(object sender, TableCellEventArgs e)
        {
            if (SelectionUnit == DataViewerSelectionUnit.None)
            {
                return;
            }

            // Clamping lets a drag past the table edge extend the selection to the last row or
            // column instead of stopping.
            TableIndex cellIndex = CoerceToViewport(e.CellIndex);

            if (IsMouseCaptured)
            {
                CellMouseOver(cellIndex, KeyboardHelpers.IsCtrlKeyDown());
            }
        }

        private void HandleTabularViewIsVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Capture is dropped when the view is hidden so a drag cannot continue on an invisible
            // view.
            if (!_tabularView.IsVisible)
            {
                ReleaseMouseCapture();
            }
        }

        private void HandleTabularViewKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Modifiers must be exactly Control, so Ctrl+Shift+A and other combinations are
            // ignored.
            if ((keyEventArgs.KeyboardDevice.Modifiers == ModifierKeys.Control) && (keyEventArgs.Key == Key.A))
            {
                // Select-all applies only when multiple cells may be selected and there is at
                // least one row and one column to select.
                if ((SelectionUnit != DataViewerSelectionUnit.None)
                    && (SelectionMode != DataViewerSelectionMode.Single)
                    && (_contentProvider.Rows > 0)
                    && (_contentProvider.Columns > 0))
                {
                    // The whole table is one range from the first cell to the last; the key is
                    // marked handled only when the selection was made.
                    Select(new TableIndex[] { new TableIndex(0, 0) },
                        new TableIndex[] { new TableIndex(_contentProvider.Rows - 1, _contentProvider.Columns - 1) });
                    keyEventArgs.Handled = true;
                }
            }
        }

        private TableIndex CoerceToViewport(TableIndex index)
        {
            // Without a content provider on the view there are no bounds to clamp to, so the index
            // passes through.
            if (TargetTabularView.TabularCellContentProvider is null)
            {
                return index;
            }

            // Clamps into 0 through count - 1 using the view's own provider.
            return new TableIndex(
                MathUtility.Clamp(index.RowIndex, 0, TargetTabularView.TabularCellContentProvider.Rows - 1),
                MathUtility.Clamp(index.ColumnIndex, 0, TargetTabularView.TabularCellContentProvider.Columns - 1));
        }

        private void HandleCellMouseDown(object sender, TableCellEventArgs e)
        {
            // Reads the live Shift and Ctrl state and passes it to the overload, which also takes
            // the keys as arguments.
            HandleCellMouseDown(e, KeyboardHelpers.IsShiftKeyDown(), KeyboardHelpers.IsCtrlKeyDown());
        }

        /// <summary>
        /// Decides between keeping the selection, clearing it, selecting immediately, or starting a
        /// captured drag, then marks the mouse event handled when it acted on it.
        /// </summary>
        internal void HandleCellMouseDown(TableCellEventArgs e, bool isShiftKeyDown, bool isCtrlKeyDown)
        {
            bool isShiftOrCtrlDown = isShiftKeyDown || isCtrlKeyDown;

            // NOTE: If selection mode is single, and if the cell is one of the previously selected cells
            // and the Shift or Ctrl keys are not pressed, then skip re-selecting the cells so the selected
            // items will not trigger validation.
            if (SelectionMode == DataViewerSelectionMode.Single && IsCellSelected(e.CellIndex) &&
                !isShiftOrCtrlDown && !IsExactlyOneRowSelected)
            {
                return;
            }

            // Cells outside the navigable area never start or change a selection.
            if (SelectionUnit == DataViewerSelectionUnit.None ||
                !TargetTabularView.IsCellInNavigableArea(e.CellIndex))
            {
                return;
            }

            // A right-button press behaves like a Ctrl-click below, so it adds to the selection
            // rather than replacing it.
            var isRightMouseDown = e.MouseEventArgs.RightButton == MouseButtonState.Pressed;

            // NOTE: If the user is clicking down on the cell that "ended" the "previous" drag-select, and 
            // the cell is already selected, and the selection mode can be cleared, the intent
            // is to clear the selection.
            if (_previousSelectionEndCellIndex == e.CellIndex &&
                IsCellSelected(_previousSelectionEndCellIndex.Value) &&
                SelectionMode != DataViewerSelectionMode.Single && !isRightMouseDown)
            {
                // With Shift or Ctrl held, the click falls through and starts a new drag instead
                // of clearing.
                if (SelectionMode != DataViewerSelectionMode.Single && !isShiftOrCtrlDown)
                {
                    ClearSelection();
                    e.MouseEventArgs.Handled = true;
                }

            }
            // NOTE: if the user right clicks outside of selection, then pretend the right-click change the subselection
            // to be only the cell under mouse
            else if (isRightMouseDown)
            {
                if (!IsCellSelected(e.CellIndex))
                {
                    ClearSelection();
                    TargetTabularView.InvalidateViewportRender();
                    e.MouseEventArgs.Handled = true;
                }
                else
                {
                    // Already selected--(because we intend to select the selected item)
                    // do not re-select it, since that may remove the "multiple-cell"
                    // selection
                    return;
                }
            }

            // The event is still unhandled when no editor or earlier branch consumed it, so a
            // normal drag starts here.
            if (!e.MouseEventArgs.Handled)
            {
                // Capture is taken first so the viewport moves and the preview mouse up reach this
                // manager while the button is held.
                CaptureMouse();
                // NOTE: We intentionally do not toggle row/column selection here to support situations where the active
                //       cell (i.e focused cell) and the selected cell (i.e. displayed cell in the selection UI) 
                //       are different.
                TargetTabularView.SetActiveCellIndex(e.CellIndex, false);
                // Passing true for Ctrl on a right press adds the clicked range to the existing
                // selection.
                CellMouseDown(e.CellIndex, isShiftKeyDown, isCtrlKeyDown || isRightMouseDown);
                e.MouseEventArgs.Handled = true;
            }
            else
            {
                // NOTE: A cell editor consumed it and there was a mouse down and mouse up on the same
                // cell, so we can select the cell.
                // This handles the iteration edge where the active cell mouse down is mouse down intended
                // to hide the selection. This occurs because the first mouse down is used to dismiss them
                // active editor and the mouse up is used to define the end tip of a mouse drag.
                if (isRightMouseDown || TargetTabularView.FocusedLogicalCellIndex == e.CellIndex)
                {
                    // The press is already consumed, so no drag starts; down and up are applied
                    // together to select just this cell without capture.
                    CellMouseDown(e.CellIndex, isShiftKeyDown, isCtrlKeyDown || isRightMouseDown);
                    CellMouseUp();
                }
            }
        }

        /// <summary>
        /// Applies a one-step selection of a cell without mouse capture, with the same Single-mode
        /// guard as a mouse down and Ctrl treated as released.
        /// </summary>
        internal void UpdateCellSelection(TableIndex cellIndex, bool isShiftDown)
        {
            if (SelectionMode == DataViewerSelectionMode.Single && IsCellSelected(cellIndex) &&
               !isShiftDown && !IsExactlyOneRowSelected)
            {
                return;
            }
            // Down followed immediately by up leaves the anchor and end cell stored, so a later
            // Shift step extends from this cell.
            CellMouseDown(cellIndex, isShiftDown, false);
            CellMouseUp();
        }

        /// <summary>
        /// Sets the drag anchor, then either deselects the clicked cell under Ctrl or selects the
        /// anchor-to-cell range.
        /// </summary>
        internal void CellMouseDown(TableIndex cellIndex, bool isShiftDown, bool isCtrlDown)
        {
            // If Shift selecting available, use the selection start cell index of the previous selection as the selection
            // start cell index
            if (isShiftDown && _previousSelectionStartCellIndex.HasValue &&
                _previousSelectionStartCellIndex != TableIndex.Invalid)
            {
                _selectionStartCellIndex = _previousSelectionStartCellIndex;

                // Without Ctrl, the last rectangle is the range added by the previous click or
                // drag, so removing it makes the Shift-range replace it instead of being added
                // alongside.
                if (HasSelection && !isCtrlDown)
                {
                    // Paired with _selection.Add while doing multi-selection - this is to prevent range extension when
                    // a Shift-click is followed by an existing (i.e. Ctrl) selection
                    _selection.RemoveAt(_selection.Count - 1);
                }
            }
            else
            {
                _selectionStartCellIndex = cellIndex;
            }

            // Ctrl-clicking a selected cell deselects it; the anchor equals the clicked cell here
            // because Shift is up, though FullRow and FullColumn still widen the removal to whole
            // rows or columns.
            if (isCtrlDown && !isShiftDown && IsCellSelected(cellIndex))
            {
                _activeSelectedCellIndex = null;
                // Clearing the active cell makes a following mouse move skip the removal of the
                // last rectangle, so the deselection is not undone.
                Deselect(_selectionStartCellIndex.AssertValue(), cellIndex);
            }
            else if (SelectionMode != DataViewerSelectionMode.Single || !SelectionContains(cellIndex))
            {
                // In Single mode a click on a cell already inside a rectangle changes nothing.
                _activeSelectedCellIndex = cellIndex;
                SelectCell(cellIndex, isCtrlDown);
            }
        }

        /// <summary>
        /// Tests the raw rectangles regardless of SelectionUnit; an Invalid index counts as
        /// contained so it is never selected through the Single-mode path.
        /// </summary>
        private bool SelectionContains(TableIndex cellIndex)
        {
            return cellIndex == TableIndex.Invalid || _selection.Any(rect => Contains(rect, cellIndex));
        }

        /// <summary>
        /// Replaces the range being dragged with the range from the anchor to the cell now under
        /// the mouse.
        /// </summary>
        internal void CellMouseOver(TableIndex cellIndex, bool isCtrlDown)
        {
            // If the the mouse is still over the same cell as the last event, nothing has changed and no work
            // needs to be done to deselect and select different cells.
            if (cellIndex == _activeSelectedCellIndex ||
                !_selectionStartCellIndex.HasValue ||
                cellIndex == _selectionStartCellIndex && !_activeSelectedCellIndex.HasValue)
            {
                return;
            }

            // If the range of the selection has changed, remove the current range before adding the new one.
            if (HasSelection && _activeSelectedCellIndex.HasValue)
            {
                // The last rectangle is the range added by the previous down or move, so removing
                // it keeps only the latest anchor-to-cell range.
                _selection.RemoveAt(_selection.Count - 1);
            }

            // Recording the cell lets the next move over the same cell return early.
            _activeSelectedCellIndex = cellIndex;
            SelectCell(cellIndex, isCtrlDown);
        }

        /// <summary>
        /// Ends a drag: the anchor and end cell move to the previous fields, which Shift-extension
        /// and click-to-clear read on the next mouse down.
        /// </summary>
        internal void CellMouseUp()
        {
            _previousSelectionStartCellIndex = _selectionStartCellIndex;
            _previousSelectionEndCellIndex = _activeSelectedCellIndex;
            _selectionStartCellIndex = null;
            _activeSelectedCellIndex = null;
        }

        private void CaptureMouse()
        {
            this.TargetTabularView?.Viewport?.CaptureMouse();
        }

        private void ReleaseMouseCapture()
        {
            this.TargetTabularView?.Viewport?.ReleaseMouseCapture();
        }

        /// <summary>
        /// False when there is no view or no viewport.
        /// </summary>
        private bool IsMouseCaptured => this.TargetTabularView?.Viewport?.IsMouseCaptured ?? false;

        /// <summary>
        /// Builds the range from the anchor to the cell, replaces the selection with it or, under
        /// Ctrl, adds it to the selection, and raises the change event through Select.
        /// </summary>
        private void SelectCell(TableIndex cellIndex, bool isCtrlDown)
        {
            Int32Rect? selectionBounds = GetSelectionBounds(
                _selectionStartCellIndex.AssertValue(), cellIndex);

            // The selection can be null if TrimToData is set to none and the data provider returns 0 rows and 0 columns
            if (!selectionBounds.HasValue)
            {
                return;
            }

            // The snapshot must precede the clearing or clipping below so the change event
            // compares against the selection from before this click.
            StorePreviousSelection();

            // Under Ctrl, existing rectangles are clipped by the new range first, so the new range
            // stays whole as the last element through Select's overlap cleanup; CellMouseOver and
            // Shift-click rely on removing that last element.
            if (!isCtrlDown)
            {
                _selection.Clear();
            }
            else
            {
                // In this case a shift-click should convert from deselect to select, so need to split any covering
                // select group to ensure the selection is as expected.
                var subtractedBounds = Subtract(_selection, selectionBounds.Value);
                _selection.Clear();
                _selection.AddRange(subtractedBounds);
            }

            // The active cell follows the drag end; the second argument reports whether a drag is
            // in progress.
            _tabularView?.SetActiveCellIndex(cellIndex, IsMouseCaptured);

            // Selects instead of deselecting
            _isPreviousSelectionStored = true;
            // Reaching Select with the flag set makes it keep the snapshot taken above.
            Select(new[] { _selectionStartCellIndex.AssertValue() }, new[] { cellIndex });
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.Select(TableIndex[],TableIndex[])"]/*' />
        public void Select(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            // Taking the snapshot again after SelectCell cleared or clipped the list would make
            // the event diff against that altered list; the flag is reset so it affects only this
            // call.
            if (!_isPreviousSelectionStored)
            {
                StorePreviousSelection();
            }
            _isPreviousSelectionStored = false;

            // Each start index pairs with the end index at the same position, so endIndices must
            // be at least as long as startIndices.
            var newSelection = GetAllSelectionBounds(startIndices, endIndices);

            // Single mode replaces the selection; other modes append and rely on the cleanup below
            // to remove overlaps.
            if (SelectionMode == DataViewerSelectionMode.Single)
            {
                _selection.Clear();
            }
            _selection.AddRange(newSelection);

            // Leaves the rectangles pairwise non-overlapping so that the diffs and row sweeps
            // count each cell once.
            CleanupOverlappingSelectedBounds();

            TargetTabularView?.InvalidateViewportRender();
            OnSelectedCellIndicesChanged();
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.Deselect(TableIndex,TableIndex)"]/*' />
        public void Deselect(TableIndex startIndex, TableIndex endIndex)
        {
            Deselect(new[] { startIndex }, new[] { endIndex });
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.Deselect(TableIndex[],TableIndex[])"]/*' />
        public void Deselect(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            // Removes every given range from the selection, unless AllowEmptySelection is false
            // and nothing would remain, in which case the selection is left as it was.
            StorePreviousSelection();

            var boundsList = GetAllSelectionBounds(startIndices, endIndices);
            if (boundsList == null)
            {
                return;
            }

            var newSelection = new List<Int32Rect>();
            var boundsToSubtract = Subtract(_selection, boundsList);
            newSelection.AddRange(boundsToSubtract);
            // When empty selections are not allowed, a deselection that would remove everything is
            // ignored and no event is raised.
            if (!AllowEmptySelection)
            {
                if (newSelection.Count == 0)
                {
                    // There is no distinct new selection in this case.
                    return;
                }
            }

            // The list object itself is refilled rather than replaced because the field is
            // readonly.
            _selection.Clear();
            _selection.AddRange(newSelection);

            TargetTabularView?.InvalidateViewportRender();
            OnSelectedCellIndicesChanged();
        }

        /// <include file="Primitives/Tables/doc.xml" path='docs/member[@name="DataViewerSelectionManager.AllowEmptySelection"]/*' />
        public bool AllowEmptySelection { get; set; }

        /// <include file="Primitives/Tables/doc.xml" path='docs/sealedmember[@name="DataViewerSelectionManager.ClearSelection()"]/*' />
        public void ClearSelection()
        {
            // Besides emptying the list, this releases capture and forgets the drag anchors and
            // the previous anchor, so a later Shift-click starts from the clicked cell.
            StorePreviousSelection();
            ReleaseMouseCapture();
            _activeSelectedCellIndex = null;
            _selectionStartCellIndex = null;
            _previousSelectionStartCellIndex = null;
            _selection.Clear();

            OnSelectedCellIndicesChanged();
        }

        /// <summary>
        /// The snapshot is a copy, so later edits to the selection do not alter it.
        /// </summary>
        private void StorePreviousSelection()
        {
            _previousSelection.Clear();
            _previousSelection.AddRange(_selection);
        }

        /// <summary>
        /// Converts start/end pairs into rectangles, skipping pairs that produce no bounds; in
        /// Single mode the loop stops at the first pair that produces bounds.
        /// </summary>
        private List<Int32Rect> GetAllSelectionBounds(TableIndex[] startIndices, TableIndex[] endIndices)
        {
            bool isSelectionModeSingle = SelectionMode == DataViewerSelectionMode.Single;
            var boundsList = new List<Int32Rect>(isSelectionModeSingle ? 1 : startIndices.Length);
            for (int i = 0; i < startIndices.Length; i++)
            {
                var selectionBounds = GetSelectionBounds(startIndices[i], endIndices[i]);
                if (selectionBounds.HasValue)
                {
                    boundsList.Add(selectionBounds.Value);
                    if (isSelectionModeSingle)
                    {
                        break; // only add the last element for the Single selection mode
                    }
                }
            }
            return boundsList;
        }

        /// <summary>
        /// Turns a start/end pair into one inclusive rectangle, widened to full rows or columns by
        /// SelectionUnit, or null when SelectionUnit is None.
        /// </summary>
        private Int32Rect? GetSelectionBounds(TableIndex startIndex, TableIndex endIndex)
        {
            // Indices are first capped by TrimToData so a range cannot run beyond the trimmed
            // data.
            startIndex = BoundToTrimmedData(startIndex);
            endIndex = BoundToTrimmedData(endIndex);

            var selectionBounds = Bounds(startIndex, endIndex);

            // With no rows or no columns the plain rectangle between the indices is returned
            // without widening, because the full-row or full-column extents would be negative.
            if (_contentProvider.Rows == 0 || _contentProvider.Columns == 0)
            {
                if (SelectionUnit != DataViewerSelectionUnit.None)
                {
                    return selectionBounds;
                }
                else
                {
                    return null;
                }
            }

            if (SelectionUnit == DataViewerSelectionUnit.None)
            {
                return null;
            }

            // In Single mode the rectangle collapses to the end cell alone; otherwise it spans
            // from start to end.
            TableIndex manipulatingSelectionIndex = (SelectionMode == DataViewerSelectionMode.Single)
                ? endIndex
                : startIndex;

            // Width and height are differences, so equal indices give a zero-size rectangle
            // covering one cell.
            Int32Rect candidateBounds = Bounds(endIndex, manipulatingSelectionIndex);

            // For example FullRow with start (row 2, column 5), end (row 4, column 1) and 10
            // columns gives rows 2 through 4 and columns 0 through 9.
            if (SelectionUnit == DataViewerSelectionUnit.FullColumn)
            {
                candidateBounds.Y = 0;
                candidateBounds.Height = _contentProvider.Rows - 1;
            }
            else if (SelectionUnit == DataViewerSelectionUnit.FullRow)
            {
                candidateBounds.X = 0;
                candidateBounds.Width = _contentProvider.Columns - 1;
            }

            return candidateBounds;
        }

        /// <summary>
        /// Caps each coordinate at the row or column count only for the dimensions whose TrimToData
        /// flag is set, e.g. column 8 becomes 5 when Columns is 5 and column trimming is on.
        /// </summary>
        private TableIndex BoundToTrimmedData(TableIndex index)
        {
            int boundedColumn = index.ColumnIndex;
            if (_contentProvider.TrimToData.HasFlag(TrimToDataModes.Columns))
            {
                boundedColumn = Math.Min(index.ColumnIndex, _contentProvider.Columns);
            }

            int boundedRow = index.RowIndex;
            if (_contentProvider.TrimToData.HasFlag(TrimToDataModes.Rows))
            {
                boundedRow = Math.Min(index.RowIndex, _contentProvider.Rows);
            }

            return new TableIndex(boundedRow, boundedColumn);
        }

        /// <summary>
        /// Keeps the first rectangle whole and cuts it out of all later ones, repeating until none
        /// remain, so earlier rectangles win overlaps and the survivors keep their order.
        /// </summary>
        private void CleanupOverlappingSelectedBounds()
        {
            var cleanSelection = new List<Int32Rect>();

            while (HasSelection)
            {
                var bounds = _selection[0];
                _selection.RemoveAt(0);

                cleanSelection.Add(bounds);

                var newAreaSelection = new List<Int32Rect>();

                // The pieces of each later rectangle replace it in the remaining work list; a
                // rectangle fully covered by the kept one disappears.
                foreach (var existingBounds in _selection)
                {
                    var boundsToSubtract = Subtract(existingBounds, bounds);
                    newAreaSelection.AddRange(boundsToSubtract);
                }

                _selection.Clear();
                _selection.AddRange(newAreaSelection);
            }
            _selection.Clear();
            _selection.AddRange(cleanSelection);
        }

        /// <summary>
        /// Removes each rectangle of B from every piece of A in turn and returns a new list,
        /// leaving both inputs unchanged; an empty B returns a copy of A.
        /// </summary>
        private static List<Int32Rect> Subtract(List<Int32Rect> boundsListA, List<Int32Rect> boundsListB)
        {
            var cleanSelection = new List<Int32Rect>(boundsListA);
            var newlyCleanSelection = new List<Int32Rect>();

            foreach (var boundsB in boundsListB)
            {
                foreach (var boundsA in cleanSelection)
                {
                    newlyCleanSelection.AddRange(Subtract(boundsA, boundsB));
                }
                // The two buffers trade roles after each B so the pieces from one step become the
                // input of the next without allocating a new list.
                Pair.Swap(ref cleanSelection, ref newlyCleanSelection);
                newlyCleanSelection.Clear();
            }
            return cleanSelection;
        }

        /// <summary>
        /// Wraps a single rectangle so it goes through the list-based subtraction.
        /// </summary>
        private static List<Int32Rect> Subtract(List<Int32Rect> boundsListA, Int32Rect boundsB)
        {
            var boundsListB = new List<Int32Rect> { boundsB };
            return Subtract(boundsListA, boundsListB);
        }

        /// <summary>
        /// Yields up to four strips of A left over around B: a left and a right strip at A's full
        /// height, and a top and a bottom strip at A's full width. The strips may overlap at the
        /// corners, which the overlap cleanup later resolves.
        /// </summary>
        private static IEnumerable<Int32Rect> Subtract(Int32Rect boundsA, Int32Rect boundsB)
        {
            var top = Top(boundsA);
            var bottom = Bottom(boundsA);
            var left = Left(boundsA);
            var right = Right(boundsA);
            var horizontalEdgeA = new Range<int>(left, right);
            var verticalEdgeA = new Range<int>(top, bottom);

            var topB = Top(boundsB);
            var bottomB = Bottom(boundsB);
            var leftB = Left(boundsB);
            var rightB = Right(boundsB);
            var horizontalEdgeB = new Range<int>(leftB, rightB);
            var verticalEdgeB = new Range<int>(topB, bottomB);

            bool wasYielded = false;

            // Implementation consists of verifying the overlap on both horizontal and vertical dimension and verifying the range to be subtracted does not span
            // the entire dimension 

            if (horizontalEdgeA.Contains(leftB) && RangeIntersects(verticalEdgeA, verticalEdgeB) && leftB != left)
            {
                // Left strip covers columns left through leftB - 1; it is skipped when B starts at
                // A's left edge because it would be empty.
                yield return new Int32Rect(left, top, leftB - left - 1, boundsA.Height);
                wasYielded = true;
            }

            if (horizontalEdgeA.Contains(rightB) && RangeIntersects(verticalEdgeA, verticalEdgeB) && right != rightB)
            {
                // Right strip covers columns rightB + 1 through right.
                yield return new Int32Rect(rightB + 1, top, right - rightB - 1, boundsA.Height);
                wasYielded = true;
            }

            if (verticalEdgeA.Contains(topB) && RangeIntersects(horizontalEdgeA, horizontalEdgeB) && topB != top)
            {
                // Top strip covers rows top through topB - 1.
                yield return new Int32Rect(left, top, boundsA.Width, topB - top - 1);
                wasYielded = true;
            }


            if (verticalEdgeA.Contains(bottomB) && RangeIntersects(horizontalEdgeA, horizontalEdgeB) && bottom != bottomB)
            {
                // Bottom strip covers rows bottomB + 1 through bottom.
                yield return new Int32Rect(left, bottomB + 1, boundsA.Width, bottom - bottomB - 1);
                wasYielded = true;
            }

            // With no strip, A is either untouched or entirely inside B; B containing A's top-left
            // cell tells the two apart, so A is dropped only in the second case.
            if (!wasYielded && !Contains(boundsB, new TableIndex(top, left)))
            {
                yield return boundsA;
            }
        }

        /// <summary>
        /// Two ranges meet when either one contains an endpoint of the other, which also covers one
        /// range lying wholly inside the other.
        /// </summary>
        private static bool RangeIntersects(Range<int> rangeA, Range<int> rangeB)
        {
            return rangeA.Contains(rangeB.Minimum) || rangeA.Contains(rangeB.Maximum) || rangeB.Contains(rangeA.Minimum) || rangeB.Contains(rangeA.Maximum);
        }
        
        /// <summary>
        /// Builds the smallest inclusive rectangle holding both cells, e.g. (row 3, column 7) and
        /// (row 1, column 2) give X 2, Y 1, Width 5, Height 2, meaning columns 2 to 7 and rows 1 to
        /// 3.
        /// </summary>
        private static Int32Rect Bounds(TableIndex indexA, TableIndex indexB)
        {
            int startColumn = Math.Min(indexA.ColumnIndex, indexB.ColumnIndex);
            int startRow = Math.Min(indexA.RowIndex, indexB.RowIndex);
            int width = Math.Abs(indexA.ColumnIndex - indexB.ColumnIndex);
            int height = Math.Abs(indexA.RowIndex - indexB.RowIndex);
            return new Int32Rect(startColumn, startRow, width, height);
        }

        private static bool Contains(Int32Rect bounds, TableIndex cellIndex)
        {
            return ContainsRow(bounds, cellIndex.RowIndex) && ContainsColumn(bounds, cellIndex.ColumnIndex);
        }

        /// <summary>
        /// Height counts inclusively, so Y 4 with Height 2 covers rows 4, 5 and 6; rows above Y
        /// give a negative offset.
        /// </summary>
        private static bool ContainsRow(Int32Rect bounds, int rowIndex)
        {
            int offset = rowIndex - bounds.Y;
            return offset >= 0 && offset <= bounds.Height;
        }

        private static bool ContainsColumn(Int32Rect bounds, int columnIndex)
        {
            int offset = columnIndex - bounds.X;
            return offset >= 0 && offset <= bounds.Width;
        }

        /// <summary>
        /// Orders rectangles by top edge for List.Sort; the single shared instance avoids creating
        /// a comparer per sort.
        /// </summary>
        private sealed class TopComparer : IComparer<Int32Rect>
        {
            private TopComparer() { }

            public static readonly TopComparer Instance = new TopComparer();

            public int Compare(Int32Rect x, Int32Rect y)
            {
                return Top(x).CompareTo(Top(y));
            }
        }

        /// <summary>
        /// Right and Bottom are the last column and row covered, not one past them, because Width
        /// and Height count inclusively.
        /// </summary>
        private static int Left(Int32Rect bounds) => bounds.X;
        private static int Top(Int32Rect bounds) => bounds.Y;
        private static int Right(Int32Rect bounds) => bounds.X + bounds.Width;
        private static int Bottom(Int32Rect bounds) => bounds.Y + bounds.Height;

        private DataViewerSelectionMode _selectionMode;
        /// <summary>
        /// The view whose events drive the selection; null leaves the manager with no input.
        /// </summary>
        private TabularView _tabularView;
        private readonly ITabularCellContentProvider _contentProvider;
        /// <summary>
        /// Cell at the moving end of the current drag; null between drags and after a Ctrl-click
        /// deselection.
        /// </summary>
        private TableIndex? _activeSelectedCellIndex;
        /// <summary>
        /// Anchor of the current drag; null between drags, which makes mouse moves do nothing.
        /// </summary>
        private TableIndex? _selectionStartCellIndex;
        /// <summary>
        /// Anchor of the last finished drag, reused by Shift-click to extend from it; cleared by
        /// ClearSelection.
        /// </summary>
        private TableIndex? _previousSelectionStartCellIndex;
        /// <summary>
        /// End cell of the last finished drag; a later plain left click on it, while selected,
        /// clears the selection.
        /// </summary>
        private TableIndex? _previousSelectionEndCellIndex;
        /// <summary>
        /// Inclusive rectangles forming the selection; after Select they do not overlap and the
        /// newest range is last.
        /// </summary>
        private readonly List<Int32Rect> _selection = new List<Int32Rect>();
        /// <summary>
        /// Copy of the selection taken before each edit, against which the change event computes
        /// additions and removals.
        /// </summary>
        private readonly List<Int32Rect> _previousSelection = new List<Int32Rect>();
        // Set by SelectCell once it has taken the snapshot, so Select keeps it.
        private bool _isPreviousSelectionStored;
        /// <summary>
        /// Raised by Select, Deselect and ClearSelection only when the set of selected cells
        /// actually differs from the snapshot.
        /// </summary>
        public event EventHandler<SelectedCellIndicesChangedEventArgs> SelectedCellIndicesChanged;
    }
}
