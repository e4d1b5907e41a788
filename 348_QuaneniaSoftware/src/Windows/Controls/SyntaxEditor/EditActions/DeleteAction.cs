/*
 * Forward delete. When the selection covers text, that text is deleted. When the selection covers
 * no characters, the character after the caret is removed, and any virtual space before it is
 * filled in. CanExecute follows the same three cases as Execute, so the enabled state matches what
 * Execute would do.
 */
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class DeleteAction : EditActionBase
  {
    public override bool CanExecute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      TextRange normalizedTextRange = view.Selection.TextRange.NormalizedTextRange;
      if (!normalizedTextRange.IsZeroLength)
        return !view.SyntaxEditor.Document.IsReadOnly;
      if (!view.Selection.IsZeroLength)
        return true;
      // With an empty selection at the snapshot's end there is no following character, so the
      // action is disabled.
      if (normalizedTextRange.EndOffset >= view.CurrentSnapshot.Length)
        return false;
      return !view.SyntaxEditor.Document.IsReadOnly;
    }

    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      TextRange normalizedTextRange = view.Selection.TextRange.NormalizedTextRange;
      if (!normalizedTextRange.IsZeroLength)
      {
        EditorViewTextChangeOptions options = new EditorViewTextChangeOptions((object) view)
        {
          CheckReadOnly = true,
          BlockEditRangeAdjustFunc = (Func<IEditorViewLine, Range, Range>) ((viewLine, characterRange) =>
          {
            // In a block edit, a zero-width column range on a line is widened by one so the
            // character to its right is deleted. For example, Min 4 and Max 4 becomes 4 to 5.
            if (characterRange.Length == 0)
              characterRange = new Range(characterRange.Min, characterRange.Max + 1);
            return characterRange;
          })
        };
        view.DeleteSelectedText(TextChangeTypes.Delete, (IEditorViewTextChangeOptions) options);
      }
      else
      {
        if (!view.Selection.IsZeroLength)
        {
          // The text range is empty but the selection still has positional length, so the
          // selection is collapsed to its first position and no text is edited.
          view.Selection.StartPosition = view.Selection.FirstPosition;
          return;
        }
        if (normalizedTextRange.EndOffset >= view.CurrentSnapshot.Length)
          return;
        // A non-empty fill string becomes the replacement text. This turns the caret's virtual
        // space into real characters while the next character is removed.
        string virtualCharacterFillString = view.GetVirtualCharacterFillString(view.Selection.EndPosition, true);
        int length = 1;
        // With no fill, the length reaches from the caret to the offset returned by
        // Helper.GetVisibleOffset, and Math.Max keeps it at least 1. For example, an end offset of
        // 7 and a visible offset of 10 give a length of 3.
        if (string.IsNullOrEmpty(virtualCharacterFillString))
          length = Math.Max(1, Helper.GetVisibleOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, normalizedTextRange.EndOffset), false) - normalizedTextRange.EndOffset);
        // If the character just past the range is a low surrogate, it is included so a surrogate
        // pair is not split in half.
        if (normalizedTextRange.EndOffset + length < view.CurrentSnapshot.Length && CompatibilityHelper.IsLowSurrogate(view.CurrentSnapshot[normalizedTextRange.EndOffset + length]))
          ++length;
        view.SyntaxEditor.Document.ReplaceText(TextChangeTypes.Delete, normalizedTextRange.EndOffset, length, virtualCharacterFillString, (ITextChangeOptions) new EditorViewTextChangeOptions((object) view)
        {
          CheckReadOnly = true
        });
      }
    }
  }
}
