/*
 * Removes one level of indentation from the selected lines. A block selection over several lines
 * goes to the first Outdent overload, which deletes tabs and spaces to the left of each line's
 * block range back to the previous tab stop. Any other selection is widened to whole lines, and
 * the second overload strips up to one tab or TabSize spaces from each line start. Both overloads
 * queue deletes in one text change applied at the end, and Execute restores the captured selection
 * only when that change applies.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Removes the current indent for the selected lines.
    /// </summary>
    public class OutdentAction : EditActionBase
    {
        /// <summary>
        /// Walks backward from each block range's start over tabs and spaces, stopping at another
        /// character, the line start, or a column that is a multiple of tabSize. With tabSize 4 and
        /// the block at column 6 after spaces, it reads back over columns 5 and 4, stops at 4 and
        /// deletes two spaces. If any line has nothing to remove, it returns false before Apply, so
        /// no line changes at all.
        /// </summary>
        private static bool Outdent(IEditorViewLine firstViewLine, Range[] characterRanges, ITextChangeOptions options, int tabSize)
        {
            IEditorView view = firstViewLine.View;
            ITextSnapshot snapshot = view.CurrentSnapshot;

            options.OffsetDelta = TextChangeOffsetDelta.Collapse;
            ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.Outdent, options);
            ITextSnapshotReader reader = snapshot.GetReader(0);

            IEditorViewLine viewLine = firstViewLine;
            for (int i = 0; i < characterRanges.Length; i++)
            {
                int viewLineOffset = viewLine.CharacterIndexToOffset(characterRanges[i].Min);
                int targetOffset = viewLineOffset;
                reader.Offset = viewLineOffset;
                while (reader.IsAtSnapshotLineStart == false)
                {
                    char c = reader.ReadCharacterReverse();
                    if ((c != '\t') && (c != ' '))
                        break;

                    targetOffset = reader.Offset;
                    // The column is that of the character just read, so reaching a tab stop still
                    // includes that character in the delete.
                    if (view.GetCharacterColumn(reader.Offset) % tabSize == 0)
                        break;
                }

                if (targetOffset < viewLineOffset)
                    textChange.DeleteText(new TextRange(targetOffset, viewLineOffset));
                else
                    return false;

                // The i-th range pairs with the i-th view line counted from firstViewLine, so
                // characterRanges must be in line order.
                viewLine = viewLine.NextLine;
            }

            return textChange.Apply();
        }
        
        /// <summary>
        /// For each line in each range, consumes up to tabSize leading spaces or stops after one
        /// tab, and deletes what was consumed. With tabSize 4, six leading spaces lose four, a
        /// leading tab is removed alone, two spaces followed by a tab lose all three characters,
        /// and a line with neither at its start is left unchanged.
        /// </summary>
        private static bool Outdent(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options, int tabSize)
        {
            options.OffsetDelta = TextChangeOffsetDelta.Collapse;
            ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.Outdent, options);
            ITextBufferReader reader = snapshot.GetReader(0).BufferReader;
            foreach (TextRange textRange in textRanges)
            {
                reader.Offset = textRange.StartOffset;
                while (reader.Offset < textRange.EndOffset)
                {
                    int offset = reader.Offset;
                    int requiredSpaces = tabSize;
                    while (reader.Offset < textRange.EndOffset)
                    {
                        char ch = reader.Peek();
                        if (ch == ' ')
                        {
                            reader.Read();
                            requiredSpaces--;
                            if (requiredSpaces == 0)
                                break;
                        }
                        else if (ch == '\t')
                        {
                            reader.Read();
                            break;
                        }
                        else
                            break;
                    }

                    if (offset < reader.Offset)
                        textChange.DeleteText(new TextRange(offset, reader.Offset));

                    // Skips the rest of the line through its '\n', bounded by the range end, so
                    // the next pass starts at the next line start.
                    reader.ReadThrough('\n', textRange.EndOffset);
                }
            }

            return textChange.Apply();
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
        public override void Execute(IEditorView view)
        {
            if (view == null)
                throw new System.ArgumentNullException(nameof(view));

            if (view.Selection.Mode == SelectionModes.Block)
            {
                TextPositionRange selectionRange = view.Selection.PositionRange;
                // Only a block selection over more than one line takes the column-based path; a
                // single-line block selection is handled like the others below.
                if (selectionRange.Lines > 1)
                {
                    Range[] characterRanges = view.Selection.GetCharacterIndexRanges(
                      false,
                      1) as Range[];
                    // If the ranges are not a Range array, the action ends with no edit.
                    if (characterRanges == null)
                        return;

                    // This is the view line Outdent pairs with characterRanges[0].
                    IEditorViewLine firstViewTextLine = view.GetViewLine(view.Selection.FirstPosition);
                    try
                    {
                        view.SyntaxEditor.SuspendEditorViewSelectionEvents();
                        IEditorViewSelectionState state = view.Selection.CaptureState();
                        
                        if (Outdent(
                                firstViewTextLine, 
                                characterRanges,
                                new EditorViewTextChangeOptions(view)
                                {
                                    CheckReadOnly = true,
                                },
                                view.SyntaxEditor.Document.TabSize
                            )
                        )
                            state.Restore();
                    }
                    finally
                    {
                        view.SyntaxEditor.ResumeEditorViewSelectionEvents();
                    }
                    return;
                }
            }

            System.Collections.Generic.List<TextRange> textRanges = new System.Collections.Generic.List<TextRange>();
            TextPosition firstSelectionPosition = view.Selection.FirstPosition;
            TextPosition lastSelectionPosition = view.Selection.LastPosition;
            if (firstSelectionPosition.Line < lastSelectionPosition.Line)
            {
                // A multi-line selection that ends at column 0 leaves that line out, matching
                // IndentAction.
                if (lastSelectionPosition.Character == 0)
                    lastSelectionPosition = new TextPosition(lastSelectionPosition.Line - 1, 0);
            }
            TextRange textRange = new TextRange(view.GetViewLine(firstSelectionPosition).StartOffset, view.GetViewLine(lastSelectionPosition).EndOffset);
            textRanges.Add(textRange);

            if (textRanges.Count > 0)
            {
                try
                {
                    view.SyntaxEditor.SuspendEditorViewSelectionEvents();
                    IEditorViewSelectionState state = view.Selection.CaptureState();
                    
                    // The captured selection is restored only when the outdent change applied.
                    if (Outdent(
                            view.CurrentSnapshot,
                            textRanges.ToArray(),
                            new EditorViewTextChangeOptions(view)
                            {
                                CheckReadOnly = true,
                            },
                            view.SyntaxEditor.Document.TabSize
                        )
                    )
                        state.Restore();
                }
                finally
                {
                    view.SyntaxEditor.ResumeEditorViewSelectionEvents();
                }
            }
        }
    }
}
