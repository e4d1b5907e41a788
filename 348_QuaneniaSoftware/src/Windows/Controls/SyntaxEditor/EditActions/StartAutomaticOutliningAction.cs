using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using Text = QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Begins automatic outlining mode if the <see cref="IOutliningManager.ActiveMode"/> property is not already set to <see cref="OutliningMode.Automatic"/>.
	/// </summary>
	public class StartAutomaticOutliningAction : EditActionBase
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

			// Already automatic means there is nothing to start.
			Text.IEditorDocument document = view.SyntaxEditor.Document;

			// Must have an outlining manager
			if ((document == null) || (document.OutliningManager == null) || (document.OutliningManager.ActiveMode == OutliningMode.Automatic))
				return false;

			// Must be enabled
			OutliningMode mode = document.OutliningMode;
			// The document's mode setting must allow automatic outlining; None or Manual disables
			// the command.
			if ((mode == OutliningMode.None) || (mode == OutliningMode.Manual))
				return false;

			// Check if the document has a language and has an outliner
			if ((document.Language != null) && (document.Language.GetOutliner() != null))
				return true;

			// Either no language or a language without an outliner.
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

			// Execute repeats none of the CanExecute checks.
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			// Sets the mode without checking its current value.
			if (outliningManager != null)
				outliningManager.ActiveMode = OutliningMode.Automatic;
		}
	}
}
