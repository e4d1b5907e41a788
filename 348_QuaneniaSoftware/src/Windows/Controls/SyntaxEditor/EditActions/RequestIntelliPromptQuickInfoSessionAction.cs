using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Manually requests an IntelliPrompt quick info session.
	/// </summary>
	public class RequestIntelliPromptQuickInfoSessionAction : EditActionBase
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

			// Check if the document has a language and has at least one quick info provider service
			if (view.SyntaxEditor.Document.Language != null)
			{
				// Passing false here is only a lookup for enabling the command, while Execute
				// passes true.
				IList<IQuickInfoProvider> quickInfoProviders = view.SyntaxEditor.GetServices<IQuickInfoProvider>(false);
				// A null list and an empty list both mean no quick info provider.
				return ((quickInfoProviders != null) && (quickInfoProviders.Count > 0));
			}
			
			// Without a language there are no quick info services to ask.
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
				foreach (IQuickInfoProvider quickInfoProvider in view.SyntaxEditor.GetServices<IQuickInfoProvider>(true))
				{
					// An explicit TargetOffset takes precedence; when it is unset the selection
					// end offset is used.
					object context = quickInfoProvider.GetContext(view, this.TargetOffset ?? view.Selection.EndOffset);
					// A provider with no context at that offset is skipped, and the first session
					// started stops the loop.
					if ((context != null) && (quickInfoProvider.RequestSession(view, context, false)))
						break;
				}
			}
		}

		/// <summary>
		/// Gets or sets the target text snapshot offset.
		/// </summary>
		public int? TargetOffset { get; set; }
	}
}
