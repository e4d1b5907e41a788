/*
 * Shrinks the current selection by one code block, using the selection's code-block contraction.
 * The action is offered only when the document exists, is not read-only, and its language returns
 * a code-block finder.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class CodeBlockSelectionContractAction : EditActionBase
  {
    public override bool CanExecute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      IEditorDocument document = view.SyntaxEditor.Document;
      // A missing or read-only document disables the action rather than throwing, so only a null
      // view is treated as an error.
      if (document == null || document.IsReadOnly)
        return false;
      ISyntaxLanguage language = document.Language;
      return language != null && language.GetCodeBlockFinder() != null;
    }

    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      view.Selection.CodeBlockContract();
    }
  }
}
