using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Manually requests an IntelliPrompt auto-complete session.
	/// </summary>
	public class RequestIntelliPromptAutoCompleteAction : EditActionBase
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

			// Check if the document has a language and has at least one code completion provider service
			if (view.SyntaxEditor.Document.Language != null)
			{
				// Passing false here is only a lookup for enabling the command, while Execute
				// passes true.
				IList<ICompletionProvider> completionProviders = view.SyntaxEditor.GetServices<ICompletionProvider>(false);
				// A null list and an empty list both mean no completion provider.
				return ((completionProviders != null) && (completionProviders.Count > 0));
			}
			
			// Without a language there are no completion services to ask.
			return false;
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> interface for the target <see cref="SyntaxEditor"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is <see langword="null"/>.</exception>
		public override void Execute(IEditorView view) 
		{
			// Check params
			if (view == null)
				throw new ArgumentNullException("view");
			
			// Check if the document has a language
			if (view.SyntaxEditor.Document.Language != null)
			{
				// Make sure the control has focus
				view.Activate();

				// Request a session
				foreach (ICompletionProvider completionProvider in view.SyntaxEditor.GetServices<ICompletionProvider>(true))
				{
					// The first provider that accepts the request ends the loop; if none accepts,
					// no session opens.
					if (completionProvider.RequestSession(view, true))
						break;
				}
			}
		}
	}
}
