/*
 * Receives the key-down and key-up events raised in an editor view.
 */
using System.Windows.Input;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IEditorViewKeyInputEventSink {
      void NotifyKeyDown(IEditorView view, KeyEventArgs e);
      void NotifyKeyUp(IEditorView view, KeyEventArgs e);
   }
}
