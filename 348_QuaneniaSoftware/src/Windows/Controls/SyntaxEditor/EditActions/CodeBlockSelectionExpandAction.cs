/*
 * Grows the current selection by one code block, using the selection's code-block expansion. It is
 * enabled under the same rule as the contract action: an editable document whose language returns
 * a code-block finder.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class CodeBlockSelectionExpandAction : EditActionBase
  {
    public override bool CanExecute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorDocument document = view.SyntaxEditor.Document;
      if (document == null || document.IsReadOnly)
        return false;
      ISyntaxLanguage language = document.Language;
      // Without a language or a finder there is no block structure to expand against, so the
      // action reports false.
      return language != null && language.GetCodeBlockFinder() != null;
    }

    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.Selection.CodeBlockExpand();
    }
  }
}
