using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Inserts a line break in the editor.
    /// </summary>
    public class InsertLineBreakAction : EditActionBase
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

            // The Enter change type is used even though this is a plain insert, and virtual
            // characters are not filled before the break.
            view.ReplaceSelectedText(
              TextChangeTypes.Enter,
              "\n",
              new EditorViewTextChangeOptions(view)
              {
                  CheckReadOnly = true,
                  VirtualCharacterFill = false
              }
            );
        }
    }
}
