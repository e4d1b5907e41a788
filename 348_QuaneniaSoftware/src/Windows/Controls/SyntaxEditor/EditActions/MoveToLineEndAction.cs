/*
 * Moves the caret to the end of its line, as found by the position finder. A virtual line has no
 * text, so the caret goes to that line's start instead.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveToLineEndAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
      if (viewLine.IsVirtualLine)
        view.Selection.StartPosition = viewLine.StartPosition;
      else
        view.Selection.StartPosition = view.PositionFinder.GetPositionForLineEnd(view.Selection.EndPosition);
    }
  }
}
