/*
 * Indents the selected lines, or inserts indentation across a multi-line block selection.
 * GetIndentationString supplies a tab, or spaces when the document converts tabs to spaces;
 * Execute passes -1, which yields a full tab width of spaces. For other selections Execute widens
 * the selection to whole view lines, Indent queues an insert at the start of each line that does
 * not begin with '\n', and all inserts apply as one change, after which the captured selection is
 * restored.
 */
using System;
using System.Collections.Generic;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Adds an indent to the selected lines.
    /// </summary>
    public class IndentAction : EditActionBase
    {
        /// <summary>
        /// Returns a tab when view is null or tabs are kept. Otherwise offset -1 gives TabSize
        /// spaces, and any other offset gives enough spaces to reach the next tab stop from that
        /// offset's column: with TabSize 4 at column 6, 4 - 6 % 4 = 2 spaces; at column 8, a full
        /// 4.
        /// </summary>
        internal static string GetIndentationString(IEditorView view, int offset)
        {
            if (null == view || !view.SyntaxEditor.Document.AutoConvertTabsToSpaces)
                return "\t";

            if (-1 == offset)
            {
                return new string(' ', view.SyntaxEditor.Document.TabSize);
            }
            TextPosition position = view.OffsetToPosition(offset);
            return new string(' ', view.SyntaxEditor.Document.TabSize - view.GetCharacterColumn(position) % view.SyntaxEditor.Document.TabSize);
        }
        /// <summary>
        /// Inserts use offsets of the unedited snapshot and are applied together, so earlier
        /// inserts do not shift later line starts.
        /// </summary>
        private static bool Indent(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options, string indentationString)
        {
            options.OffsetDelta = TextChangeOffsetDelta.Collapse;
            ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.Indent, options);
            ITextBufferReader reader = snapshot.GetReader(0).BufferReader;
            foreach (TextRange textRange in textRanges)
            {
                reader.Offset = textRange.StartOffset;
                while (reader.Offset < textRange.EndOffset)
                {
                    // Lines whose first character is '\n' get no indentation, so blank lines stay
                    // empty; ReadThrough then moves past the newline, bounded by the range end, so
                    // each pass handles one line start.
                    if (reader.Peek() != '\n')
                        textChange.InsertText(reader.Offset, indentationString);

                    // Move to next line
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
            {
                throw new ArgumentNullException(nameof(view));
            }

            List<TextRange> textRanges = new List<TextRange>();
            string indentationString = GetIndentationString(view, -1);

            if (view.Selection.Mode == SelectionModes.Block)
            {
                TextPositionRange selectionRange = view.Selection.PositionRange;
                // Only a block selection over more than one line replaces its text with the
                // indentation string as a block edit; a single-line block selection falls through
                // to the line-based path.
                if (selectionRange.Lines > 1)
                {
                    try
                    {
                        view.SyntaxEditor.SuspendEditorViewSelectionEvents();
                        view.ReplaceSelectedText(
                          TextChangeTypes.Typing,
                          indentationString,
                          new EditorViewTextChangeOptions(view)
                          {
                              CanApplyToBlockEdit = true,
                              CheckReadOnly = true
                          });
                    }
                    finally
                    {
                        view.SyntaxEditor.ResumeEditorViewSelectionEvents();
                    }
                    return;
                }
            }

            TextPosition firstSelectionPosition = view.Selection.FirstPosition;
            TextPosition lastSelectionPosition = view.Selection.LastPosition;
            if (firstSelectionPosition.Line < lastSelectionPosition.Line)
            {
                // A multi-line selection that ends at column 0 leaves that line out, so selecting
                // two full lines with their final break indents just those two.
                if (lastSelectionPosition.Character == 0)
                    lastSelectionPosition = new TextPosition(lastSelectionPosition.Line - 1, 0);
            }
            // The range spans from the first line's start to the last line's end.
            TextRange textRange = new TextRange(view.GetViewLine(firstSelectionPosition).StartOffset, view.GetViewLine(lastSelectionPosition).EndOffset);
            textRanges.Add(textRange);

            if (textRanges.Count > 0)
            {
                try
                {
                    view.SyntaxEditor.SuspendEditorViewSelectionEvents();
                    IEditorViewSelectionState state = view.Selection.CaptureState();

                    // The captured selection is restored only when the indent change applied.
                    if (Indent(view.CurrentSnapshot, textRanges.ToArray(), new EditorViewTextChangeOptions(view)
                    {
                        CheckReadOnly = true
                    }, indentationString))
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
