/*
 * Scrolls so the caret's line sits in the middle of the view. The top line is set half of
 * FullyVisibleCount lines above it, so 21 visible lines puts the top 10 above. Math.Min keeps the
 * delta at zero or below.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class ScrollLineToVisibleMiddleAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorViewLine caretLine = view.GetViewLine(view.Selection.EndPosition);
      IEditorViewLine firstLine = view.GetViewLine(caretLine, Math.Min(0, -(view.VisibleViewLines.FullyVisibleCount / 2)));
      view.FirstVisiblePosition = firstLine.StartPosition;
    }
  }
}
