/*
 * Scrolls right by one character width, rounded to a whole number, by raising FirstVisibleX. The
 * caret is not moved.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class ScrollRightAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.FirstVisibleX += (int) Math.Round(view.SyntaxEditor.CharacterWidth);
    }
  }
}
