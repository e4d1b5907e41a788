using System;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Displays an IntelliPrompt parameter info session.
	/// </summary>
	public class RequestIntelliPromptParameterInfoSessionAction : EditActionBase {

		/// <summary>
		/// Returns whether the action can be executed.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		/// <returns>
		/// <c>true</c> if the action can be executed; otherwise <c>false</c>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));
			
			// The action requires a language and at least one parameter info provider. Without
			// both it is disabled.
			if (view.SyntaxEditor.Document.Language != null) {
				System.Collections.Generic.IList<IParameterInfoProvider> serviceList = view.SyntaxEditor.GetServices<IParameterInfoProvider>(false);
				if ((serviceList != null) && (serviceList.Count > 0))
					return true;
			}
			return false;
		}
		
		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			if (view.SyntaxEditor.Document.Language != null) {
				// The view is activated before any provider is asked.
				view.Activate();
				
				System.Collections.Generic.IList<IParameterInfoProvider> serviceList = view.SyntaxEditor.GetServices<IParameterInfoProvider>(true);
				// Providers are tried in list order, and the first that returns true ends the
				// loop. If none accepts, nothing happens.
				foreach (IParameterInfoProvider provider in serviceList) {
					if (provider.RequestSession(view))
						break;
				}
			}
		}
	}
}
