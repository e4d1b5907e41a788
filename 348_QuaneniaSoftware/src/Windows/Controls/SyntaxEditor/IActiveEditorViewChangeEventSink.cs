/*
 * Receives a call, with the editor and the change details, when that editor's active view changes.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IActiveEditorViewChangeEventSink {
      void NotifyActiveEditorViewChanged(SyntaxEditor editor, EditorViewChangedEventArgs e);
   }
}
