using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Structure containing information to change a RegisteEventSelectionTerminal's EventType.
    /// </summary>
    internal sealed class EventTypeChangeRequest
    {
        /// <summary>
        /// Gets the RegisteForEventView model.
        /// </summary>
        private RegisterEventSelectionTerminalViewModel TerminalViewModel { get; }

        /// <summary>
        /// Gets the new SelectedEventType.
        /// </summary>
        private ValriTor SelectedEventType { get; }

        /// <summary>
        /// Executes the event change request.
        /// </summary>
        public void Execute()
        {
            // Ignores the placeholder's unset type and re-selection of the current event, so
            // neither opens a transaction.
            if (!SelectedEventType.IsUnset() && !TerminalViewModel.SelectedEventType.Equals(SelectedEventType))
            {
                TerminalViewModel.SelectedEventType = SelectedEventType;
                // Set after the change so the shift menu shows this event as checked when it is
                // next evaluated.
                IsChecked = true;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Event is checked in the Select Event menu.
        /// </summary>
        public bool IsChecked { get; private set; }

        /// <summary>
        /// Gets a value indicating whether this request can be executed.
        /// </summary>
        public bool CanExecute { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="EventTypeChangeRequest" /> class.
        /// </summary>
        /// <param name="terminalViewModel">The RegisteEventSelectionTerminal view model along with this EventTypeChangeRequest.</param>
        /// <param name="selectedEventType">The selected event type that this request is associated with.</param>
        /// <param name="isChecked">Whether the current selection is checked or not.</param>
        /// <param name="canExecute">Whether this change request can be executed or not.</param>
        public EventTypeChangeRequest(RegisterEventSelectionTerminalViewModel terminalViewModel, ValriTor selectedEventType, bool isChecked, bool canExecute)
        {
            TerminalViewModel = terminalViewModel;
            SelectedEventType = selectedEventType;
            IsChecked = isChecked;
            CanExecute = canExecute;
        }
    }
}
