using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using Text = QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Formats the selected text portion of the control.
	/// </summary>
	public class FormatSelectionAction : EditActionBase
	{
		/// <summary>
		/// Determines whether the action can be executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> interface for the target <see cref="SyntaxEditor"/>.</param>
		/// <returns>
		/// <see langword="true"/> if the action can be executed; otherwise, <see langword="false"/>.
		/// The default is <see langword="true"/>.
		/// </returns>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is <see langword="null"/>.</exception>
		public override bool CanExecute(IEditorView view) 
		{
			// Check params
			if (view == null)
				throw new ArgumentNullException("view");

			// The document may be null, so it is checked before any member is read.
			Text.IEditorDocument document = view.SyntaxEditor.Document;

			// Can't edit when read-only
			if ((document == null) || document.IsReadOnly)
				return false;

			// Check if the document has a language and has a text formatter
			if ((document.Language != null) && (document.Language.GetTextFormatter() != null))
				return true;

			// Either no language or a language without a formatter.
			return false;
		}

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

			// Execute checks the same conditions again because it may be called without
			// CanExecute, though it does not check read-only here.
			Text.ICodeDocument document = view.SyntaxEditor.Document;
			if ((document != null) && (document.Language != null))
			{
				Text.ITextFormatter formatter = document.Language.GetTextFormatter();
				if (formatter != null)
				{
					// The finally block resumes selection events even if formatting throws.
					try
					{
						view.SyntaxEditor.SuspendEditorViewSelectionEvents();

						// Captured before formatting, since the formatter changes the text the
						// selection points into.
						IEditorViewSelectionState currentSelectionState = view.Selection.CaptureState();
						// Only the selected range of the current snapshot is formatted.
						formatter.Format(new Text.TextSnapshotRange(view.CurrentSnapshot, view.Selection.TextRange));
						// Restored after Format; if Format throws, the selection is not restored.
						currentSelectionState.Restore();
					}
					finally
					{
						view.SyntaxEditor.ResumeEditorViewSelectionEvents();
					}
				}
			}
		}
	}
}
