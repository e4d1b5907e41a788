/*
 * Edits a file or directory name in a tree text box popup. For a file name, focusing the box
 * selects the text before the extension, so typing replaces only the base name. The extension
 * found at that moment is remembered, and on commit it is appended when the new text lacks it.
 * Directory popups select all the text and commit it unchanged. The focus handler is added when
 * the text box is created and removed when the popup closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Popup containing a TextBox. Used for file and directory textboxes.
    /// </summary>
    public sealed class FileNameTextBoxPopup : TreeTextBoxPopup
    {
        private string _fileNameExtension;
        private readonly bool _isForFileName;

        /// <summary>
        /// Initializes a new instance of the <see cref="FileNameTextBoxPopup"/> class.
        /// </summary>
        public FileNameTextBoxPopup(IScalableConfigurationTable table, ICell cell, bool isForFileName)
            : base(table, cell, true)
        {
            _isForFileName = isForFileName;
        }

        /// <summary>
        /// Creates the text box.
        /// </summary>
        /// <returns></returns>
        protected override TextBox CreateTextBox()
        {
            TextBox textBox = base.CreateTextBox();
            RegisterOnTextBoxGotKeyboardFocus(textBox);
            return textBox;
        }

        protected override void OnClosed(EventArgs e)
        {
            UnregisterOnTextBoxGotKeyboardFocus();
            base.OnClosed(e);
        }

        private void RegisterOnTextBoxGotKeyboardFocus(TextBox textBox)
        {
            // A weak event handler, so the text box's event does not keep the popup alive.
            WeakEventManager<TextBox, KeyboardFocusChangedEventArgs>.AddHandler(textBox, "GotKeyboardFocus", OnTextBoxGotKeyboardFocus);
        }

        private void UnregisterOnTextBoxGotKeyboardFocus()
        {
            WeakEventManager<TextBox, KeyboardFocusChangedEventArgs>.RemoveHandler(TextBox, "GotKeyboardFocus", OnTextBoxGotKeyboardFocus);
        }

        private void OnTextBoxGotKeyboardFocus(object sender, KeyboardFocusChangedEventArgs routedEventArgs)
        {
            var textBox = routedEventArgs.OriginalSource as TextBox;
            if (textBox != null)
            {
                SelectAllUpToFileExtension(textBox);
            }
        }

        private void SelectAllUpToFileExtension(TextBox textBox)
        {
            // By default the whole text is selected, which is the result for directory popups and
            // for file names without an extension.
            int extensionPosition = textBox.Text.Length;
            if (_isForFileName)
            {
                // This field is set only here, on focus. If the box never receives focus, the
                // commit adds no extension.
                _fileNameExtension = textBox.Text.GetFileNameExtension();
                if (!string.IsNullOrEmpty(_fileNameExtension))
                {
                    // For example, if the extension is ".csv" and the text is "report.csv",
                    // LastIndexOf returns 6, so "report" is selected.
                    extensionPosition = textBox.Text.LastIndexOf(_fileNameExtension, StringComparison.OrdinalIgnoreCase);
                }
            }

            textBox.Select(0, extensionPosition);
        }

        /// <summary>
        /// Commits the value.
        /// </summary>
        /// <param name="textValue">The text value.</param>
        protected override void CommitValue(string textValue)
        {
            // Directory popups commit the text exactly as typed.
            if (_isForFileName)
            {
                textValue = EnsureTextEndsInFileExtension(textValue);
            }
            base.CommitValue(textValue);
        }

        private string EnsureTextEndsInFileExtension(string textValue)
        {
            // The extension recorded at focus is appended when the committed text does not already
            // end with it. This check is case-insensitive.
            if (!string.IsNullOrEmpty(_fileNameExtension) && !textValue.EndsWith(_fileNameExtension, StringComparison.OrdinalIgnoreCase))
            {
                // For example, with ".csv" recorded, committing "summary" gives "summary.csv",
                // while "summary.CSV" is kept as typed.
                textValue += _fileNameExtension;
            }
            return textValue;
        }
    }
}
