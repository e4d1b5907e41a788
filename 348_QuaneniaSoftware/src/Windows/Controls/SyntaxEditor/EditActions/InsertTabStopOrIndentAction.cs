using System;
using System.Windows;
using System.Windows.Input;

using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Either moves the focus to another control by sending a tab stop character (if AcceptsTab is false) or indents (if AcceptsTab is true).
	/// </summary>
	public class InsertTabStopOrIndentAction : IndentAction {

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> the action is being performed on.</param>
		public override void Execute(IEditorView view) {
			// A null view is rejected before any member is read.
			if (view == null)
				throw new ArgumentNullException(nameof(view));

			// A selection within one line is replaced by indentation or moves focus. A selection
			// spanning several lines is passed to the base action, which indents every line.
			if (view.Selection.PositionRange.Lines == 1) {
				if (view.SyntaxEditor.AcceptsTab) {
					string indent = IndentAction.GetIndentationString(view, view.Selection.FirstOffset);
					view.ReplaceSelectedText(TextChangeTypes.Typing, indent, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				}
				else
					view.VisualElement.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
			}
			else
				base.Execute(view);
		}
	}
}
