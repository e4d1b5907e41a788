/*
 * Collapses a non-empty selection to one of its ends. The side is chosen from whether the
 * selection is normalized, and the editor's collapse-to-anchor setting inverts that choice.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class CollapseSelectionAction : EditActionBase
  {
    public override bool CanExecute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      return !view.Selection.IsZeroLength;
    }

    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      // A normalized selection collapses right by default. SelectionCollapsesToAnchor flips this,
      // so a normalized selection with that flag set calls CollapseLeft.
      bool collapseRight = view.Selection.IsNormalized;
      if (view.SyntaxEditor.SelectionCollapsesToAnchor)
        collapseRight = !collapseRight;
      if (collapseRight)
        view.Selection.CollapseRight();
      else
        view.Selection.CollapseLeft();
    }
  }
}
