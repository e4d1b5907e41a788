/*
 * Places the caret at the document end by setting the selection's start offset to the current
 * snapshot's length.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class MoveToDocumentEndAction : EditActionBase
  {
    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.Selection.StartOffset = view.CurrentSnapshot.Length;
    }
  }
}
