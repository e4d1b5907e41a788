/*
 * Turns key presses on the tabular view into edit starts, edit cancels and focus moves. While no
 * edit is active, the preview handler offers the key first as an in-place edit, which queues a new
 * Edit interaction on the focused cell, and then as navigation. During an edit, the KeyDown
 * handler ends the edit with a cancel on the cancellation key and otherwise tries navigation.
 * Navigation takes its mode from the target's tab or directional setting, maps the key to a
 * direction, computes a new index, and clamps it between the origin and the last focusable cell
 * before updating the current cell.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	internal class DataGridKeyboardInteractor
	{
		private readonly IDataGridInteractionTarget _target;
		private TabularView _tabularView;

		public DataGridKeyboardInteractor(IDataGridInteractionTarget owner)
		{
			_target = owner;
		}

		public TabularView TargetTabularView
		{
			get { return _tabularView; }
			set
			{
				// Both handlers are removed from the old view before they are added to the new
				// one, so one view never calls them twice.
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

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "We check TargetTabularView instead")]
		private void OnTabularViewPreviewKeyDown(object sender, KeyEventArgs e)
		{
			// The preview path runs only while no edit is active and keyboard focus is inside the
			// viewport.
			if (!_target.IsCurrentlyEditing && TargetTabularView.Viewport.IsKeyboardFocusWithin)
			{
				var index = _target.CurrentCellIndex;
				var cell = TargetTabularView.KeyboardFocusCell as DataGridCell;
				// Navigation returns false for edit keys, so a key that starts an edit is not also
				// handled as navigation.
				HandlePossibleInPlaceEdit(e.Key, Keyboard.Modifiers, cell, index, e);
				if (HandlePossibleKeyboardNavigation(e.Key, Keyboard.Modifiers))
				{
					// Marking the preview event handled keeps the key from reaching ordinary
					// KeyDown handlers.
					e.Handled = true;
				}
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "No-op if TargetTabularView is null")]
		private void OnTabularViewKeyDown(object sender, KeyEventArgs e)
		{
			if (HandleKeyDown(e.Key, Keyboard.Modifiers))
			{
				e.Handled = true;
			}
		}

		public bool HandleKeyDown(Key key, ModifierKeys modifiers)
		{
			// Outside an edit, the preview handler has already dealt with the key, so this path
			// does nothing.
			if (!_target.IsCurrentlyEditing)
			{
				return false;
			}

			if (key.IsEditCancellationKey(modifiers))
			{
				_target.EndEdit(true);
				return true;
			}

			return HandlePossibleKeyboardNavigation(key, modifiers);
		}

		public bool HandlePossibleKeyboardNavigation(Key key, ModifierKeys modifiers)
		{
			// Edit keys are left to the edit.
			if (key.IsEditKey(modifiers))
			{
				return false;
			}
			KeyboardNavigationMode navigationMode;
			if (key.IsTabNavigationKey(modifiers))
			{
				// Tab uses the target's TabNavigation setting; if that setting is None, no move
				// happens.
				navigationMode = KeyboardNavigation.GetTabNavigation((DependencyObject)_target);
			}
			else if (key.IsControlTabNavigationKey(modifiers))
			{
				// Ctrl+Tab moves logical focus to the grid within its focus scope and does not
				// move the current cell.
				FocusManager.SetFocusedElement(FocusManager.GetFocusScope((DependencyObject)_target), (IInputElement)_target);
				navigationMode = KeyboardNavigationMode.None;
			}
			else if ((key.IsDirectionalKey(modifiers) || key.IsSpecialNavigationKey(modifiers)))
			{
				navigationMode = KeyboardNavigation.GetDirectionalNavigation((DependencyObject)_target);
			}
			else
			{
				navigationMode = KeyboardNavigationMode.None;
			}

			// A None mode set on the target disables the move even for keys that map to a
			// direction.
			if (navigationMode != KeyboardNavigationMode.None)
			{
				var moveFocusDirection = key.ToFocusNavigationDirection(modifiers);
				if (moveFocusDirection != null)
				{
					// Shift extends the selection only together with a directional key.
					var extendSelection = modifiers.HasFlag(ModifierKeys.Shift) && key.IsDirectionalKey(modifiers);
					MoveFocus(moveFocusDirection.Value, modifiers, extendSelection);
					return true;
				}
			}
			return false;
		}

		public void HandlePossibleInPlaceEdit(Key key, ModifierKeys modifiers, DataGridCell cell, TableIndex index, KeyEventArgs keyboardInput)
		{
			var interaction = _target.CurrentInteraction;
			var isAlreadyBeingEdited = (interaction != null && interaction.TargetCellInfo.Index == index)
					&& (interaction.IsActive);
			if (cell == null || isAlreadyBeingEdited || !key.IsEditKey(modifiers))
			{
				return;
			}
			var newInteraction = new DataGridInteraction(_target, new DataGridCellInfo(_target.GetColumn(index.ColumnIndex), _target.GetItem(index.RowIndex), index), cell, DataGridInteraction.InteractionKinds.Edit, keyboardInput);
			_target.EnqueueInteraction(newInteraction);
		}

		private void MoveFocus(FocusNavigationDirection direction, ModifierKeys modifiers, bool extendSelection)
		{
			var currentIndex = _target.CurrentCellIndex;
			var firstCell = TableIndex.Origin;
			var lastCellInData = GetLastCellInData();
			var lastFocusableCell = GetLastFocusableCell();
			// With Control held, the directional moves jump to an edge of the data instead of
			// stepping one cell.
			var currentContent = modifiers.HasFlag(ModifierKeys.Control);

			TableIndex navigatedToIndex;
			switch (direction)
			{
				case FocusNavigationDirection.First:
					navigatedToIndex = firstCell;
					break;

				case FocusNavigationDirection.Last:
					navigatedToIndex = lastCellInData;
					break;

				case FocusNavigationDirection.Next:
					navigatedToIndex = GetNextCellIndex(currentIndex, lastFocusableCell);
					break;

				case FocusNavigationDirection.Previous:
					navigatedToIndex = GetPreviousCellIndex(currentIndex, lastCellInData, firstCell);
					break;

				case FocusNavigationDirection.Left:
					// Ctrl+Left goes to column 0; Left from column 0 gives -1, which the clamp
					// below turns back into 0.
					navigatedToIndex = new TableIndex(currentIndex.RowIndex, currentContent ? 0 : currentIndex.ColumnIndex - 1);
					break;

				case FocusNavigationDirection.Right:
					// Ctrl+Right targets the last data column even when the focusable area reaches
					// further.
					navigatedToIndex = new TableIndex(currentIndex.RowIndex, currentContent ? lastCellInData.ColumnIndex : currentIndex.ColumnIndex + 1);
					break;

				case FocusNavigationDirection.Up:
					navigatedToIndex = new TableIndex(currentContent ? 0 : currentIndex.RowIndex - 1, currentIndex.ColumnIndex);
					break;

				case FocusNavigationDirection.Down:
					navigatedToIndex = new TableIndex(currentContent ? lastCellInData.RowIndex : currentIndex.RowIndex + 1, currentIndex.ColumnIndex);
					break;

				default:
					throw ExceptionBuilderBase.InvalidEnumArgument(nameof(direction), (int)direction, typeof(FocusNavigationDirection));
			}
			// The clamp keeps the index between the origin and the last focusable cell: with 10
			// rows, Down from row 9 stays at row 9 when rows are trimmed and reaches row 10 when
			// they are not.
			TableIndex newCellIndex = new TableIndex(
				MathUtility.Clamp(navigatedToIndex.RowIndex, firstCell.RowIndex, lastFocusableCell.RowIndex),
				MathUtility.Clamp(navigatedToIndex.ColumnIndex, firstCell.ColumnIndex, lastFocusableCell.ColumnIndex)
			);
			_target.UpdateCurrentCellIndex(newCellIndex, extendSelection);
		}

		private TableIndex GetLastFocusableCell()
		{
			// An axis that is not trimmed gets int.MaxValue as its limit, leaving it unbounded;
			// Math.Max keeps a trimmed limit at 0 when the grid has no columns or rows.
			var lastColumnIndex = _target.TrimToData.HasFlag(TrimToDataModes.Columns)
				? Math.Max(0, _target.Columns - 1)
				: int.MaxValue;
			return new TableIndex(_target.TrimToData.HasFlag(TrimToDataModes.Rows) ? Math.Max(0, _target.Rows - 1) : int.MaxValue, lastColumnIndex);
		}

		private TableIndex GetLastCellInData()
		{
			// Always bounded by the data; an empty grid gives the origin.
			var lastColumnIndex = Math.Max(0, _target.Columns - 1);
			return new TableIndex(Math.Max(0, _target.Rows - 1), lastColumnIndex);
		}

		private static TableIndex GetNextCellIndex(TableIndex currentCell, TableIndex lastCell)
		{
			TableIndex navigationIndex;

			// Next receives the last focusable cell, so when columns are not trimmed its column is
			// int.MaxValue and Next keeps stepping right without wrapping; with 4 trimmed columns,
			// (2,3) wraps to (3,0).
			if (currentCell == lastCell) // if currentCell == lastCell, we're at the last corner, stay there
			{
				navigationIndex = lastCell;
			}
			else if (currentCell.ColumnIndex < lastCell.ColumnIndex) // if we're not at final column, just add one
			{
				navigationIndex = new TableIndex(currentCell.RowIndex, currentCell.ColumnIndex + 1);
			}
			else // if we're not at final cell but at end of a row, wrap to the beginning of the next line
			{
				navigationIndex = new TableIndex(currentCell.RowIndex + 1, 0);
			}
			return navigationIndex;
		}

		private static TableIndex GetPreviousCellIndex(TableIndex currentCell, TableIndex lastCell, TableIndex firstCell)
		{
			TableIndex navigationIndex;

			// Previous receives the last data cell, so a wrap lands in the last data column: with
			// 4 columns, (2,0) goes to (1,3).
			if (currentCell == firstCell) // if currentCell == firstCell, we're at the first corner, stay there
			{
				navigationIndex = firstCell;
			}
			else if (currentCell.ColumnIndex > firstCell.ColumnIndex) // if we're not at first column, just subtract one
			{
				navigationIndex = new TableIndex(currentCell.RowIndex, currentCell.ColumnIndex - 1);
			}
			else // if we're at the beginning of a row, wrap to the end of the previous line
			{
				navigationIndex = new TableIndex(currentCell.RowIndex - 1, lastCell.ColumnIndex);
			}
			return navigationIndex;
		}
	}
}
