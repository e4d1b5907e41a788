/*
 * Limits a search to either the whole document or the current selection.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public enum EditorSearchScope {
      Document,
      Selection,
   }
}
