/*
 * Moves the caret up one line from the selection's first position, keeping the preferred column.
 * Any selection is replaced by an empty continuous-stream range.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveUpAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.Selection.SelectRange(new TextPositionRange(view.PositionFinder.GetPositionForLineDelta(view.Selection.FirstPosition, -1, true, false)), SelectionModes.ContinuousStream, false);
    }
  }
}
