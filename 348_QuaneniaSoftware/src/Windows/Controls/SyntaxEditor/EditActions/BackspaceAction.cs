/*
 * Handles Backspace. A selection that covers text is deleted. A selection that covers no text
 * collapses. Otherwise the caret either steps back through virtual space or removes the characters
 * before it. That removal may be a whole visible unit, a partial tab stop of spaces or a surrogate
 * pair.
 */
using System;

using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Backspaces one character.
	/// </summary>
	public class BackspaceAction : EditActionBase {
	
		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			TextRange range;
			TextRange selectionTextRange = view.Selection.TextRange;
			range = selectionTextRange.NormalizedTextRange;

			if (range.Length != 0) {
				EditorViewTextChangeOptions options = new EditorViewTextChangeOptions(view) { CheckReadOnly = true };
				// On each line of a block edit, a zero-width range that is not at column 0 widens
				// one character left. This lets a zero-width block selection backspace on every
				// line.
				options.BlockEditRangeAdjustFunc = delegate (IEditorViewLine viewLine, Range characterRange) {
					if ((characterRange.Length == 0) && (characterRange.Min > 0))
						characterRange = new Range(characterRange.Min - 1, characterRange.Max);
					return characterRange;
				};
				view.DeleteSelectedText(TextChangeTypes.Delete, options);
			}
			else {
				// A selection can span positions but cover no text. In that case it collapses to
				// its first position and nothing is deleted.
				if (!view.Selection.IsZeroLength) {
					view.Selection.StartPosition = view.Selection.FirstPosition;
					return;
				}
				else if (range.EndOffset == 0)
					return;

				// Check for virtual space
				string virtualSpace = view.GetVirtualCharacterFillString(view.Selection.EndPosition, true);
				// Virtual space holds no text, so the start moves back one column instead. If the
				// fill ends in a tab, it moves back by TabSize. For example, with TabSize 4, a
				// fill ending in a tab moves the start from column 10 to 6.
				if (!String.IsNullOrEmpty(virtualSpace))
					view.Selection.StartPosition = new TextPosition(view.Selection.EndPosition.Line, Math.Max(0, view.Selection.EndPosition.Character - (virtualSpace.EndsWith("\t", StringComparison.OrdinalIgnoreCase) ? view.SyntaxEditor.Document.TabSize : 1)));
				else {
					// Determine the number of characters to delete
					int offset = Math.Max(1, range.EndOffset - Helper.GetVisibleOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, range.EndOffset - 1), true));
					// Within leading whitespace, the deletion extends back to the previous tab
					// stop. For example, with TabSize 4, a character at column 6 gives offset 1 +
					// 6 % 4 = 3, clearing columns 4 to 6.
					if ((offset == 1) && (view.SyntaxEditor.Document.AutoConvertTabsToSpaces) && (range.EndOffset <= view.CurrentViewLine.FirstNonWhitespaceOffset))
						offset += view.CurrentViewLine.GetCharacterColumn(range.EndOffset - offset) % view.SyntaxEditor.Document.TabSize;

					// Check for character that is made up of surrogates
					if ((range.EndOffset - offset > 0) && CompatibilityHelper.IsLowSurrogate(view.CurrentSnapshot[range.EndOffset - offset]))
						offset++;

					// The change is typed as Backspace and checks read-only regions.
					view.SyntaxEditor.Document.DeleteText(TextChangeTypes.Backspace, range.EndOffset - offset, offset, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				}
			}
		}
	}
}
