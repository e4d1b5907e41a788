using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using Text = QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Sets the <see cref="IOutliningManager.ActiveMode"/> property to <see cref="OutliningMode.Automatic"/> and causes all nodes to be collapsed to definitions within the view's current outlining manager.
	/// </summary>
	public class CollapseToDefinitionsAction : EditActionBase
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

			// Must have an outlining manager
			if ((document == null) || (document.OutliningManager == null) || (document.OutliningManager.ActiveMode == OutliningMode.None))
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

			// Execute does not repeat the language or outliner checks of CanExecute.
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager != null)
			{
				// The mode is only set when it differs.
				if (outliningManager.ActiveMode != OutliningMode.Automatic)
					outliningManager.ActiveMode = OutliningMode.Automatic;
				// Collapsing runs after the mode switch, so the nodes it acts on come from
				// automatic mode.
				outliningManager.CollapseToDefinitions();
			}
		}
	}
}
