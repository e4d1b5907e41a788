/*
 * Turns key presses on a TabularView into in-place edits and cell navigation for an
 * IDataViewerInteractionTarget, which owns the current cell, the editing state and the interaction
 * queue. Assigning TargetTabularView attaches two handlers: a PreviewKeyDown handler that acts
 * only while no edit is running, and a KeyDown handler that acts only during an edit. Before an
 * edit, an edit key enqueues an edit interaction and any other key may move focus. During an edit,
 * Escape ends the edit and navigation keys still move focus. Moves are computed in MoveFocus,
 * clamped to the focusable area set by TrimToData, and handed back through UpdateCurrentCellIndex.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Handles keyboard interactions on a DataViewer's inner TabularView
    /// </summary>
    internal sealed class DataViewerKeyboardInteractor
    {
        #region Fields

        /// <summary>
        /// All state is read and changed through this target. It is also cast to DependencyObject
        /// and IInputElement for the focus and navigation-mode calls, so it has to be a WPF
        /// element.
        /// </summary>
        private readonly IDataViewerInteractionTarget _target;
        private TabularView _tabularView;

        #endregion Fields

        #region Constructors

        public DataViewerKeyboardInteractor(IDataViewerInteractionTarget owner)
        {
            _target = owner;
        }

        #endregion Constructors

        #region Properties

        public TabularView TargetTabularView
        {
            get { return _tabularView; }
            set
            {
                // Detaching from the previous view first means that reassigning, even to the same
                // view, leaves exactly one subscription of each handler. Setting null detaches
                // both handlers.
                if (_tabularView != null)
                {
                    _tabularView.KeyDown -= OnTabularViewKeyDown;
                    _tabularView.PreviewKeyDown -= OnTabularViewPreviewKeyDown;
                }
                _tabularView = value;
                if (_tabularView != null)
                {
                    _tabularView.KeyDown += OnTabularViewKeyDown;
                    _tabularView.PreviewKeyDown += OnTabularViewPreviewKeyDown;
                }
            }
        }

        #endregion Properties

        #region Methods

        private void OnTabularViewPreviewKeyDown(object sender, KeyEventArgs e)
        {
            // While an edit is running, keys are left to the editor and the KeyDown handler.
            // Keystrokes while focus is not inside the viewport are ignored.
            if (_target.IsCurrentlyEditing || !TargetTabularView.Viewport.IsKeyboardFocusWithin)
                return;

            var targetInfo = _target.CurrentCellIndex;
            var cell = TargetTabularView.KeyboardFocusCell as DataViewerCell;

            // The edit check runs before navigation. Because IsEditKey and the navigation tests
            // exclude each other, a key that starts an edit is never marked handled here.
            HandlePossibleInPlaceEdit(e.Key, Keyboard.Modifiers, cell, targetInfo, e);

            if (HandlePossibleKeyboardNavigation(e.Key, Keyboard.Modifiers))
                e.Handled = true;
        }

        // Getting OnTableViewKeyDown to execute at a higher __priority__ than OnPreviewKeyDown is sufficient to update DataItems/DataContext for use by End Edit.
        private void OnTabularViewKeyDown(object sender, KeyEventArgs e)
        {
            if (HandleKeyDown(e.Key, Keyboard.Modifiers))
                e.Handled = true;
        }

        public bool HandleKeyDown(Key key, ModifierKeys modifiers)
        {
            // Outside an edit this returns false, leaving keys to the earlier processing in the
            // preview handler.
            if (!_target.IsCurrentlyEditing) return false;

            // Escape cancels the edit and is marked handled, so it does not reach the parents.
            if (key.IsEditCancellationKey(modifiers))
            {
                _target.EndEdit(true);
                return true;
            }

            // Other keys during an edit, such as Tab, Enter or the arrows, move focus in the same
            // way as outside an edit.
            return HandlePossibleKeyboardNavigation(key, modifiers);
        }

        public bool HandlePossibleKeyboardNavigation(Key key, ModifierKeys modifiers)
        {
            // A key that starts an edit is never treated as navigation, so it stays unhandled.
            if (key.IsEditKey(modifiers))
                return false;

            KeyboardNavigationMode navMode;
            if (key.IsTabNavigationKey(modifiers))
            {
                // The target's own TabNavigation and DirectionalNavigation settings decide whether
                // Tab and the arrow keys move between cells. A mode of None leaves the key
                // unhandled.
                navMode = KeyboardNavigation.GetTabNavigation((DependencyObject)_target);
            }
            else if (key.IsControlTabNavigationKey(modifiers))
            {
                // With control held down, move up to the next control after the DataViewer.
                FocusManager.SetFocusedElement(FocusManager.GetFocusScope((DependencyObject)_target), (IInputElement)_target);
                // Returning false leaves Ctrl+Tab unhandled after focus has been put on the
                // DataViewer itself.
                navMode = KeyboardNavigationMode.None;
            }
            else if (key.IsDirectionalKey(modifiers) || key.IsSpecialNavigationKey(modifiers))
            {
                // Arrow keys are handled by the inner control unless Control is pushed, then they get handled by the outer.
                navMode = KeyboardNavigation.GetDirectionalNavigation((DependencyObject)_target);
            }
            else
            {
                // Other keys are irrelevant.
                navMode = KeyboardNavigationMode.None;
            }

            if (navMode != KeyboardNavigationMode.None)
            {
                var focusDirection = key.ToFocusNavigationDirection(modifiers);
                if (focusDirection.HasValue)
                {
                    // Only Shift with an arrow key extends the selection; Shift+Tab and
                    // Shift+Enter move backward without extending it.
                    var extendSelection = modifiers.HasFlag(ModifierKeys.Shift) && key.IsDirectionalKey(modifiers);
                    MoveFocus(focusDirection.Value, modifiers, extendSelection);
                    return true;
                }
            }

            return false;
        }

        public void HandlePossibleInPlaceEdit(Key key, ModifierKeys modifiers, DataViewerCell cell, TableIndex index, KeyEventArgs keyboardInput)
        {
            DataViewerInteraction interaction = _target.CurrentInteraction;
            bool containsCurrentInteraction = interaction != null
                                              && interaction.TargetCellInfo.Index == index
                                              && interaction.IsActive;

            // Intended behavior is no in-place editor when the cell is already showing its editor.
            if (cell == null || containsCurrentInteraction || !key.IsEditKey(modifiers))
            {
                return;
            }

            // The new edit interaction carries the column, the row item, the index, the cell and
            // the originating key event. It is queued on the target rather than run here.
            DataViewerInteraction newInteraction = new DataViewerInteraction(
                _target,
                new DataViewerCellInfo(
                    _target.GetColumn(index.ColumnIndex),
                    _target.GetItem(index.RowIndex),
                    index),
                cell,
                DataViewerInteraction.InteractionKinds.Edit,
                keyboardInput);

            _target.EnqueueInteraction(newInteraction);
        }

        /// <summary>
        /// Changes the focused cell in response to a navigation keyboard event.
        /// </summary>
        private void MoveFocus(FocusNavigationDirection direction, ModifierKeys modifiers, bool extendSelection)
        {
            // For example, with the current cell at row 2, column 3, Ctrl+Left gives column 0 and
            // Ctrl+Right gives the last data column. Plain Up from row 0 asks for row -1, which
            // the clamp below turns into 0.
            var currentCell = _target.CurrentCellIndex;

            // Validate that a cell can exist at the move destination
            var firstCell = TableIndex.Origin;
            // The last cell in data is where Control jumps and Ctrl+End lands. The last focusable
            // cell may lie further out, up to int.MaxValue on an axis not trimmed by TrimToData,
            // and it bounds every move.
            var lastCellInData = GetLastCellInData();
            var lastFocusableCell = GetLastFocusableCell();
            var isControlPressed = modifiers.HasFlag(ModifierKeys.Control);
            TableIndex newIndex;
            switch (direction)
            {
                case FocusNavigationDirection.First:
                    newIndex = firstCell;
                    break;
                case FocusNavigationDirection.Last:
                    newIndex = lastCellInData;
                    break;
                case FocusNavigationDirection.Next:
                    newIndex = GetNextCellIndex(currentCell, lastFocusableCell);
                    break;
                case FocusNavigationDirection.Previous:
                    newIndex = GetPreviousCellIndex(currentCell, lastCellInData, firstCell);
                    break;
                case FocusNavigationDirection.Left:
                    newIndex = new TableIndex(currentCell.RowIndex, isControlPressed ? 0 : (currentCell.ColumnIndex - 1));
                    break;
                case FocusNavigationDirection.Right:
                    newIndex = new TableIndex(currentCell.RowIndex, isControlPressed ? lastCellInData.ColumnIndex : (currentCell.ColumnIndex + 1));
                    break;
                case FocusNavigationDirection.Up:
                    newIndex = new TableIndex(isControlPressed ? 0 : (currentCell.RowIndex - 1), currentCell.ColumnIndex);
                    break;
                case FocusNavigationDirection.Down:
                    newIndex = new TableIndex(isControlPressed ? lastCellInData.RowIndex : (currentCell.RowIndex + 1), currentCell.ColumnIndex);
                    break;
                default:
                    throw ExceptionBuilderBase.InvalidEnumArgument("direction", (int)direction, typeof(FocusNavigationDirection));
            }
            // Clamping keeps both indexes between 0 and the last focusable cell. A move off the
            // top or left edge therefore stays put, and Down past the data is allowed only when
            // rows are not trimmed.
            var validatedIndex = new TableIndex(
                MathUtility.Clamp(newIndex.RowIndex, 0, lastFocusableCell.RowIndex),
                MathUtility.Clamp(newIndex.ColumnIndex, 0, lastFocusableCell.ColumnIndex));

            _target.UpdateCurrentCellIndex(validatedIndex, extendSelection);
        }

        private TableIndex GetLastFocusableCell()
        {
            // Math.Max keeps an empty table at index 0 rather than -1. int.MaxValue marks an axis
            // that is not trimmed to data and is therefore unbounded.
            int lastColumn = _target.TrimToData.HasFlag(TrimToDataModes.Columns)
                                ? Math.Max(0, _target.Columns - 1)
                                : int.MaxValue;

            int lastRow = _target.TrimToData.HasFlag(TrimToDataModes.Rows)
                            ? Math.Max(0, _target.Rows - 1)
                            : int.MaxValue;

            return new TableIndex(lastRow, lastColumn);
        }

        private TableIndex GetLastCellInData()
        {
            // Always bounded by the data, whatever TrimToData says; an empty table gives the
            // origin.
            int lastColumn = Math.Max(0, _target.Columns - 1);
            int lastRow = Math.Max(0, _target.Rows - 1);
            return new TableIndex(lastRow, lastColumn);
        }

        private static TableIndex GetNextCellIndex(TableIndex currentCell, TableIndex lastCell)
        {
            TableIndex nextIndex;
            // Tab walks left to right and wraps to column 0 of the next row. With a last cell of
            // (4, 2), the cell (1, 2) moves to (2, 0), and (4, 2) stays where it is. When columns
            // are unbounded, the column test is always true, so Tab never wraps.
            if (currentCell == lastCell)
            {
                nextIndex = lastCell;
            }
            else if (currentCell.ColumnIndex < lastCell.ColumnIndex)
            {
                nextIndex = new TableIndex(currentCell.RowIndex, currentCell.ColumnIndex + 1);
            }
            else
            {
                // lastCell.ColumnIndex may be int.MaxValue, go to column zero instead
                nextIndex = new TableIndex(currentCell.RowIndex + 1, 0);
            }
            return nextIndex;
        }

        private static TableIndex GetPreviousCellIndex(TableIndex currentCell, TableIndex lastCell, TableIndex firstCell)
        {
            TableIndex previousIndex;
            // Shift+Tab walks right to left and wraps to the last data column of the previous row.
            // So (2, 0) moves to row 1 at the last data column, while the origin stays where it
            // is.
            if (currentCell == firstCell)
            {
                previousIndex = firstCell;
            }
            else if (currentCell.ColumnIndex > firstCell.ColumnIndex)
            {
                previousIndex = new TableIndex(currentCell.RowIndex, currentCell.ColumnIndex - 1);
            }
            else
            {
                // the first cell index is zero, but lastFocusableCell was bounded by int.MaxValue; go to last cell instead
                previousIndex = new TableIndex(currentCell.RowIndex - 1, lastCell.ColumnIndex);
            }
            return previousIndex;
        }

        #endregion Methods
    }
}
