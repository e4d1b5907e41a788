/*
 * Removes horizontal whitespace either within the selection or around the caret. With a selection,
 * DeleteHorizontalWhitespace first asks HasSequentialWhitespace whether any selected range holds
 * two whitespace characters in a row on one line. If one does, every range goes through
 * ReduceWhitespace, which strips runs at line starts and line ends and shrinks inner runs to one
 * space; otherwise DeleteAllWhitespace removes every whitespace character other than '\n'. All
 * helpers move one shared buffer reader themselves and queue their edits in a single text change
 * that is applied once. Without a selection, Execute scans outward from the caret within its line
 * and deletes the run it finds.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Deletes all horizontal whitespace between the carat position and object text.
    /// </summary>
    public class DeleteHorizontalWhitespaceAction : EditActionBase
    {
        #region DeleteAllWhitespace

        /// <summary>
        /// Queues a one-character delete for each whitespace character other than '\n' in the
        /// range. Offsets come from the unedited snapshot, so reader.Offset - 1 is always the
        /// character just read.
        /// </summary>
        private static void DeleteAllWhitespace(ITextBufferReader reader, TextRange textRange, ITextChange textChange)
        {
            // The range is normalized before its StartOffset and EndOffset bound the forward scan.
            textRange.Normalize();
            reader.Offset = textRange.StartOffset;
            while (reader.Offset < textRange.EndOffset)
            {
                char c = reader.Read();
                if ((c != '\n') && (char.IsWhiteSpace(c)))
                    textChange.DeleteText(reader.Offset - 1, 1);
            }
        }

        /// <summary>
        /// One mode is chosen for all ranges, so a selection that mixes single and repeated
        /// whitespace is reduced everywhere rather than stripped. The return value is whether the
        /// combined change applied, which Execute uses to decide whether to restore the captured
        /// selection.
        /// </summary>
        private static bool DeleteHorizontalWhitespace(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options)
        {
            // The offset-delta setting is written into options before CreateTextChange receives
            // them.
            options.OffsetDelta = TextChangeOffsetDelta.Collapse;
            ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.Delete, options);
            // This single reader over the whole snapshot is shared by every helper call, and each
            // helper sets reader.Offset before scanning.
            ITextBufferReader reader = snapshot.GetReader(0).BufferReader;

            bool hasIndent = false;
            foreach (TextRange textRange in textRanges)
            {
                // Scanning stops at the first range that has a run, so later ranges are not
                // examined.
                hasIndent |= HasSequentialWhitespace(reader, textRange);
                if (hasIndent)
                    break;
            }

            if (hasIndent)
            {
                foreach (TextRange textRange in textRanges)
                    ReduceWhitespace(reader, textRange, textChange);
            }
            else
            {
                foreach (TextRange textRange in textRanges)
                    DeleteAllWhitespace(reader, textRange, textChange);
            }

            // Every queued delete and replace from all ranges is applied together as one change.
            return textChange.Apply();
        }

        /// <summary>
        /// Returns true at the first pair of adjacent whitespace characters on the same line. A
        /// '\n' resets the run, so whitespace on both sides of a newline does not count, and an
        /// empty range returns false.
        /// </summary>
        private static bool HasSequentialWhitespace(ITextBufferReader reader, TextRange textRange)
        {
            textRange.Normalize();
            reader.Offset = textRange.StartOffset;

            bool foundWhitespace = false;
            while (reader.Offset < textRange.EndOffset)
            {
                char c = reader.Read();
                if (c == '\n')
                {
                    // Don't look for sequential whitespace across a newline
                    foundWhitespace = false;
                }
                else if (char.IsWhiteSpace(c))
                {
                    // Have we seen a whitespace char before?
                    if (foundWhitespace)
                        return true;
                    else
                        foundWhitespace = true;
                }
                else
                    foundWhitespace = false;
            }

            // No sequential whitespace found
            return false;
        }

        /// <summary>
        /// Tracks each run of non-newline whitespace from whitespaceStartOffset and acts when a
        /// non-whitespace character or '\n' ends it. A run at the range start or just after a
        /// newline, or one just before a newline, is deleted; an inner run of two or more
        /// characters becomes one space; a single inner whitespace character stays. For 'a', three
        /// spaces, 'b' with the run starting at s, reading 'b' leaves reader.Offset at s+4, so 4
        /// &gt; 2 and the three spaces become one.
        /// </summary>
        private static void ReduceWhitespace(ITextBufferReader reader, TextRange textRange, ITextChange textChange)
        {
            textRange.Normalize();
            reader.Offset = textRange.StartOffset;

            bool foundWhitespace = false;
            int whitespaceStartOffset = reader.Offset;
            // True at the range start and after each newline, so the next run counts as
            // indentation and is deleted outright.
            bool isFirstWhitespace = true;

            while (reader.Offset < textRange.EndOffset)
            {
                char c = reader.Read();
                if ((c != '\n') && char.IsWhiteSpace(c))
                {
                    foundWhitespace = true;
                }
                else
                {
                    //Handle whitespace characters...
                    if (foundWhitespace)
                    {
                        // Remove line indentation
                        if (isFirstWhitespace || (c == '\n'))
                        {
                            // The length stops before the character that ended the run, which has
                            // already been read, so a '\n' that ends trailing whitespace is kept.
                            textChange.DeleteText(
                              whitespaceStartOffset,
                              (reader.Offset - 1) - whitespaceStartOffset
                            );
                        }
                        else
                        {
                            // reader.Offset is one past the terminating character, so a difference
                            // above 2 means the run has at least two characters; a lone space
                            // gives exactly 2 and is left alone.
                            if ((reader.Offset - whitespaceStartOffset) > 2)
                            {
                                textChange.ReplaceText(
                                  whitespaceStartOffset,
                                  (reader.Offset - 1) - whitespaceStartOffset,
                                  " "
                                );
                            }
                        }
                    }

                    // The next run starts after the character just read and counts as indentation
                    // only if that character was a newline.
                    isFirstWhitespace = (c == '\n');
                    foundWhitespace = false;
                    whitespaceStartOffset = reader.Offset;
                }
            }

            // A run still open at the range end is deleted whole; no terminator was read, so its
            // length is not reduced by one.
            if (foundWhitespace)
                textChange.DeleteText(
                  whitespaceStartOffset,
                  reader.Offset - whitespaceStartOffset
                );
        }

        #endregion

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> to execute the action on.</param>
        public override void Execute(IEditorView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException(nameof(view));
            }

            // Work on selection, if there is one
            if (view.Selection.Length > 0)
            {
                // Selection events stay suspended while the change is applied and the selection
                // restored, and the finally block resumes them even if the edit throws.
                try
                {
                    view.SyntaxEditor.SuspendEditorViewSelectionEvents();
                    IEditorViewSelectionState state = view.Selection.CaptureState();
                    
                    // The captured selection is restored only when the change applied.
                    if (DeleteHorizontalWhitespace(
                            view.CurrentSnapshot,
                            view.Selection.GetTextRanges(),
                            new EditorViewTextChangeOptions(view)
                            {
                                CheckReadOnly = true,
                            }
                        )
                    )
                        state.Restore();
                }
                finally
                {
                    view.SyntaxEditor.ResumeEditorViewSelectionEvents();
                }
            }
            else
            {
                // Work on the text surrounding the selection
                int deleteStart = view.Selection.EndOffset;
                // Both bounds start at the caret and widen to cover the whitespace run around it.
                int deleteEnd = deleteStart;
                ITextSnapshotReader reader = view.CurrentSnapshot.GetReader(deleteStart);

                // Reverse pass
                while (!reader.IsAtSnapshotLineStart)
                {
                    // Steps left while the previous character is whitespace; the loop condition
                    // keeps the scan from passing the line start.
                    if (!char.IsWhiteSpace(reader.PeekCharacterReverse()))
                        break;

                    reader.ReadCharacterReverse();
                    deleteStart = reader.Offset;
                }
                // True when the run reaches the line start, meaning the caret sits in indentation.
                bool foundStart = reader.IsAtSnapshotLineStart;

                // Forward pass
                reader.Offset = deleteEnd;
                while (!reader.IsAtSnapshotLineEnd)
                {
                    if (!char.IsWhiteSpace(reader.PeekCharacter()))
                        break;

                    reader.ReadCharacter();
                    deleteEnd = reader.Offset;
                }
                // True when the run reaches the line end, meaning the run is trailing whitespace.
                bool foundEnd = reader.IsAtSnapshotLineEnd;

                // Apply changes
                if (deleteStart < deleteEnd)
                {
                    // Spans line boundary, so just delete the whole range
                    if (foundStart || foundEnd)
                    {
                        // A leading or trailing run is removed entirely, so a caret inside
                        // indentation deletes all of it.
                        TextRange textRange = new TextRange(deleteStart, deleteEnd);
                        view.SyntaxEditor.Document.DeleteText(
                          TextChangeTypes.Delete,
                          textRange.FirstOffset,
                          textRange.AbsoluteLength,
                          new EditorViewTextChangeOptions(view)
                          {
                              CheckReadOnly = true
                          }
                        );
                    }
                    else if ((deleteEnd - deleteStart) > 1)
                    {
                        // An inner run keeps its first character and loses the rest: with the
                        // caret among three spaces between two words, deleteEnd - deleteStart is 3
                        // and two characters go. A run of one character is not touched.
                        TextRange textRange = new TextRange(deleteStart + 1, deleteEnd);
                        view.SyntaxEditor.Document.DeleteText(
                          TextChangeTypes.Delete,
                          textRange.FirstOffset,
                          textRange.AbsoluteLength,
                          new EditorViewTextChangeOptions(view)
                          {
                              CheckReadOnly = true
                          }
                        );
                    }
                }
            }
        }
    }
}
