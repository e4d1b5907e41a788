/*
 * Tracks unsaved text edits in a shell text box by updating the edit tracking state of the first
 * selected item in the box's command parameter. Gaining focus marks that state as control-focused,
 * names the box's command as the tracked command, and snapshots the text. Text changes while
 * focused set or clear the edit-pending flag by comparing against that snapshot. Losing focus or
 * detaching clears only the focused flag, so a pending edit stays set until other code completes
 * it.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.FuseControls;
using NationalInstruments.Restricted.MetaDiagram.Design;
using System;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Interactivity;
using NationalInstruments.Shell;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// Behavior adding pending edit tracking support to text box controls.
    /// </summary>
    internal sealed class ShellTextBoxEditTrackingBehavior : Behavior<ShellTextBox>
    {
        /// <summary>
        /// Typing the original text back clears the pending flag because edits are compared against
        /// this snapshot.
        /// </summary>
        private string _textOnLastFocus;
        /// <summary>
        /// Called when an IAttachedObject is attached to an AssociatedObject.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();

            AssociatedObject.GotKeyboardFocus += OnGotKeyboardFocus;
            AssociatedObject.TextChanged += OnTextChanged;
            AssociatedObject.LostKeyboardFocus += OnLostKeyboardFocus;
        }

        private void OnGotKeyboardFocus(object sender, EventArgs eventArgs)
        {
            var trackingState = GetEditTrackingState();
            if (trackingState != null)
            {
                trackingState.EditTrackedCommand = (ICommandEx)AssociatedObject.Command;
                trackingState.BlockingEditState |= BlockingEditStates.ControlFocused;
            }
            // The snapshot is taken even when there is no tracking state.
            _textOnLastFocus = ((TextBox)sender).Text;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            var trackingState = GetEditTrackingState();
            // Text changes made while the box lacks keyboard focus are ignored, so they never mark
            // an edit as pending.
            if (trackingState != null &&
                AssociatedObject.IsKeyboardFocusWithin && AssociatedObject.IsFocused)
            {
                // Example: the snapshot is "abc"; typing "abcd" sets EditPending, and deleting
                // back to "abc" clears it.
                trackingState.BlockingEditState = _textOnLastFocus == ((TextBox)sender).Text
                    ? trackingState.BlockingEditState & ~BlockingEditStates.EditPending
                    : trackingState.BlockingEditState | BlockingEditStates.EditPending;
            }
        }

        private void OnLostKeyboardFocus(object sender, EventArgs eventArgs)
        {
            var trackingState = GetEditTrackingState();
            if (trackingState != null)
            {
                // EditPending is left as it is, so a selection still reports the unsaved text
                // after focus moves away.
                trackingState.BlockingEditState &= ~BlockingEditStates.ControlFocused;
            }
        }

        /// <summary>
        /// Called when the IsAttached changes on an IAttachedObject from true to false.
        /// </summary>
        protected override void OnDetaching()
        {
            AssociatedObject.GotKeyboardFocus -= OnGotKeyboardFocus;
            AssociatedObject.TextChanged -= OnTextChanged;
            AssociatedObject.LostKeyboardFocus -= OnLostKeyboardFocus;

            var trackingState = GetEditTrackingState();
            if (trackingState != null)
            {
                // The focused flag is cleared here too, so a detached box cannot leave the state
                // marked as focused.
                trackingState.BlockingEditState &= ~BlockingEditStates.ControlFocused;
            }
            base.OnDetaching();
        }

        private IEditTrackingState GetEditTrackingState()
        {
            // If any link in this chain is missing, the result is null, and every handler then
            // skips the state update.
            var parameter = AssociatedObject.CommandParameter as TextCommandParameter;
            var selectionParameter = parameter?.QueryService<SelectionCommandParameter>().FirstOrDefault();
            return selectionParameter?.SelectedItems.FirstOrDefault() as IEditTrackingState;
        }
    }
}
