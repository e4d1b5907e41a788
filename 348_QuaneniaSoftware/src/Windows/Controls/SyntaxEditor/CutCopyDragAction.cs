/*
 * Tells cutting, copying and dragging apart as the operation under way.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public enum CutCopyDragAction {
      Copy,
      Cut,
      Drag,
   }
}
