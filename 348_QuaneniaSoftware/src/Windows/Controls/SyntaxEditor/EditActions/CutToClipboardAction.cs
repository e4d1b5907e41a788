using System;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Cuts the selection to the clipboard.
	/// </summary>
	public class CutToClipboardAction : EditActionBase {

		/// <summary>
		/// Returns whether the data should be appended to the existing data in the clipboard.
		/// </summary>
		protected virtual bool Append => false;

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
			return !view.SyntaxEditor.Document.IsReadOnly;
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			// Append lets subclasses add to the existing clipboard text instead of replacing it.
			// With no selection, PerformCutCopy cuts the caret line instead.
			CopyToClipboardAction.PerformCutCopy(view, Append, true, false);
		}
	}
}
