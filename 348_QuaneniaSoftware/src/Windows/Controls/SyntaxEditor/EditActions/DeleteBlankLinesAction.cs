/*
 * Deletes whitespace-only lines. Execute turns the selection into a range of whole lines; when
 * nothing is selected, it builds that range from the blank lines next to the caret.
 * DeleteBlankLines then scans the range line by line and queues one deletion per blank line into a
 * single text change, which is applied once at the end. On a blank caret line, the range is that
 * line plus the blank lines below it. On a non-blank caret line, the range is the run of blank
 * lines directly above it.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
  public class DeleteBlankLinesAction : EditActionBase
  {
    /// <summary>
    /// Every deletion is recorded in ascending offset order into one change created after
    /// OffsetDelta is set to SequentialOnly. The method returns the result of Apply.
    /// </summary>
    private static bool DeleteBlankLines(ITextSnapshot snapshot, TextRange textRange, ITextChangeOptions options)
    {
      options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
      ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.Delete, options);
      ITextBufferReader bufferReader = snapshot.GetReader(textRange.StartOffset).BufferReader;
      while (bufferReader.Offset < textRange.EndOffset)
      {
        // A line starting with non-whitespace cannot be blank, so the else branch skips through
        // its newline. Otherwise the whole line is read to test each character.
        if (char.IsWhiteSpace(bufferReader.Peek()))
        {
          int offset = bufferReader.Offset;
          bool isBlank = true;
          while (bufferReader.Offset < textRange.EndOffset)
          {
            char ch = bufferReader.Read();
            if (ch == '\n')
              break;
            // The newline is consumed before the break. It also counts as whitespace, so the span
            // measured afterwards includes the line terminator, and a carriage return passes the
            // test as well.
            if (isBlank && !char.IsWhiteSpace(ch))
              isBlank = false;
          }
          // For example, a line of two spaces, a tab and a newline starting at offset 10 queues a
          // deletion at offset 10 with length 4.
          if (isBlank)
            textChange.ReplaceText(offset, bufferReader.Offset - offset, (string) null);
        }
        else
          bufferReader.ReadThrough('\n', textRange.EndOffset);
      }
      return textChange.Apply();
    }

    public override void Execute(IEditorView view)
    {
      if (view == null)
        throw new ArgumentNullException(nameof (view));
      TextPositionRange normalizedTextPositionRange = view.Selection.PositionRange.NormalizedTextPositionRange;
      IEditorViewLine viewLine;
      // Only an empty selection is expanded to nearby blank lines. A non-empty selection is used
      // as given and widened to full lines below.
      if (normalizedTextPositionRange.IsZeroLength)
      {
        viewLine = view.GetViewLine(normalizedTextPositionRange.StartPosition);
        if (viewLine == null)
          return;
        // The caret line has text, so the search looks upward. It stops at once unless the
        // previous line exists and is blank.
        if (viewLine.FirstNonWhitespaceCharacterIndex < viewLine.CharacterCount)
        {
          viewLine = viewLine.PreviousLine;
          if (viewLine == null || viewLine.FirstNonWhitespaceCharacterIndex != viewLine.CharacterCount)
            return;
          normalizedTextPositionRange = viewLine.PositionRange;
          // The start is moved up over each consecutive blank line, while the end stays at the
          // first blank line found.
          for (; viewLine != null; viewLine = viewLine.PreviousLine)
          {
            if (viewLine.FirstNonWhitespaceCharacterIndex < viewLine.CharacterCount)
              break;
            normalizedTextPositionRange = new TextPositionRange(viewLine.StartPosition, normalizedTextPositionRange.EndPosition);
          }
        }
        else
        {
          // The caret line is blank, so the end is extended down over the following blank lines.
          // The loop stops before the last line or a virtual line.
          normalizedTextPositionRange = viewLine.PositionRange;
          for (viewLine = viewLine.NextLine; viewLine != null && (!viewLine.IsLastLine && !viewLine.IsVirtualLine); viewLine = viewLine.NextLine)
          {
            if (viewLine.FirstNonWhitespaceCharacterIndex < viewLine.CharacterCount)
              break;
            normalizedTextPositionRange = new TextPositionRange(normalizedTextPositionRange.StartPosition, viewLine.EndPosition);
          }
        }
      }
      // The range is widened to whole lines, ending after the last line's terminator, so the scan
      // begins at a line start and deletes complete lines.
      TextRange textRange = new TextRange(view.GetViewLine(normalizedTextPositionRange.StartPosition).StartOffset, view.GetViewLine(normalizedTextPositionRange.EndPosition).EndOffsetIncludingLineTerminator);
      // An empty range means there are no lines to check, so no text change is created.
      if (textRange.IsZeroLength)
        return;
      DeleteBlankLinesAction.DeleteBlankLines(view.CurrentSnapshot, textRange, (ITextChangeOptions) new EditorViewTextChangeOptions((object) view)
      {
        CheckReadOnly = true
      });
    }
  }
}
