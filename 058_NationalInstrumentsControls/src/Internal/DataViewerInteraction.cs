/*
 * Tracks one edit of a data viewer table cell: it holds the target cell info, the kind flags and
 * the input event that started it, steps its Status through a fixed sequence, and reports each
 * change to its owner as a cell edit event. The owner calls Prepare, Begin and End.
 * CellChangedToEdit and CellChangedToSummary move Status to Begun and to Committed or Canceled and
 * raise the begin and end events. The Cell setter keeps the cell's associated interaction in
 * DataViewerInteractionManager pointing at this object.
 */
using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using NationalInstruments.Controls.Properties;
using NationalInstruments.Controls.Primitives.Tables;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class DataViewerInteraction : IEquatable<DataViewerInteraction>
    {
        /// <summary>
        /// Flags combine bitwise: ProgrammaticEdit is 3, so both IsEdit and IsProgrammatic are true
        /// for it, while None (0) makes both false.
        /// </summary>
        [Flags]
        internal enum InteractionKinds
        {
            None = 0,

            Edit = 1 << 0,
            Programmatic = 1 << 1,
            ProgrammaticEdit = Edit | Programmatic
        }

        /// <summary>
        /// Declaration order matters because CellChangedToSummary compares with "&lt;": Pending is
        /// 0, Prepared 1 and Begun 2, so reordering members changes which endings count as commits.
        /// </summary>
        internal enum InteractionStatus
        {
            Pending,
            Prepared,
            Begun,
            Committed,
            Canceled
        }

        /// <summary>
        /// Receives the prepare, begin and end edit callbacks raised by this interaction.
        /// </summary>
        private readonly IDataViewerInteractionTarget _owner; // this is just here for the event forwarding
        private InteractionStatus _status; // do not use directly use prop
        private Primitives.Tables.DataViewerCell _cell; // do not use directly use prop

        #region Public Interaction Properites

        public DataViewerCellInfo TargetCellInfo { get; }

        public InteractionKinds Kinds { get; }

        public InputEventArgs SourceEvent { get; }

        #endregion Public Interaction Properites

        #region Internal State Properties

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
        /// Marked Conditional("DEBUG"), so the call is compiled out of non-DEBUG builds and the
        /// Status setter then only stores the value.
        /// </summary>
        [Conditional("DEBUG")]
        [SuppressMessage("Microsoft.Design", "CA1801:ReviewUnusedParameters", MessageId = "value")]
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

        public Primitives.Tables.DataViewerCell Cell
        {
            get
            {
                return _cell;
            }
            set
            {
                // The old cell is unlinked only if it still points at this interaction, so a cell
                // already taken over by another interaction keeps that link.
                if (null != _cell && DataViewerInteractionManager.GetAssociatedInteraction(_cell) == this)
                {
                    DataViewerInteractionManager.SetAssociatedInteraction(_cell, null);
                }
                _cell = value;
                if (null != _cell)
                {
                    DataViewerInteractionManager.SetAssociatedInteraction(_cell, this);
                }
            }
        }

        #endregion Internal State Properties

        public bool IsEdit { get { return Kinds.HasFlag(InteractionKinds.Edit); } }

        public bool IsProgrammatic { get { return Kinds.HasFlag(InteractionKinds.Programmatic); } }

        /// <summary>
        /// False for Pending, Committed and Canceled, so a constructed but unprepared interaction
        /// is not active.
        /// </summary>
        public bool IsActive { get { return Status == InteractionStatus.Prepared || Status == InteractionStatus.Begun; } }

        #region Constructor

        public DataViewerInteraction(IDataViewerInteractionTarget owner, DataViewerCellInfo info, Primitives.Tables.DataViewerCell cell, InteractionKinds kinds, InputEventArgs sourceEvent)
        {
            _owner = owner;
            TargetCellInfo = info;
            Kinds = kinds;
            SourceEvent = sourceEvent;
            // Assigned through the property so the new cell is linked to this interaction at
            // construction; a null cell leaves no link.
            Cell = cell;
            Status = InteractionStatus.Pending;
        }

        #endregion Constructor

        #region Called By Owner to set Cell's State and to Raise Events

        public void CellChangedToEdit()
        {
            Status = InteractionStatus.Begun;
            _owner.OnCellBeginEdit(GetEditEventArgs());
        }

        public void CellChangedToSummary()
        {
            // Only an interaction that reached Begun can commit: ending from Prepared (1 < 2) or
            // Pending gives Canceled, ending from Begun gives Committed, and an explicit Canceled
            // stays Canceled.
            Status = Status == InteractionStatus.Canceled || Status < InteractionStatus.Begun ?
                     InteractionStatus.Canceled : InteractionStatus.Committed;
            _owner.OnCellEditEnded(GetEditEventArgs());
        }

        #endregion Called By Owner to set Cell's State and to Raise Events

        #region called by interaction owner to set the interaction's state

        public void Prepare()
        {
            if (null != Cell)
            {
                // Points the cell at the target row and column before it enters edit mode.
                Cell.Index = TargetCellInfo.Index;
            }
            Status = InteractionStatus.Prepared;
            Cell?.EnterEditMode();
            // Args are built after Status becomes Prepared, which GetEditEventArgs maps to Begin.
            _owner.OnPrepareCellForEdit(GetEditEventArgs());
        }

        public void Begin()
        {
            // need to re-apply the edit mode as clearing the cache causes it to revert to an unknown state
            // i-e- if we not explictley do this at the right times, we run into issues like DE16603.
            Cell?.EnterEditMode();
        }

        public void End(bool cancel)
        {
            // With no cell, or a cell in the Unknown visual state, the visual edit exit can't run,
            // so the end path is driven directly. In that path a cancel is recorded as Canceled;
            // otherwise the outcome comes from the current Status.
            if (null == Cell || Cell.State == DataViewerCellVisualState.Unknown)
            {
                // Edit can occur without being on the table, i-e- dropdown never loades
                if (cancel)
                {
                    // Setting Canceled first makes CellChangedToSummary keep Canceled even if the
                    // interaction had reached Begun.
                    Status = InteractionStatus.Canceled;
                }
                CellChangedToSummary();
            }
            else
            {
                // The commit flag is the inverse of cancel; this branch leaves Status unchanged
                // and passes the outcome to the cell's edit-mode exit.
                Cell.ExitEditMode(!cancel);
            }
        }

        #endregion called by interaction owner to set the interaction's state

        #region Event Args Creation for Interaction's Status

        private CellEditEventArgs GetEditEventArgs()
        {
            // Begin is also the result for any Status value not matched below.
            CellEditEventType editType = CellEditEventType.Begin;
            // Events are raised after Status changes, so Begun (set by CellChangedToEdit) maps to
            // Begin and Committed maps to EndWithCommit.
            switch (Status)
            {
                case InteractionStatus.Pending:
                    editType = CellEditEventType.Begin;
                    break;
                case InteractionStatus.Prepared:
                    editType = CellEditEventType.Begin;
                    break;
                case InteractionStatus.Begun:
                    editType = CellEditEventType.Begin;
                    break;
                case InteractionStatus.Committed:
                    editType = CellEditEventType.EndWithCommit;
                    break;
                case InteractionStatus.Canceled:
                    editType = CellEditEventType.EndWithNoCommit;
                    break;
            }
            // The index is taken from TargetCellInfo and is passed both on its own and inside the
            // info; Cell may be null here.
            return new CellEditEventArgs(TargetCellInfo.Index, TargetCellInfo, Cell, editType, SourceEvent);
        }

        #endregion Event Args Creation for Interaction's State

        #region Object Override

        /// <inheritdoc/>
        public bool Equals(DataViewerInteraction other)
        {
            // Equality depends only on TargetCellInfo, so two interactions on the same cell
            // compare equal whatever their kinds, status or cell; a null argument gives false.
            return null != other && object.Equals(TargetCellInfo, other.TargetCellInfo);
        }

        #endregion Object Override
    }
}
