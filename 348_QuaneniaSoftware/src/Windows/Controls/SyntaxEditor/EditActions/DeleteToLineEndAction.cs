using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Deletes text to the end of the line.
    /// </summary>
    public class DeleteToLineEndAction : EditActionBase
    {
        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
        public override void Execute(IEditorView view)
        {
            if (view == null)
                throw new System.ArgumentNullException(nameof(view));

            // The union extends the deletion from the selection to the end of the current view
            // line.
            TextRange deleteTextRange = TextRange.Union(view.Selection.TextRange, new TextRange(view.CurrentViewLine.EndOffset));
            deleteTextRange.Normalize();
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
