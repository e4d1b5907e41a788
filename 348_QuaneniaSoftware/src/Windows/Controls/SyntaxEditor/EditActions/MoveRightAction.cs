/*
 * Moves the caret one character right when nothing is selected, wrapping to the next line only if
 * the editor allows that at a line end. A non-empty selection instead collapses to its right end.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveRightAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      if (view.Selection.IsZeroLength)
        view.Selection.StartPosition = view.PositionFinder.GetPositionForCharacterDelta(view.Selection.EndPosition, 1, view.SyntaxEditor.CanMoveCaretToNextLineAtLineEnd, false);
      else
        view.Selection.CollapseRight();
    }
  }
}
