/*
 * Moves the caret to the start of the next word, adjusted through Helper.GetVisibleOffset. A
 * virtual line has no words, so there the caret moves one column right only when virtual space at
 * line end is enabled. Otherwise it stays where it is.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveToNextWordAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      TextPosition endPosition = view.Selection.EndPosition;
      if (view.IsVirtualLine(endPosition.Line))
      {
        if (view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled && endPosition.Character <= int.MaxValue)
          view.Selection.StartPosition = new TextPosition(endPosition.Line, endPosition.Character + 1);
      }
      else
      {
        int visibleOffset = Helper.GetVisibleOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, view.FindNextWordStart()), false);
        view.Selection.StartOffset = visibleOffset;
      }
    }
  }
}
