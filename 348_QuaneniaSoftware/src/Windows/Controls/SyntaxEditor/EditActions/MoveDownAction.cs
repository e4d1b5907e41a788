/*
 * Moves the caret down one line from the selection's last position, keeping the preferred column.
 * Any selection is replaced by an empty continuous-stream range at the new position.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveDownAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.Selection.SelectRange(new TextPositionRange(view.PositionFinder.GetPositionForLineDelta(view.Selection.LastPosition, 1, true, false)), SelectionModes.ContinuousStream, false);
    }
  }
}
