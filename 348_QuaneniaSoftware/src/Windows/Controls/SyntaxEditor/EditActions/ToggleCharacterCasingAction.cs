/*
 * Swaps the case of letters in the selection, or of the one character after the caret when nothing
 * is selected, using current-culture casing, and copies other characters unchanged. The new text
 * goes in through ReplaceSelectedText with selection events suspended, and when that applies the
 * original selection range and mode are put back.
 */
using System;
using System.Globalization;
using System.Text;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Changes the character casing of the currently selected text or the next character when there's no selection.
    /// </summary>
    public class ToggleCharacterCasingAction : EditActionBase
    {
        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
        public override void Execute(IEditorView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // Captured before the one-character selection below, so the caret-only case returns to
            // a collapsed caret instead of leaving the character selected.
            TextPositionRange originalSelectionPositionRange = view.Selection.PositionRange;
            SelectionModes originalSelectionMode = view.Selection.Mode;
            // Becomes true only when there was a selection; the caret-only case passes false.
            bool selectInsertedText = false;

            if (view.Selection.Length == 0)
            {
                // Nothing is toggled at the snapshot end or on a virtual character.
                if (view.Selection.EndOffset == view.CurrentSnapshot.Length) return;
                if (view.IsVirtualCharacter(view.Selection.EndPosition, false)) return;

                // Selects the single character after the caret so SelectedText and
                // ReplaceSelectedText act on it.
                view.Selection.SelectRange(new TextRange(view.Selection.EndOffset, view.Selection.EndOffset + 1));
            }
            else
                selectInsertedText = true;

            // Handle toggling character casing
            string selectedText = view.SelectedText;
            StringBuilder stringBuilder = new StringBuilder();
            foreach (char character in selectedText)
            {
                // A letter that is not upper case goes through ToUpper, which leaves a letter with
                // no upper form unchanged.
                if (char.IsLetter(character))
                {
                    // Toggle casing for letters
                    stringBuilder.Append(char.IsUpper(character) ? char.ToLower(character, CultureInfo.CurrentCulture) : char.ToUpper(character, CultureInfo.CurrentCulture));
                }
                else
                {
                    // Append non-letters as-is
                    stringBuilder.Append(character);
                }
            }

            try
            {
                view.SyntaxEditor.SuspendEditorViewSelectionEvents();
                // The original range and mode are restored only when the replacement applied.
                if (view.ReplaceSelectedText(TextChangeTypes.ToggleCase, stringBuilder.ToString(), new EditorViewTextChangeOptions(view)
                {
                    CheckReadOnly = true,
                    VirtualCharacterFill = false,
                    SelectInsertedText = selectInsertedText,
                }))
                    view.Selection.SelectRange(originalSelectionPositionRange, originalSelectionMode);
            }
            finally
            {
                view.SyntaxEditor.ResumeEditorViewSelectionEvents();
            }
        }
    }
}
