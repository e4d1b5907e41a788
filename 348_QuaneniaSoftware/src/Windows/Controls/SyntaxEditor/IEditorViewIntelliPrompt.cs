/*
 * The calls a view makes to ask for IntelliPrompt help: auto-complete, completion, parameter info,
 * quick info, snippet insertion and surround-with.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IEditorViewIntelliPrompt {
      void RequestAutoComplete();
      void RequestCompletionSession();
      void RequestInsertSnippetSession();
      void RequestParameterInfoSession();
      void RequestQuickInfoSession();
      void RequestSurroundWithSession();
   }
}
