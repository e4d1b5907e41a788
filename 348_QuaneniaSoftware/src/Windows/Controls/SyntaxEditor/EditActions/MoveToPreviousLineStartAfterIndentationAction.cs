/*
 * Moves the caret up one line and then to that line's first non-whitespace offset. If the target
 * is a virtual line, which has no text, the caret goes to its start.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveToPreviousLineStartAfterIndentationAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorViewLine viewLine = view.GetViewLine(view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, -1, false, false));
      if (viewLine.IsVirtualLine)
        view.Selection.StartPosition = viewLine.StartPosition;
      else
        view.Selection.StartOffset = viewLine.FirstNonWhitespaceOffset;
    }
  }
}
