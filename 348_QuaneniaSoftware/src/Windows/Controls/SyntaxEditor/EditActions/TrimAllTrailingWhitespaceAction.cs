using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Trims the trailing whitespace on all lines in the document.
	/// </summary>
	public class TrimAllTrailingWhitespaceAction : EditActionBase
	{
		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> interface for the target <see cref="SyntaxEditor"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is <see langword="null"/>.</exception>
		/// <seealso cref="CanExecute"/>
		public override void Execute(IEditorView view) 
		{
			// Check args
			if (view == null)
				throw new ArgumentNullException("view");
			
			// Check to see if the document has any text
			if (view.CurrentSnapshot.Length > 0)
			{
				// The finally block resumes selection events even if trimming throws, so they are
				// never left suspended.
				try
				{
					// The edit moves the selection, and the events raised mid-edit are held back
					// until the change completes.
					view.SyntaxEditor.SuspendEditorViewSelectionEvents();
					
					// Trim trailing whitespace
					TrimTrailingWhitespaceAction.TrimTrailingWhitespace(view.CurrentSnapshot, new Text.TextRange[] { view.CurrentSnapshot.TextRange }, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true });
				}
				finally
				{
					// Paired with the suspend call above; every suspend needs one resume.
					view.SyntaxEditor.ResumeEditorViewSelectionEvents();
				}
			}
		}
	}
}
