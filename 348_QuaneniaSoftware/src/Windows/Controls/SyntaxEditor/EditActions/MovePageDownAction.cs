/*
 * Page down. The first visible position is moved down by the number of fully visible lines, and
 * the caret is then moved down by the same count. This keeps the caret at the same place on
 * screen, and any selection is replaced by an empty continuous-stream range.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MovePageDownAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      TextPosition firstVisiblePosition = view.PositionFinder.GetPositionForLineDelta(view.FirstVisiblePosition, view.VisibleViewLines.FullyVisibleCount, true, false);
      view.FirstVisiblePosition = firstVisiblePosition;
      TextPosition caretPosition = view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, view.VisibleViewLines.FullyVisibleCount, true, false);
      view.Selection.SelectRange(new TextPositionRange(caretPosition), SelectionModes.ContinuousStream, false);
    }
  }
}
