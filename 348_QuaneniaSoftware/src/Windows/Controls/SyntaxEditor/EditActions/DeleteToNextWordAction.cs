/*
 * Deletes forward from the caret to the start of the next word, or deletes the selection when
 * there is one. For a selection, a block-edit adjustment function stretches each line's character
 * range to the next word start unless the range ends on a virtual character. Without a selection,
 * the text from the caret to the next visible word start is replaced by the fill string for any
 * virtual space at the caret.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Deletes text up to the next word.
	/// </summary>
	public class DeleteToNextWordAction : EditActionBase
	{
        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
        public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			TextRange selectionTextRange = view.Selection.TextRange.NormalizedTextRange;

			// Perform a normal delete operation when there is a selection
			if (selectionTextRange.Length != 0)
			{
				EditorViewTextChangeOptions options = new EditorViewTextChangeOptions(view)
				{
					CheckReadOnly = true
				};
				// Called per view line during the delete; a null viewLine leaves the range as it
				// is, and the default word break finder is used when the language returns none.
				options.BlockEditRangeAdjustFunc = (viewLine, characterRange) =>
				{
					if (viewLine == null)
						return characterRange;

					if (viewLine.IsVirtualCharacter(characterRange.Max, true) == false)
					{
						int offset = viewLine.CharacterIndexToOffset(characterRange.Max);
						IWordBreakFinder wordBreakFinder = view.SyntaxEditor.Document.Language.GetWordBreakFinder() ?? new DefaultWordBreakFinder();
						int wordStartOffset = wordBreakFinder.FindNextWordStart(new TextSnapshotOffset(view.CurrentSnapshot, offset));
						characterRange = new Range(characterRange.Min, viewLine.OffsetToCharacterIndex(wordStartOffset));
					}

					return characterRange;
				};

				view.DeleteSelectedText(TextChangeTypes.Delete, options);
				return;
			}

			// Just move the selection...
			if (!view.Selection.IsZeroLength)
			{
				// Reached only when the normalized offset range is empty but the selection is not
				// zero length; the selection shrinks to its first position and nothing is deleted.
				view.Selection.StartPosition = view.Selection.FirstPosition;
				return;
			}

			// Handle EOF
			if (selectionTextRange.EndOffset >= view.CurrentSnapshot.Length)
				return;

			// Figure out new selection
			string virtualCharacterFillString = view.GetVirtualCharacterFillString(view.Selection.EndPosition, true);
			// The target comes from the caret; the fill string taken just before replaces the
			// deleted text, so virtual space up to the caret becomes real characters.
			int targetOffset = view.FindNextWordStart();
			int targetVisibleOffset = Helper.GetVisibleOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, targetOffset), true);
            // If the visible target is not past the caret, the other GetVisibleOffset mode is
            // tried, and Math.Max keeps the delete length from going negative.
            if (targetVisibleOffset <= selectionTextRange.EndOffset)
				targetVisibleOffset = Math.Max(selectionTextRange.EndOffset, Helper.GetVisibleOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, targetOffset), false));

			// Update selection
			view.SyntaxEditor.Document.ReplaceText(
			  TextChangeTypes.Delete,
			  selectionTextRange.EndOffset,
			  targetVisibleOffset - selectionTextRange.EndOffset,
			  virtualCharacterFillString,
			  new EditorViewTextChangeOptions(view)
			  {
				  CheckReadOnly = true
			  }
			);
		}
	}
}
