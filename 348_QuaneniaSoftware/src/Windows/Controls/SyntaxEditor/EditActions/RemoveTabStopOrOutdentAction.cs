using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using System.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Removes a tab stop or outdents the currently selected single line of text.
	/// </summary>
	public class RemoveTabStopOrOutdentAction : OutdentAction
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

			// Remove tab stop behavior applies when the selection is on a single line
			if (view.Selection.PositionRange.Lines == 1)
			{
				// If the editor does not accept tabs, Shift+Tab moves focus to the previous
				// control instead.
				if (view.SyntaxEditor.AcceptsTab)
				{
					// A selection starting in virtual space past the line end has no characters to
					// remove.
					if (view.IsVirtualCharacter(view.Selection.FirstPosition, false))
						return;

					// Get the tab size
					int tabSize = view.SyntaxEditor.Document.TabSize;

					// Compute where space and tab characters started
					int firstOffset = view.Selection.FirstOffset;
					// Grows backward over whitespace; equals firstOffset while nothing removable
					// has been found.
					int removeRangeStartOffset = firstOffset;
					ITextSnapshotReader reader = view.CurrentSnapshot.GetReader(firstOffset);
					// Scans left but stops at the line start, at a non-whitespace character, or
					// once a tab-stop column is reached.
					while (!reader.IsAtSnapshotLineStart)
					{
						char c = reader.ReadCharacterReverse();
						if ((c != '\t') && (c != ' '))
							break;
						removeRangeStartOffset = reader.Offset;
						// Stopping on a multiple of tabSize removes at most back to one tab stop.
						// Example: tabSize 4, caret at column 6 after spaces gives removal of
						// columns 4 to 6.
						if ((view.GetCharacterColumn(reader.Offset) % tabSize) == 0)
							break;
					}
					// No whitespace to the left, so whitespace to the right of the caret is taken
					// instead.
					if (removeRangeStartOffset == firstOffset)
					{
						reader.Offset = removeRangeStartOffset;
						while (!reader.IsAtSnapshotLineEnd)
						{
							char c = reader.ReadCharacter();
							if (c == '\t')
							{
								// A tab is removed on its own and the scan stops after it.
								firstOffset = reader.Offset;
								break;
							}
							else if (c != ' ')
								break;
							else
							{
								firstOffset = reader.Offset;
								// At most tabSize spaces are removed. Example: tabSize 4 with six
								// spaces removes four.
								if ((firstOffset - removeRangeStartOffset) >= tabSize)
									break;
							}
						}
					}

					// Validate that we have something to do
					if (removeRangeStartOffset < firstOffset)
					{
						// The options are built from the view.
						ITextChange textChange = reader.Snapshot.CreateTextChange(TextChangeTypes.Outdent, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
						textChange.DeleteText(new TextRange(removeRangeStartOffset, firstOffset));
						// The result of Apply is not checked, and the method returns either way
						// without falling back to outdent.
						textChange.Apply();
						return;
					}
				}
				else
					view.VisualElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Previous));
			}
			else
				base.Execute(view);
		}
	}
}
