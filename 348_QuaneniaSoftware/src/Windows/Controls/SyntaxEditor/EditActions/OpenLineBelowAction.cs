/*
 * Opens an empty line below the line at the selection's last position by inserting '\n', with
 * selection events suspended. On a real line the selection is first moved to the line's end
 * offset, or to the snapshot length when it is the last line; on a virtual line the break goes in
 * at the current selection.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Opens a line below the current line.
    /// </summary>
    public class OpenLineBelowAction : EditActionBase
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

            TextPosition position = view.Selection.LastPosition;

            try
            {
                view.SyntaxEditor.SuspendEditorViewSelectionEvents();

                if (!view.IsVirtualLine(position.Line))
                {
                    IEditorViewLine viewLine = view.GetViewLine(position);
                    // The last line uses the snapshot length so the break is inserted after all
                    // remaining text.
                    view.Selection.StartOffset =
                      viewLine.IsLastLine ? view.CurrentSnapshot.Length : viewLine.EndOffset;
                }

                // The newline replaces whatever the selection covers at this point, with
                // virtual-character fill turned off.
                view.ReplaceSelectedText(
                  TextChangeTypes.OpenLine,
                  "\n",
                  new EditorViewTextChangeOptions(view)
                  {
                      CheckReadOnly = true,
                      VirtualCharacterFill = false
                  }
                );
            }
            finally
            {
                view.SyntaxEditor.ResumeEditorViewSelectionEvents();
            }
        }
    }
}
