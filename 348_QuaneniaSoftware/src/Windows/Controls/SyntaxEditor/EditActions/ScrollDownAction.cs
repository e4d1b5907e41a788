/*
 * Scrolls the view down one line without moving the caret. The exception is when the caret is now
 * above the first visible position: it is then placed on the first visible line at its preferred
 * horizontal location, and the current selection mode is kept.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class ScrollDownAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.Scroller.ScrollVerticallyByLine(1);
      if (view.Selection.EndPosition >= view.FirstVisiblePosition || view.VisibleViewLines.Count <= 0)
        return;
      IEditorViewLine visibleViewLine = view.VisibleViewLines[0];
      double preferredHorizontalLocation = view.Selection.PreferredHorizontalLocation;
      TextPosition end = visibleViewLine.LocationToPosition(preferredHorizontalLocation, LocationToPositionAlgorithm.BestFit);
      view.Selection.SelectRange(new TextPositionRange(end), view.Selection.Mode, false);
    }
  }
}
