/*
 * Describes the editor caret: its location, which can be read as an offset, a position or a
 * character column, and its look, with a separate style and width for insert typing and overwrite
 * typing.
 */
using QuaneniaSoftware.Text;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface ICaret {
      int BlinkInterval { get; set; }
      int CharacterColumn { get; }
      int DisplayCharacterColumn { get; }
      [System.Obsolete("Use the Position property instead, as TextPosition structures now have DisplayLine and DisplayCharacter properties that are one-based.  This DisplayPosition property will be removed in a future version.")]
      TextPosition DisplayPosition { get; }
      CaretStyle InsertStyle { get; set; }
      int InsertWidth { get; set; }
      bool IsVisible { get; }
      int Offset { get; set; }
      CaretStyle OverwriteStyle { get; set; }
      int OverwriteWidth { get; set; }
      TextPosition Position { get; set; }
      /// <summary>
      /// Blinking at BlinkInterval can be paused with SuspendBlinking and started again with
      /// ResumeBlinking.
      /// </summary>
      void ResumeBlinking();
      void SuspendBlinking(bool show);
   }
}
