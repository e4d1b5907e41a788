using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using Text = QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Toggles the outlining expansion state from expanded to collapsed, or back again.
	/// </summary>
	public class ToggleAllOutliningExpansionAction : EditActionBase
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

			// The command is available whenever a manager exists and outlining is not off.
			Text.IEditorDocument document = view.SyntaxEditor.Document;

			// Must have an outlining manager
			if ((document != null) && (document.OutliningManager != null) && (document.OutliningManager.ActiveMode != OutliningMode.None))
				return true;

			// No document, no manager, or outlining switched off.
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

			// Execute does not check the mode again.
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager != null)
			{
				// Expansion state changes in bulk, so the caret may scroll out of view.
				outliningManager.ToggleAllOutliningExpansion();
				// Brings the caret back into view after the layout changes.
				view.Scroller.ScrollToCaret();
			}
		}
	}
}
