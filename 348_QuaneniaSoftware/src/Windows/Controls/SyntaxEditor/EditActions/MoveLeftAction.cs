/*
 * Moves the caret one character left when nothing is selected, wrapping to the previous line only
 * if the editor allows that at a line start. A non-empty selection instead collapses to its left
 * end.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveLeftAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      if (view.Selection.IsZeroLength)
        view.Selection.StartPosition = view.PositionFinder.GetPositionForCharacterDelta(view.Selection.EndPosition, -1, view.SyntaxEditor.CanMoveCaretToPreviousLineAtLineStart, false);
      else
        view.Selection.CollapseLeft();
    }
  }
}
