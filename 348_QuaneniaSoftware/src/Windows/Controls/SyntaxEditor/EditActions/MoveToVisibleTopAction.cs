/*
 * Moves the caret to the first visible line, at the selection's preferred horizontal location. If
 * no line is fully visible it does nothing. Otherwise any selection is replaced by an empty
 * continuous-stream range.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveToVisibleTopAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      if (view.VisibleViewLines.FullyVisibleCount <= 0)
        return;
      double preferredHorizontalLocation = view.Selection.PreferredHorizontalLocation;
      TextPosition end = view.VisibleViewLines[0].LocationToPosition(preferredHorizontalLocation, LocationToPositionAlgorithm.BestFit);
      view.Selection.SelectRange(new TextPositionRange(end), SelectionModes.ContinuousStream, false);
    }
  }
}
