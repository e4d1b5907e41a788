using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Moves the selected lines up.
	/// </summary>
	public class MoveSelectedLinesUpAction : EditActionBase
	{
		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> interface for the target <see cref="SyntaxEditor"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is <see langword="null"/>.</exception>
		/// <seealso cref="CanExecute"/>
		public override void Execute(IEditorView view) 
		{
			// Check params
			if (view == null)
				throw new ArgumentNullException("view");

			// Get the view lines
			IEditorViewLine firstLine = view.GetViewLine(view.Selection.FirstPosition);
			// Both ends of the selection must map to view lines, otherwise nothing moves.
			IEditorViewLine lastLine = view.GetViewLine(view.Selection.LastPosition);
			if ((firstLine == null) || (lastLine == null))
				return;

			// If the selection is not empty and ends at the start of a line, we want to base the calculation relative to the previous line
			if ((firstLine.StartOffset < lastLine.StartOffset) && (view.Selection.LastPosition.Character == 0))
			{
				// Example: a selection from line 3 column 2 to line 5 column 0 moves lines 3 and
				// 4, not 5.
				lastLine = lastLine.PreviousLine;
				if (lastLine == null)
					return;
			}

			// Get the line to move the selected lines to
			IEditorViewLine prevLine = firstLine.PreviousLine;
			// Nothing moves above the first line, with a virtual last line, or when the previous
			// line shares the first line's start offset.
			if ((prevLine == null) || (lastLine.IsVirtualLine) || (firstLine.StartOffset == prevLine.StartOffset))
				return;

			// Perform the change
			ITextSnapshot snapshot = view.CurrentSnapshot;
			// The finally block resumes selection events even if the change throws.
			try
			{
				view.SyntaxEditor.SuspendEditorViewSelectionEvents();

				// Get the positions before editing
				TextPositionRange prevPositions = view.Selection.PositionRange;

				// Sequential offsets are used because the delete comes before the insert and the
				// insert offset is in pre-edit terms.
				EditorViewTextChangeOptions options = new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true, OffsetDelta = TextChangeOffsetDelta.SequentialOnly };
				ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.MoveSelectedLinesUp, options);
				// The previous line gets its terminator before it, so it lands after the last
				// selected line.
				string newText = "\n" + snapshot.GetSubstring(prevLine.TextRange);
				// The previous line and its terminator are removed, so the selected block moves
				// up.
				textChange.DeleteText(prevLine.TextRangeIncludingLineTerminator);
				textChange.InsertText(lastLine.EndOffset, newText);
				// On failure, for example a read-only range, the selection is not adjusted.
				if (textChange.Apply())
				{
					// Restore the selection
					view.Selection.SelectRange(new TextPosition(prevPositions.StartPosition.Line - 1, prevPositions.StartPosition.Character), new TextPosition(prevPositions.EndPosition.Line - 1, prevPositions.EndPosition.Character));
				}
			}
			finally
			{
				view.SyntaxEditor.ResumeEditorViewSelectionEvents();
			}
		}
	}
}
