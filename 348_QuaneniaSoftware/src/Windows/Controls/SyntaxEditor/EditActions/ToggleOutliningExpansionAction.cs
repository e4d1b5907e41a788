using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using System;
using Text = QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// Toggles the outlining expansion state from expanded to collapsed, or back again.
	/// </summary>
	public class ToggleOutliningExpansionAction : EditActionBase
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

			// Check for an outlining node at the caret position
			IOutliningManager outliningManager = document.OutliningManager;
			// CanExecute tests the caret offset, while Execute uses the selection end offset.
			int caretOffset = view.SyntaxEditor.Caret.Offset;
			// Only starting nodes over the whole snapshot are checked.
			foreach (IOutliningNode outliningNode in outliningManager.GetStartingNodes(new Text.TextSnapshotRange(document.CurrentSnapshot, 0, document.CurrentSnapshot.Length)))
			{
				// A single node at the caret is enough to enable the command.
				if (outliningNode.SnapshotRange.Contains(caretOffset))
					return true;
			}

			// No node at the caret, so there is nothing to toggle.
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

			// Execute repeats neither the mode check nor the node check.
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager != null)
			{
				// The node is found from the selection end offset, which can differ from the caret
				// used in CanExecute.
				outliningManager.ToggleOutliningExpansion(new Text.TextSnapshotOffset(view.CurrentSnapshot, view.Selection.EndOffset));
				// Collapsing can hide the caret line, so the view scrolls back to it.
				view.Scroller.ScrollToCaret();
			}
		}
	}
}
