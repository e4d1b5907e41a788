/*
 * Scrolls so the caret's line becomes the last fully visible line. The new top line is set to
 * FullyVisibleCount minus one lines above it, so 20 visible lines puts the top 19 lines above.
 * Math.Min keeps the delta at zero or below.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class ScrollLineToVisibleBottomAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorViewLine caretLine = view.GetViewLine(view.Selection.EndPosition);
      IEditorViewLine firstLine = view.GetViewLine(caretLine, Math.Min(0, -(view.VisibleViewLines.FullyVisibleCount - 1)));
      view.FirstVisiblePosition = firstLine.StartPosition;
    }
  }
}
