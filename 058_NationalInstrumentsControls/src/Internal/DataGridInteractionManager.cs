/*
 * Coordinates the data grid's cell-edit interactions and holds at most one current interaction and
 * one pending interaction. EnqueueInteraction first checks that a new interaction is editable,
 * then ends any active edit with a commit, and then makes the interaction current at once, or
 * pending if one is already current. After each RenderCompleted that leaves the viewport clean,
 * the current interaction is advanced: a Pending one is prepared and a Prepared one is begun once
 * its cell holds keyboard focus, and an ended one is replaced by the pending one. Progress relies
 * on repeated InvalidateViewportRender calls, so each step is render, check, then act. The manager
 * also gives its keyboard and mouse interactors the same tabular view.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	internal class DataGridInteractionManager
	{
		private DataGridInteraction _currentInteraction;
		private readonly DataGridKeyboardInteractor _keyboardInteractor;
		private readonly DataGridMouseInteractor _mouseInteractor;
		private DataGridInteraction _pendingInteraction;
		private TabularView _tabularView;
		private readonly IDataGridInteractionTarget _target;
		/// <summary>
		/// Attached property on a DataGridCell holding the interaction tied to that cell;
		/// DataGridInteraction.Cell sets and clears it.
		/// </summary>
		public static readonly DependencyProperty AssociatedInteractionProperty;

		static DataGridInteractionManager()
		{
            AssociatedInteractionProperty = DependencyProperty.RegisterAttached("AssociatedInteraction", typeof(DataGridInteraction), typeof(DataGridInteractionManager), new PropertyMetadata());
		}

		public DataGridInteractionManager(IDataGridInteractionTarget target)
		{
			_target = target;
			_keyboardInteractor = new DataGridKeyboardInteractor(target);
			_mouseInteractor = new DataGridMouseInteractor(target);
		}

		public bool IsCurrentlyEditing
		{
			// True only for an active edit interaction, so a Pending interaction or a non-edit
			// interaction does not count.
			get { return CurrentInteraction != null && CurrentInteraction.IsActive && CurrentInteraction.IsEdit; }
		}

		public TabularView TargetTabularView
		{
			get { return _tabularView; }
			set
			{
				// The render handler moves from the old view to the new one, and both interactors
				// receive the same view, null included.
				if (_tabularView != null)
				{
					_tabularView.RenderCompleted -= OnRenderCompleted;
				}
				_tabularView = value;
				if (_tabularView != null)
				{
					_tabularView.RenderCompleted += OnRenderCompleted;
				}
				_keyboardInteractor.TargetTabularView = _tabularView;
				_mouseInteractor.TargetTabularView = _tabularView;
			}
		}

		public bool BeginEdit(TableIndex index)
		{
			// Refuses while the target is already editing, or when the column index is negative or
			// greater than the column count.
			if (_target.IsCurrentlyEditing
				|| index.ColumnIndex > _target.Columns
				|| index.ColumnIndex < 0)
			{
				return false;
			}

			var column = _target.GetColumn(index.ColumnIndex);
			var itemAtRow = _target.GetItem(index.RowIndex);
			// The interaction starts without a cell; because it is programmatic,
			// ProcessInteractionQueue later gives it the keyboard-focused cell.
			var interaction = new DataGridInteraction(_target, new DataGridCellInfo(column, itemAtRow, index), null, DataGridInteraction.InteractionKinds.ProgrammaticEdit, null);
			_target.UpdateCurrentCellIndex(index, false);
			// The current cell moves to the index and a render is posted, so the focused cell can
			// appear before the interaction needs it.
			TargetTabularView.InvalidateViewportRender();
			EnqueueInteraction(interaction);
			// True only when the interaction was accepted, either as current or as pending; an
			// interaction that ShouldQueueInteraction rejects gives false.
			return CurrentInteraction == interaction || _pendingInteraction == interaction;
		}

		public void EnqueueInteraction(DataGridInteraction interaction)
		{
			if (!ShouldQueueInteraction(interaction))
			{
				return;
			}
			if (IsCurrentlyEditing)
			{
				// Any active edit is ended with a commit before the new interaction is queued.
				_target.EndEdit(false);
			}
			Enqueue(interaction);
		}

		public DataGridInteraction CurrentInteraction
		{
			get { return _currentInteraction; }
			private set
			{
				// BeginInteractionCore runs only when a different, non-null interaction is
				// assigned; assigning null or the same interaction does nothing more.
				var beginInteraction = (value != null) && (value != _currentInteraction);
				_currentInteraction = value;
				if (beginInteraction)
				{
					BeginInteractionCore();
				}
			}
		}

		public void EndEdit(bool cancel)
		{
			if (CurrentInteraction != null)
			{
				// End either finishes at once or lets the cell leave edit mode; the render lets
				// OnRenderCompleted see the ended status and dequeue it.
				CurrentInteraction.End(cancel);
				TargetTabularView.InvalidateViewportRender();
			}
		}

		private void BeginInteractionCore()
		{
			var interaction = CurrentInteraction;
			var targetIndex = interaction.TargetCellInfo.Index;
			// Because of short-circuiting, CreateRow runs only for a row at or past the row count
			// when the current interaction edits that exact index; with 5 rows, an edit at row 5
			// creates a row and an edit at row 3 does not.
			var needsCellGeneration = targetIndex.RowIndex >= _target.Rows && InteractionAllowsRowGeneration(targetIndex) && _target.CreateRow(targetIndex) != null;

			if (interaction.Cell != null)
			{
				if (needsCellGeneration)
				{
					interaction.Cell.DataContext = _target.GetCellDataContext(targetIndex.RowIndex, targetIndex.ColumnIndex);
				}
				interaction.Prepare();
			}
			else
			{
				// Without a cell, a render is posted so that ProcessInteractionQueue can supply
				// one from the focused cell.
				TargetTabularView.InvalidateViewportRender();
			}
		}

		private void Dequeue()
		{
			// The pending interaction, possibly null, becomes current, and the setter starts it
			// when it is not null.
			CurrentInteraction = _pendingInteraction;
			_pendingInteraction = null;

			if (CurrentInteraction != null)
			{
				TargetTabularView.InvalidateViewportRender();
			}
		}

		private void Enqueue(DataGridInteraction interaction)
		{
			if (_currentInteraction == null)
			{
				CurrentInteraction = interaction;
			}
			else
			{
				// A later interaction replaces one that is already pending, because only one
				// waiting slot exists.
				_pendingInteraction = interaction;
			}
		}

		///<summary>
		/// Determine if the interaction should be processed,
		///  so that the interaction only allows a single row generation in an explicit cell.
		///</summary>
		private bool InteractionAllowsRowGeneration(TableIndex index)
		{
			var interaction = _currentInteraction;
			return interaction != null && interaction.IsEdit && index == interaction.TargetCellInfo.Index;
		}

		private bool IsIndexEditable(TableIndex index)
		{
			// Without a tabular view, no index is editable.
			if (_tabularView == null)
			{
				return false;
			}
			var column = _target.GetColumn(index.ColumnIndex);
			return _tabularView.IsCellInNavigableArea(index) && column != null && !column.IsReadOnly;
		}

		private void OnRenderCompleted(object sender, EventArgs e)
		{
			// Acts only after a render that left the viewport clean, so the cells it inspects are
			// up to date.
			if (!TargetTabularView.Viewport.IsViewportDirty && CurrentInteraction != null)
			{
				ProcessInteractionQueue(CurrentInteraction);
			}
		}

		private void ProcessInteractionQueue(DataGridInteraction interaction)
		{
			var keyboardFocusedCell = TargetTabularView.KeyboardFocusCell as DataGridCell;
			if (interaction.IsProgrammatic && interaction.Cell == null)
			{
				// A programmatic interaction without a cell adopts the keyboard-focused cell here.
				interaction.Cell = keyboardFocusedCell;
			}
			var interactionCell = interaction.Cell;
			// Work proceeds only when the interaction's cell is the focused cell and is loaded.
			var cellIsBeingFocused = interactionCell != null && interactionCell == keyboardFocusedCell && keyboardFocusedCell.IsLoaded;

			switch (interaction.Status)
			{
				case DataGridInteraction.InteractionStatus.Pending:
					if (cellIsBeingFocused)
					{
						interaction.Prepare();
					}
					TargetTabularView.InvalidateViewportRender(); // post another render to check we're ready to do something else
					break;
				case DataGridInteraction.InteractionStatus.Prepared:
					if (cellIsBeingFocused)
					{
						interaction.Begin();
					}
					break;
				case DataGridInteraction.InteractionStatus.Committed:
				// An ended interaction is replaced by the pending one; a Begun interaction is left
				// unchanged here.
				case DataGridInteraction.InteractionStatus.Canceled:
					Dequeue();
					break;
			}
		}

		private bool ShouldQueueInteraction(DataGridInteraction interaction)
		{
			var interactionCell = interaction.Cell;
			var index = interaction.TargetCellInfo.Index;
			// A user interaction needs a writable cell that belongs to this grid, while a
			// programmatic one skips the cell checks; both need an editable index and a target
			// that is not read-only.
			return (interaction.IsProgrammatic
					|| (interactionCell != null && !interactionCell.IsReadOnly && interactionCell.ParentDataGrid == _target))
				&& IsIndexEditable(index)
				&& !_target.IsReadOnly;
		}

		public static DataGridInteraction GetAssociatedInteraction(DataGridCell element)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));
			return (DataGridInteraction)element.GetValue(AssociatedInteractionProperty);
		}

		public static void SetAssociatedInteraction(DataGridCell element, DataGridInteraction value)
		{
			DalneLix.NotNull(DalneLix.GuardParam(element, nameof(element)));

			element.SetValue(AssociatedInteractionProperty, value);
		}
	}
}
