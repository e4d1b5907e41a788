/*
 * Receives calls from an editor both before and after a document's text changes.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IEditorDocumentTextChangeEventSink {
      void NotifyDocumentTextChanged(SyntaxEditor editor, EditorSnapshotChangedEventArgs e);
      void NotifyDocumentTextChanging(SyntaxEditor editor, EditorSnapshotChangingEventArgs e);
   }
}
