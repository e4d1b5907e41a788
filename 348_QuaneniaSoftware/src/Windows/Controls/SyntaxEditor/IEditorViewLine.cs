/*
 * One laid-out line of an editor view, linked to the lines before and after it. It maps a
 * horizontal location to a character index, an offset or a position using a chosen algorithm, and
 * reports which characters lie in virtual space. It also exposes its view and its tab stop level.
 */
using QuaneniaSoftware.Text;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor {
   public interface IEditorViewLine : ITextViewLine, ITextRangeProvider {
      bool IsVirtualCharacter(int characterIndex, bool lineTerminatorsAreVirtual);
      bool IsVirtualLine { get; }
      int LocationToCharacterIndex(double horizontalLocation, LocationToPositionAlgorithm algorithm);
      int LocationToOffset(double horizontalLocation, LocationToPositionAlgorithm algorithm);
      TextPosition LocationToPosition(double horizontalLocation, LocationToPositionAlgorithm algorithm);
      TextPosition LocationToPosition(double horizontalLocation, LocationToPositionAlgorithm algorithm, bool forceVirtualSpace);
      IEditorViewLine NextLine { get; }
      IEditorViewLine PreviousLine { get; }
      int TabStopLevel { get; set; }
      IEditorView View { get; }
   }
}
