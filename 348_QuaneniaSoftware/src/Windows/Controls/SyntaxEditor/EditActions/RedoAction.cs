using System;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Redoes the last text change.
	/// </summary>
	public class RedoAction : EditActionBase {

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

			// Redo is offered only when the history has something to redo and the document accepts
			// edits.
			return view.SyntaxEditor.Document.UndoHistory.CanRedo && !view.SyntaxEditor.Document.IsReadOnly;
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			// The read-only check is repeated here so that calling Execute directly on a read-only
			// document leaves the document unchanged.
			if (view.SyntaxEditor.Document.IsReadOnly)
				return;

			view.SyntaxEditor.Document.UndoHistory.Redo();
		}
	}
}
