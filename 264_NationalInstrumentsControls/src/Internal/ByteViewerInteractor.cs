// Written new: declared nowhere in the tree; ByteViewer creates it and routes its editor's text, selection and keys
// through it (ByteViewer implements the target).
using System;
using System.Linq;
using System.Text;
using System.Windows.Controls;
using System.Windows.Input;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// What a <see cref="ByteViewerInteractor"/> reads from and sets on its byte viewer.
    /// </summary>
    internal interface IByteViewerInteractorTarget
    {
        /// <summary>Gets the text box that shows the bytes as hexadecimal digits.</summary>
        TextBox ByteEditor { get; }

        /// <summary>Gets the text box that shows the bytes as characters.</summary>
        TextBox Translation { get; }

        /// <summary>Gets or sets the bytes.</summary>
        byte[] Value { get; set; }

        /// <summary>Gets the number of hexadecimal digits shown in a group.</summary>
        int GroupSize { get; }

        /// <summary>Gets whether the bytes cannot be edited.</summary>
        bool IsReadOnly { get; }
    }

    /// <summary>
    /// The editing rules of a byte viewer: the bytes are shown as hexadecimal digits in groups of
    /// <see cref="IByteViewerInteractorTarget.GroupSize"/> digits separated by a space, and as characters
    /// (printable ASCII, else '.') in the translation. Typed digits are parsed back into the bytes; a
    /// last digit without its pair gives the high half of a byte until the pair is typed.
    /// </summary>
    internal class ByteViewerInteractor
    {
        private const char GroupSeparator = ' ';
        private const char UnprintableCharacter = '.';

        private readonly IByteViewerInteractorTarget _target;
        private bool _settingValue;

        public ByteViewerInteractor(IByteViewerInteractorTarget target)
        {
            _target = target;
        }

        /// <summary>
        /// Shows the target's bytes in the editor and the translation (unless the bytes were just set
        /// from the editor's own text, which already shows them).
        /// </summary>
        public void UpdateTextFromValue()
        {
            if (_settingValue)
            {
                return;
            }

            byte[] value = _target.Value ?? new byte[0];
            if (_target.ByteEditor != null)
            {
                _target.ByteEditor.Text = FormatBytes(value, _target.GroupSize);
            }

            UpdateTranslation(value);
        }

        /// <summary>Groups the editor's digits again, keeping the caret on the same digit.</summary>
        public void GroupSizeChanged()
        {
            TextBox editor = _target.ByteEditor;
            if (editor != null)
            {
                string digits = GetDigits(editor.Text);
                int caretDigit = TextIndexToDigitIndex(editor.Text, editor.CaretIndex);
                editor.Text = GroupDigits(digits, _target.GroupSize);
                editor.CaretIndex = DigitIndexToTextIndex(caretDigit, _target.GroupSize);
            }
        }

        /// <summary>
        /// Parses the edited text into the target's bytes. When the digits pair up, the text is grouped
        /// again with the caret kept on the same digit.
        /// </summary>
        public void EditorTextChanged(MouseButtonState leftButton)
        {
            TextBox editor = _target.ByteEditor;
            if (editor == null || _target.IsReadOnly)
            {
                return;
            }

            string digits = GetDigits(editor.Text);
            _settingValue = true;
            try
            {
                _target.Value = ParseDigits(digits);
            }
            finally
            {
                _settingValue = false;
            }

            if (digits.Length % 2 == 0)
            {
                int caretDigit = TextIndexToDigitIndex(editor.Text, editor.CaretIndex);
                string text = GroupDigits(digits, _target.GroupSize);
                if (text != editor.Text)
                {
                    editor.Text = text;
                    editor.CaretIndex = DigitIndexToTextIndex(caretDigit, _target.GroupSize);
                }
            }

            UpdateTranslation(_target.Value);
        }

        /// <summary>
        /// Decides whether a key pressed in the editor is swallowed: while the mouse selects, while the
        /// bytes are read-only (editing keys), and for any character that is no hexadecimal digit.
        /// </summary>
        /// <returns>True when the key is not passed on to the editor.</returns>
        public bool OnPreviewKeyPress(Key key, MouseButtonState leftButton)
        {
            if (IsNavigationKey(key))
            {
                return false;
            }

            if (leftButton == MouseButtonState.Pressed)
            {
                return true;
            }

            if ((Keyboard.Modifiers & (ModifierKeys.Control | ModifierKeys.Alt)) != 0)
            {
                return false;
            }

            if (_target.IsReadOnly)
            {
                return true;
            }

            return !(IsHexDigitKey(key) || key == Key.Back || key == Key.Delete);
        }

        /// <summary>Highlights in the translation the bytes selected in the editor.</summary>
        public void SelectionChanged(MouseButtonState leftButton)
        {
            TextBox editor = _target.ByteEditor;
            TextBox translation = _target.Translation;
            if (editor == null || translation == null)
            {
                return;
            }

            int startDigit = TextIndexToDigitIndex(editor.Text, editor.SelectionStart);
            int endDigit = TextIndexToDigitIndex(editor.Text, editor.SelectionStart + editor.SelectionLength);
            int startByte = startDigit / 2;
            int endByte = (endDigit + 1) / 2;
            int length = Math.Max(0, Math.Min(endByte, translation.Text.Length) - startByte);
            if (startByte <= translation.Text.Length)
            {
                translation.Select(startByte, length);
            }
        }

        /// <summary>
        /// When the mouse is released, widens the editor's selection to whole bytes (both digits of each).
        /// </summary>
        public void HighlightOnlyFullBytes(MouseButtonState leftButton)
        {
            TextBox editor = _target.ByteEditor;
            if (editor == null || editor.SelectionLength == 0)
            {
                return;
            }

            int startDigit = TextIndexToDigitIndex(editor.Text, editor.SelectionStart) / 2 * 2;
            int endDigit = TextIndexToDigitIndex(editor.Text, editor.SelectionStart + editor.SelectionLength);
            endDigit = Math.Min((endDigit + 1) / 2 * 2, GetDigits(editor.Text).Length);
            int start = DigitIndexToTextIndex(startDigit, _target.GroupSize);
            int end = DigitIndexToTextIndex(endDigit, _target.GroupSize);
            if (end > start && end <= editor.Text.Length)
            {
                editor.Select(start, end - start);
            }
        }

        /// <summary>Formats bytes as hexadecimal digits in groups of <paramref name="groupSize"/> digits.</summary>
        internal static string FormatBytes(byte[] bytes, int groupSize)
        {
            var digits = new StringBuilder(bytes.Length * 2);
            foreach (byte b in bytes)
            {
                digits.Append(b.ToString("X2", System.Globalization.CultureInfo.InvariantCulture));
            }

            return GroupDigits(digits.ToString(), groupSize);
        }

        /// <summary>Shows bytes as characters: printable ASCII as itself, anything else as '.'.</summary>
        internal static string TranslateBytes(byte[] bytes)
        {
            return new string(bytes.Select(b => b >= 0x20 && b < 0x7F ? (char)b : UnprintableCharacter).ToArray());
        }

        /// <summary>
        /// Parses hexadecimal digits into bytes; a last digit without its pair is the high half of the
        /// last byte.
        /// </summary>
        internal static byte[] ParseDigits(string digits)
        {
            var bytes = new byte[(digits.Length + 1) / 2];
            for (int i = 0; i < digits.Length; i++)
            {
                int nibble = Convert.ToInt32(digits[i].ToString(), 16);
                bytes[i / 2] |= (byte)(i % 2 == 0 ? nibble << 4 : nibble);
            }

            return bytes;
        }

        /// <summary>Gets the hexadecimal digits of a text, dropping separators and any other character.</summary>
        internal static string GetDigits(string text)
        {
            return new string((text ?? string.Empty).Where(Uri.IsHexDigit).Select(char.ToUpperInvariant).ToArray());
        }

        /// <summary>Separates digits into groups of <paramref name="groupSize"/>.</summary>
        internal static string GroupDigits(string digits, int groupSize)
        {
            var text = new StringBuilder(digits.Length + digits.Length / Math.Max(groupSize, 1));
            for (int i = 0; i < digits.Length; i++)
            {
                if (i > 0 && groupSize > 0 && i % groupSize == 0)
                {
                    text.Append(GroupSeparator);
                }

                text.Append(digits[i]);
            }

            return text.ToString();
        }

        /// <summary>Gets the number of digits before a position in a text.</summary>
        internal static int TextIndexToDigitIndex(string text, int textIndex)
        {
            text = text ?? string.Empty;
            return text.Take(Math.Min(Math.Max(textIndex, 0), text.Length)).Count(Uri.IsHexDigit);
        }

        /// <summary>Gets the position before a digit in grouped text.</summary>
        internal static int DigitIndexToTextIndex(int digitIndex, int groupSize)
        {
            // Each full group before the digit adds one separator, but a caret after a whole group
            // stays before the separator.
            return groupSize > 0 && digitIndex > 0 ? digitIndex + (digitIndex - 1) / groupSize : digitIndex;
        }

        private void UpdateTranslation(byte[] value)
        {
            if (_target.Translation != null)
            {
                _target.Translation.Text = TranslateBytes(value ?? new byte[0]);
            }
        }

        private static bool IsHexDigitKey(Key key)
        {
            return (key >= Key.D0 && key <= Key.D9) || (key >= Key.NumPad0 && key <= Key.NumPad9) || (key >= Key.A && key <= Key.F);
        }

        private static bool IsNavigationKey(Key key)
        {
            switch (key)
            {
                case Key.Left:
                case Key.Right:
                case Key.Up:
                case Key.Down:
                case Key.Home:
                case Key.End:
                case Key.PageUp:
                case Key.PageDown:
                case Key.Tab:
                case Key.LeftShift:
                case Key.RightShift:
                case Key.LeftCtrl:
                case Key.RightCtrl:
                    return true;
                default:
                    return false;
            }
        }
    }
}
