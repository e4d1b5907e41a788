/*
 * Scrolls so the caret's line becomes the first visible line, by setting the first visible
 * position to that line's start. The caret is not moved.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class ScrollLineToVisibleTopAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
      view.FirstVisiblePosition = viewLine.StartPosition;
    }
  }
}
