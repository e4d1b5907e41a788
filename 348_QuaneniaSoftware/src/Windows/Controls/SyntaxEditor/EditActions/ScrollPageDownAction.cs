/*
 * Scrolls down one page without moving the caret. The line FullyVisibleCount minus one below the
 * current top becomes the new top, so the old bottom line stays on screen.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class ScrollPageDownAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      if (view.VisibleViewLines.FullyVisibleCount <= 0)
        return;
      view.FirstVisiblePosition = view.GetViewLine(view.VisibleViewLines[0], view.VisibleViewLines.FullyVisibleCount - 1).StartPosition;
    }
  }
}
