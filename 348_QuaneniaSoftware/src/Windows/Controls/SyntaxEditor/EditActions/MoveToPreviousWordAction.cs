/*
 * Moves the caret to the start of the previous word, adjusted through Helper.GetVisibleOffset with
 * the direction flag set to true. On a virtual line it moves one column left and stops at column
 * 0.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveToPreviousWordAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      TextPosition endPosition = view.Selection.EndPosition;
      if (view.IsVirtualLine(endPosition.Line))
      {
        if (endPosition.Character <= 0)
          return;
        view.Selection.StartPosition = new TextPosition(endPosition.Line, endPosition.Character - 1);
      }
      else
      {
        int visibleOffset = Helper.GetVisibleOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, view.FindPreviousWordStart()), true);
        view.Selection.StartOffset = visibleOffset;
      }
    }
  }
}
