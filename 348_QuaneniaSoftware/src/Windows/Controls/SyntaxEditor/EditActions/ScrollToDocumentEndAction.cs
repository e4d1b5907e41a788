/*
 * Scrolls so the document's last line is the bottom fully visible line. The top is set
 * FullyVisibleCount minus one lines above the line at the snapshot's end, and the caret is not
 * moved.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class ScrollToDocumentEndAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      if (view.VisibleViewLines.FullyVisibleCount <= 0)
        return;
      IEditorViewLine viewLine = view.GetViewLine(view.CurrentSnapshot.Length);
      view.FirstVisiblePosition = view.PositionFinder.GetPositionForLineDelta(viewLine.StartPosition, -(view.VisibleViewLines.FullyVisibleCount - 1), true, false);
    }
  }
}
