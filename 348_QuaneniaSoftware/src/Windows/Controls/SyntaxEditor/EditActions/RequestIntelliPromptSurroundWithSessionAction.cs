using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Requests an IntelliPrompt surrounds with snippet selection session.
	/// </summary>
	public class RequestIntelliPromptSurroundWithSessionAction : EditActionBase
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

			// Check if the document has a language and has at least one code snippet provider service
			if (view.SyntaxEditor.Document.Language != null)
			{
				// Passing false here is only a lookup for enabling the command, while Execute
				// passes true.
				IList<ICodeSnippetProvider> codeSnippetProviders = view.SyntaxEditor.GetServices<ICodeSnippetProvider>(false);
				// A null list and an empty list both mean no provider, so the command is disabled.
				return ((codeSnippetProviders != null) && (codeSnippetProviders.Count > 0));
			}
			
			// Without a language there are no snippet services to ask.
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
				foreach (ICodeSnippetProvider codeSnippetProvider in view.SyntaxEditor.GetServices<ICodeSnippetProvider>(true))
				{
					// Same as the expansion action but asks for surrounds-with snippets; the first
					// provider that accepts ends the search.
					if (codeSnippetProvider.RequestSelectionSession(view, CodeSnippetTypes.SurroundsWith))
						break;
				}
			}
		}
	}
}
