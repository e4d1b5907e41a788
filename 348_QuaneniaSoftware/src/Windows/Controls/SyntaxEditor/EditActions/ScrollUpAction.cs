/*
 * Scrolls the view up one line. If the caret now lies past the end of the last fully visible line,
 * it is moved onto that line at its preferred horizontal location, and the selection mode is kept.
 * Nothing more happens when no line is fully visible.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class ScrollUpAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.Scroller.ScrollVerticallyByLine(-1);
      if (view.VisibleViewLines.FullyVisibleCount <= 0)
        return;
      IEditorViewLine visibleViewLine = view.VisibleViewLines[view.VisibleViewLines.FullyVisibleCount - 1];
      if (view.Selection.EndPosition <= visibleViewLine.EndPosition)
        return;
      double preferredHorizontalLocation = view.Selection.PreferredHorizontalLocation;
      TextPosition end = visibleViewLine.LocationToPosition(preferredHorizontalLocation, LocationToPositionAlgorithm.BestFit);
      view.Selection.SelectRange(new TextPositionRange(end), view.Selection.Mode, false);
    }
  }
}
