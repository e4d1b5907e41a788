/*
 * Opens an empty line above the line at the selection's first position and puts the caret at the
 * start of that line's offset afterwards. On a virtual line the selected text is only replaced
 * with an empty string and no line break is added. Otherwise, with selection events suspended, the
 * selection is moved to the line start, a '\n' is inserted there, and the selection is set to the
 * line start again so the caret does not stay after the inserted break.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Opens a line above the current line.
    /// </summary>
    public class OpenLineAboveAction : EditActionBase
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

            TextPosition position = view.Selection.FirstPosition;

            // A virtual line gets no inserted newline; only the selection is replaced.
            if (view.IsVirtualLine(position.Line))
            {
                view.ReplaceSelectedText(
                  TextChangeTypes.OpenLine,
                  string.Empty,
                  new EditorViewTextChangeOptions(view)
                  {
                      CheckReadOnly = true,
                      VirtualCharacterFill = false
                  }
                );
                return;
            }

            try
            {
                view.SyntaxEditor.SuspendEditorViewSelectionEvents();

                if (position.Line == 0)
                {
                    view.Selection.StartOffset = 0;
                    view.ReplaceSelectedText(
                      TextChangeTypes.OpenLine,
                      "\n",
                      new EditorViewTextChangeOptions(view)
                      {
                          CheckReadOnly = true,
                          VirtualCharacterFill = false
                      }
                    );
                    // Without this the caret would follow the inserted '\n'; offset 0 places it on
                    // the new empty first line.
                    view.Selection.StartOffset = 0;
                }
                else
                {
                    view.Selection.StartOffset = view.GetViewLine(position).StartOffset;
                    view.ReplaceSelectedText(
                      TextChangeTypes.OpenLine,
                      "\n",
                      new EditorViewTextChangeOptions(view)
                      {
                          CheckReadOnly = true,
                          VirtualCharacterFill = false
                      }
                    );
                    // The view line is looked up again after the edit, so the offset comes from
                    // the current snapshot rather than the one before the insert.
                    view.Selection.StartOffset = view.GetViewLine(position).StartOffset;
                }
            }
            finally
            {
                view.SyntaxEditor.ResumeEditorViewSelectionEvents();
            }
        }
    }
}
