using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Hides a selected region of code by creating a custom outlining node to contain the selected snapshot range.
	/// </summary>
	public class HideSelectionAction : EditActionBase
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
			if ((document == null) || (document.OutliningManager == null))
				return false;

			// Must be in manual mode
			if (document.OutliningManager.ActiveMode != OutliningMode.Manual)
				return false;

			// Must have a non-zero length selection
			return (!view.Selection.IsZeroLength);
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

			// Execute does not check the manual mode.
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			// A zero-length selection is rejected again here because Execute can run without
			// CanExecute.
			if ((outliningManager != null) && (!view.Selection.IsZeroLength))
				outliningManager.AddManualNode(view.Selection.SnapshotRange, null);
		}
	}
}
