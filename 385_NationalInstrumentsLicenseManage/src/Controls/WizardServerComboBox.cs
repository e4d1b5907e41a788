/*
 * An editable ComboBox that filters its string items as the user types. On each key-up that
 * changed the text, it keeps only items containing the text and selects an exact match if there is
 * one. It opens the dropdown while matches remain. The text and caret are restored afterwards
 * because filtering and selecting rewrite the text box.
 */
using System.Diagnostics.CodeAnalysis;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.LicenseManagement.UI.Controls
{
    [ExcludeFromCodeCoverage]
    internal class WizardServerComboBox : ComboBox
    {
        private TextBox _editableTextBox;
        private string _previousText = string.Empty;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // PART_EditableTextBox exists only in the editable template, and key handling reads it
            // without a null check.
            _editableTextBox = (TextBox)GetTemplateChild("PART_EditableTextBox");
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            // Comparing with the last seen text skips keys that leave the text unchanged, such as
            // arrows. For example, typing "ab" keeps only items containing "ab", using an ordinal,
            // case-sensitive match.
            if (_editableTextBox.Text != _previousText)
            {
                // Save caret position and text
                string text = _editableTextBox.Text;
                int caretIndex = _editableTextBox.CaretIndex;

                // Update filter
                UpdateFilter(text);
                _editableTextBox.Text = text;

                // Make selection
                UpdateSelectionBasedOnTextInput();

                // Open dropdown if items left
                IsDropDownOpen = HasItems;

                // Restore caret and text
                _editableTextBox.Text = text;
                _editableTextBox.CaretIndex = caretIndex;
            }

            _previousText = _editableTextBox.Text;
            base.OnKeyUp(e);
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // Copies the chosen string into the text box and records it as the previous text, so
            // the next key-up does not filter again on it.
            _editableTextBox.Text = SelectedValue as string ?? string.Empty;
            _previousText = _editableTextBox.Text;
            base.OnSelectionChanged(e);
        }

        private void UpdateSelectionBasedOnTextInput()
        {
            SelectedItem = Items.Contains(_editableTextBox.Text) ? _editableTextBox.Text : null;
        }

        private void UpdateFilter(string text)
        {
            // Casts each item to string, so every item must be a string.
            Items.Filter = item => ((string)item).Contains(text);
        }
    }
}
