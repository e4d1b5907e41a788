namespace NationalInstruments.Controls
{
    using NationalInstruments.Restricted;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls.Primitives;

    public partial class DataGrid
    {
        /// <summary>
        /// Raised through IDataGridInteractionTarget.OnCellBeginEdit.
        /// </summary>
        private EventHandler<CellEditEventArgs> _CellBeginEdit;

        /// <summary>
        /// Occurs when a cell begins editing.
        /// </summary>
        public event EventHandler<CellEditEventArgs> CellBeginEdit
        {
            add { _CellBeginEdit += value; }
            remove { _CellBeginEdit -= value; }
        }

        /// <summary>Raises the <see cref="CellBeginEdit"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnCellBeginEdit(CellEditEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var @event = _CellBeginEdit;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        /// <summary>
        /// The grid subscribes to this event in its constructor, so its own handler runs before
        /// later subscribers.
        /// </summary>
        private EventHandler<CellEditEventArgs> _CellEditEnded;

        /// <summary>
        /// Occurs when editing of a cell has ended.
        /// </summary>
        public event EventHandler<CellEditEventArgs> CellEditEnded
        {
            add { _CellEditEnded += value; }
            remove { _CellEditEnded -= value; }
        }

        /// <summary>Raises the <see cref="CellEditEnded"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnCellEditEnded(CellEditEventArgs e)
        {
            // Raised through IDataGridInteractionTarget.OnCellEditEnded. The grid's own handler
            // may move the current cell.
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var @event = _CellEditEnded;
            if (@event != null)
            {
                @event(this, e);
            }
        }

        /// <summary>
        /// Raised through IDataGridInteractionTarget.OnPrepareCellForEdit.
        /// </summary>
        private EventHandler<CellEditEventArgs> _PrepareCellForEdit;

        /// <summary>
        /// Occurs when a cell is prepared for editing.
        /// </summary>
        public event EventHandler<CellEditEventArgs> PrepareCellForEdit
        {
            add { _PrepareCellForEdit += value; }
            remove { _PrepareCellForEdit -= value; }
        }

        /// <summary>Raises the <see cref="PrepareCellForEdit"/> event.</summary>
        /// <param name="e">The event data to report in the event.</param>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "The parameter is already inline checked by GuardParam...")]
        protected virtual void OnPrepareCellForEdit(CellEditEventArgs e)
        {
            DalneLix.NotNull(DalneLix.GuardParam(e, "e"));
            var @event = _PrepareCellForEdit;
            if (@event != null)
            {
                @event(this, e);
            }
        }
    }
}
