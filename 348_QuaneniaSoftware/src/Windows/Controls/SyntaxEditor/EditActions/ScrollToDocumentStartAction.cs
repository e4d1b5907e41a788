using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  /// <summary>
  /// Scrolls to the top of the document without moving the caret.
  /// </summary>
  public class ScrollToDocumentStartAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.FirstVisiblePosition = new TextPosition(0, 0);
    }
  }
}
