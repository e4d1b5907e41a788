using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using Text = QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Removes the manually-directed outlining applied to the selected region in the current view.
	/// </summary>
	public class StopHidingCurrentAction : EditActionBase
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

			// Check for a manually-directed outlining node containing the selection
			foreach (IOutliningNode outliningNode in document.OutliningManager.GetStartingNodes(new TextSnapshotRange(document.CurrentSnapshot, 0, document.CurrentSnapshot.Length)))
			{
				// Only starting nodes of the whole snapshot are tested, and one that holds the
				// whole selection is enough.
				if (outliningNode.SnapshotRange.Contains(view.Selection.TextRange))
					return true;
			}
			// No node contains the selection, so there is nothing to remove.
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

			// Execute repeats neither the manual-mode check nor the containment check.
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager != null)
			{
				// The node is found from the selection end offset, not the whole selection.
				outliningManager.RemoveManualNode(new TextSnapshotOffset(view.CurrentSnapshot, view.Selection.EndOffset));
				// Removing the node can change line layout, so the caret is brought back into
				// view.
				view.Scroller.ScrollToCaret();
			}
		}
	}
}
