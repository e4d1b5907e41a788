using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Deletes text to the beginning of the line.
    /// </summary>
    public class DeleteToLineStartAction : EditActionBase
    {
        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
        public override void Execute(IEditorView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // Union with the line start covers both the selection and everything before it on the
            // view line.
            TextRange deleteTextRange = TextRange.Union(
              view.Selection.TextRange,
              new TextRange(view.CurrentViewLine.StartOffset)
            );
            deleteTextRange.Normalize();
            // Nothing is deleted when the caret is already at the line start with no selection.
            if (deleteTextRange.IsZeroLength)
                return;

            view.SyntaxEditor.Document.DeleteText(
              TextChangeTypes.Delete,
              deleteTextRange.StartOffset,
              deleteTextRange.Length,
              new EditorViewTextChangeOptions(view)
              {
                  CheckReadOnly = true
              }
            );
        }
    }
}
