using System.Linq;
using System.Windows.Controls;
using System.Windows.Interactivity;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.MetaDiagram.Design
{
    /// <summary>
    /// A behavior that wraps a shell text box with behavior to track modifications made to the text box content, setting
    /// it on the currently selected ViewModel as specified in the command parameter.
    /// </summary>
    internal class ShellTextBoxEditTrackingBehavior : Behavior<ShellTextBox>
    {
        /// <summary>
        /// Text captured on focus; later edits are compared with it to detect real changes.
        /// </summary>
        private string _textOnLastFocus;

        /// <inheritdoc/>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.GotKeyboardFocus += OnGotKeyboardFocus;
            AssociatedObject.TextChanged += OnTextChanged;
            AssociatedObject.LostKeyboardFocus += OnLostKeyboardFocus;
        }

        private void OnGotKeyboardFocus(object sender, System.EventArgs eventArgs)
        {
            var editTrackingState = GetEditTrackingState();
            if (editTrackingState != null)
            {
                // The command and the focus flag are recorded on the selected view model so edits
                // stay blocked while the box has focus.
                editTrackingState.EditTrackedCommand = (ICommandEx) AssociatedObject.Command;
                editTrackingState.BlockingEditState |= BlockingEditStates.ControlFocused;
            }
            // Captured even when there is no tracking state, so the comparison is ready for later
            // edits.
            _textOnLastFocus = ((TextBox) sender).Text;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var editTrackingState = GetEditTrackingState();
            // Only changes made while the box itself holds focus count, so changes set from code
            // do not mark the text modified.
            if (editTrackingState != null &&
                AssociatedObject.IsKeyboardFocusWithin && AssociatedObject.IsFocused)
            {
                // Typing back to the text seen on focus clears the modified flag instead of
                // leaving it set.
                editTrackingState.BlockingEditState =
                    (_textOnLastFocus == ((TextBox) sender).Text) ?
                        (editTrackingState.BlockingEditState & ~BlockingEditStates.TextModified) :
                        (editTrackingState.BlockingEditState | BlockingEditStates.TextModified);
            }
        }

        private void OnLostKeyboardFocus(object sender, System.EventArgs eventArgs)
        {
            var editTrackingState = GetEditTrackingState();
            if (editTrackingState != null)
            {
                // Only the focus flag is cleared; a text modification stays pending after focus
                // leaves.
                editTrackingState.BlockingEditState &= ~BlockingEditStates.ControlFocused;
            }
        }

        /// <inheritdoc />
        protected override void OnDetaching()
        {
            AssociatedObject.GotKeyboardFocus -= OnGotKeyboardFocus;
            AssociatedObject.TextChanged -= OnTextChanged;
            AssociatedObject.LostKeyboardFocus -= OnLostKeyboardFocus;

            // The focus flag is cleared on detach so a removed box cannot keep edits blocked.
            var editTrackingState = GetEditTrackingState();
            if (editTrackingState != null)
            {
                editTrackingState.BlockingEditState &= ~BlockingEditStates.ControlFocused;
            }

            base.OnDetaching();
        }

        /// <summary>
        /// Retrieves the edit tracking state from the <see cref="SelectionCommandParameter"/> on the associated
        /// text box <see cref="ICommandEx.CommandParameter"/>> .
        /// </summary>
        /// <returns>
        /// Edit tracking state on the selected ViewModel if set, else null;
        /// </returns>
        private IEditTrackingState GetEditTrackingState()
        {
            // Null unless the command parameter is a text parameter whose selection holds a first
            // item implementing IEditTrackingState.
            var selectionCommandParameter = (AssociatedObject.CommandParameter as TextCommandParameter)?.QueryService<SelectionCommandParameter>().FirstOrDefault();
            var selectedViewModel = selectionCommandParameter?.SelectedItems.FirstOrDefault();
            return selectedViewModel as IEditTrackingState;
        }
    }
}
