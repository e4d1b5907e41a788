/*
 * Deletes every view line the selection touches, from the first line's start through the last
 * line's end plus one character for the line break when a later snapshot line exists.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Deletes the selected line.
    /// </summary>
    public class DeleteLineAction : EditActionBase
    {
        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
        public override void Execute(IEditorView view)
        {          
            if (view == null)
                throw new ArgumentNullException(nameof(view));

            TextRange deleteTextRange = new TextRange(
                view.GetViewLine(view.Selection.FirstPosition).StartOffset,
                view.GetViewLine(view.Selection.LastPosition)    .EndOffset + 
                    (view.Selection.LastPosition.Line < view.CurrentSnapshot.Lines.Count-1 ? 1 : 0)
            ); 

            // An empty range, such as an empty final line, makes no edit.
            if (deleteTextRange.IsZeroLength) return;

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
