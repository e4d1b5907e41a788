/*
 * Models one cell-edit interaction and its life cycle, in which a status moves from Pending
 * through Prepared and Begun to Committed or Canceled. Prepare, CellChangedToEdit and
 * CellChangedToSummary each set the status first and then report an edit event to the owner, and
 * the event type is chosen from that new status. The Cell setter ties the interaction to its cell
 * through the manager's attached property, so a cell can find the interaction that drives it. Two
 * interactions are equal when their TargetCellInfo values are equal, whatever their kinds, cells
 * or source events.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	internal class DataGridInteraction : IEquatable<DataGridInteraction>
	{
		/// <summary>
		/// ProgrammaticEdit sets both bits, so IsEdit and IsProgrammatic are both true for it.
		/// </summary>
		[Flags]
		internal enum InteractionKinds
		{
			None = 0,
			Edit = 1 << 0,
			Programmatic = 1 << 1,
			ProgrammaticEdit = Edit | Programmatic
		}

		internal enum InteractionStatus
		{
			Pending,
			Prepared,
			Begun,
			Committed,
			Canceled
		}

		private readonly IDataGridInteractionTarget _owner;
		/// <summary>
		/// Written only through the Status property, so every change goes through the debug check
		/// first.
		/// </summary>
		private InteractionStatus _status;
		private DataGridCell _cell;
		public DataGridCellInfo TargetCellInfo { get; }

		public InteractionKinds Kinds { get; }

		public InputEventArgs SourceEvent { get; }

		public InteractionStatus Status
		{
			get { return _status; }
			private set
			{
				AssertValidStatus(value);
				_status = value;
			}
		}

		/// <summary>
		/// Because of the Conditional attribute, calls to this method are compiled only into DEBUG
		/// builds.
		/// </summary>
		[Conditional("DEBUG")]
		private void AssertValidStatus(InteractionStatus value)
		{
			if (value != _status)
			{
				switch (value)
				{
					case InteractionStatus.Prepared:
						break;
					case InteractionStatus.Begun:
						break;
					case InteractionStatus.Committed:
						break;
					case InteractionStatus.Canceled:
						break;
				}
			}
		}

		public DataGridCell Cell
		{
			[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Most of the time this.Cell is not owned by this.")]
			get { return _cell; }
			// The old cell is cleared only if it still points at this interaction, so a cell
			// already claimed by another interaction keeps that claim.
			set
			{
                if ((_cell != null) && DataGridInteractionManager.GetAssociatedInteraction(_cell) == this)
				{
					DataGridInteractionManager.SetAssociatedInteraction(_cell, null);
				}
				_cell = value;
				if (_cell != null)
				{
                    DataGridInteractionManager.SetAssociatedInteraction(_cell, this);
				}
			}
		}

		public bool IsEdit
		{
			get { return Kinds.HasFlag(InteractionKinds.Edit); }
		}

		public bool IsProgrammatic
		{
			get { return Kinds.HasFlag(InteractionKinds.Programmatic); }
		}

		public bool IsActive
		{
			// A Pending interaction is not active yet; it counts as active from Prepare until it
			// reaches Committed or Canceled.
			get { return Status == InteractionStatus.Prepared || Status == InteractionStatus.Begun; }
		}

		public DataGridInteraction(IDataGridInteractionTarget owner, DataGridCellInfo info, DataGridCell cell, InteractionKinds kinds, InputEventArgs sourceEvent)
		{
			_owner = owner;
			TargetCellInfo = info;
			Kinds = kinds;
			SourceEvent = sourceEvent;
			// Assigned through the property so that the cell gets its association at construction.
			Cell = cell;

			// Pending is also the enum's default value, so this assignment changes nothing but
			// still passes through the setter.
			Status = InteractionStatus.Pending;
		}

		public void CellChangedToEdit()
		{
			// The status is set before the owner is told, so the event that the owner receives
			// reports Begin.
			Status = InteractionStatus.Begun;

			_owner.OnCellBeginEdit(GetEditEventArgs());
		}

		public void CellChangedToSummary()
		{
			// A cell that returns to summary before the interaction reached Begun counts as
			// canceled: Pending or Prepared become Canceled, Begun becomes Committed, and Canceled
			// and Committed keep their status.
			Status = (Status == InteractionStatus.Canceled || (int)Status < (int)InteractionStatus.Begun)
				? InteractionStatus.Canceled
				: InteractionStatus.Committed;

			_owner.OnCellEditEnded(GetEditEventArgs());
		}

		public void Prepare()
		{
			// The cell takes the target's index before it enters edit mode and before the owner's
			// prepare event is raised.
			if (Cell != null)
			{
				Cell.Index = TargetCellInfo.Index;
			}

			Status = InteractionStatus.Prepared;
			Cell?.EnterEditMode();
			_owner.OnPrepareCellForEdit(GetEditEventArgs());
		}

		public void Begin()
		{
			// Only asks the cell to enter edit mode; the status becomes Begun later, in
			// CellChangedToEdit, not here.
			Cell?.EnterEditMode();
		}

		public void End(bool cancel)
		{
			// A cell that is missing or already in summary mode will never raise its own change
			// back to summary, so the end is completed here directly, a cancel as Canceled.
			if (Cell == null || Cell.State == DataGridCellState.Summary)
			{
				if (cancel)
				{
					Status = InteractionStatus.Canceled;
				}
				CellChangedToSummary();
			}
			else
			{
				// The cell leaves edit mode itself and commits unless cancel is set; this path
				// sets no status.
				Cell.ExitEditMode(commit: !cancel);
			}
		}


		private CellEditEventArgs GetEditEventArgs()
		{
			CellEditEventType eventType = CellEditEventType.Begin;
			// The event type follows the current status: Pending, Prepared and Begun report Begin,
			// Committed reports EndWithCommit and Canceled reports EndWithNoCommit.
			switch (Status)
			{
				case InteractionStatus.Pending:
					eventType = CellEditEventType.Begin;
					break;
				case InteractionStatus.Prepared:
					eventType = CellEditEventType.Begin;
					break;
				case InteractionStatus.Begun:
					eventType = CellEditEventType.Begin;
					break;
				case InteractionStatus.Committed:
					eventType = CellEditEventType.EndWithCommit;
					break;
				case InteractionStatus.Canceled:
					eventType = CellEditEventType.EndWithNoCommit;
					break;
			}
			// The index is passed both on its own and inside TargetCellInfo.
			return new CellEditEventArgs(TargetCellInfo.Index, TargetCellInfo, Cell, eventType, SourceEvent);
		}

		/// <summary>
		/// Equality depends on TargetCellInfo alone, so a programmatic interaction and a keyboard
		/// interaction on the same cell compare equal.
		/// </summary>
		public bool Equals(DataGridInteraction other) => other != null && Equals(TargetCellInfo, other.TargetCellInfo);
	}
}
