/*
 * The shapes a caret can take; ICaret picks one for insert typing and one for overwrite typing.
 */
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public enum CaretStyle {
      VerticalLine,
      HorizontalUnderline,
      Block,
   }
}
