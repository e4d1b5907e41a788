/*
 * The first use moves the caret to the line's first non-whitespace offset. A second use, when the
 * caret is already there, moves it to the line's true start, so repeated presses toggle between
 * the two. Virtual lines go straight to their start.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveToLineStartAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
      if (viewLine.IsVirtualLine)
        view.Selection.StartPosition = viewLine.StartPosition;
      else if (view.Selection.EndOffset != viewLine.FirstNonWhitespaceOffset)
        view.Selection.StartOffset = viewLine.FirstNonWhitespaceOffset;
      else
        view.Selection.StartPosition = viewLine.StartPosition;
    }
  }
}
