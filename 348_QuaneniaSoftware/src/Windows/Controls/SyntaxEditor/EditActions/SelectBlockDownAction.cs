/*
 * Extends a block selection one line down. The anchor stays at the selection's start, and the end
 * moves one line down with the last flag passed to the position finder set to true. If the editor
 * does not allow block selection mode, the action does nothing.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class SelectBlockDownAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      if (!view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.Block))
        return;
      view.Selection.SelectRange(new TextPositionRange(view.Selection.StartPosition, view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, 1, true, true)), SelectionModes.Block, false);
    }
  }
}
