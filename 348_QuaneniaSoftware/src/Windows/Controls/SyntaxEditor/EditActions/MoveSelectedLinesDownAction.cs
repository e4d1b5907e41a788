using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Moves the selected lines down.
	/// </summary>
	public class MoveSelectedLinesDownAction : EditActionBase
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
			IEditorViewLine nextLine = lastLine.NextLine;
			// Nothing moves below the last line, into a virtual line, or when the next line shares
			// the last line's start offset.
			if ((nextLine == null) || (nextLine.IsVirtualLine) || (lastLine.StartOffset == nextLine.StartOffset))
				return;

			// Perform the change
			ITextSnapshot snapshot = view.CurrentSnapshot;
			try
			{
				// The finally block resumes selection events even if the change throws.
				view.SyntaxEditor.SuspendEditorViewSelectionEvents();

				// Capture the selection state before performing the change
				IEditorViewSelectionState selectionState = view.Selection.CaptureState(TextRangeTrackingModes.Default);

				EditorViewTextChangeOptions options = new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true };
				ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.MoveSelectedLinesDown, options);
				// The last line has no terminator of its own, so the terminator before it is
				// deleted as well.
				if (nextLine.IsLastLine)
				{
					string newText = snapshot.GetSubstring(nextLine.TextRange) + "\n";
					TextRange rangeToDelete = nextLine.TextRangeIncludingLineTerminator;
					// Starting one character earlier takes the terminator that ends the last
					// selected line.
					rangeToDelete = new TextRange(rangeToDelete.StartOffset - 1, rangeToDelete.EndOffset);
					textChange.DeleteText(rangeToDelete);
					// The next line, given a new terminator, is inserted above the first selected
					// line.
					textChange.InsertText(firstLine.StartOffset, newText);
				}
				else
				{
					string newText = snapshot.GetSubstring(nextLine.TextRange) + "\n";
					textChange.DeleteText(nextLine.TextRangeIncludingLineTerminator);
					textChange.InsertText(firstLine.StartOffset, newText);
				}

				// On failure the captured selection state is not restored.
				if (textChange.Apply())
				{
					// Restore the selection
					selectionState.Restore();
				}
			}
			finally
			{
				view.SyntaxEditor.ResumeEditorViewSelectionEvents();
			}
		}
	}
}
