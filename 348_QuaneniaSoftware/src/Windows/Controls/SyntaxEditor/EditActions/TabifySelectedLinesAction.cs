/*
 * Converts spaces to tabs on every snapshot line the selection touches by passing one whole-line
 * range to ConvertSpacesToTabsAction.ConvertSpacesToTabs with the document's tab size and true as
 * the last argument. Selection events are suspended during the change, and the captured selection
 * is restored only if it applies.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Converts spaces to tabs for the selected lines.
    /// </summary>
    public class TabifySelectedLinesAction : EditActionBase
    {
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

            ITextSnapshot snapshot = view.CurrentSnapshot;
            // Line indexes come from the selection's offsets through snapshot.Lines, so a
            // selection ending at column 0 still includes that line, unlike IndentAction.
            int firstLineIndex = snapshot.Lines.IndexOf(view.Selection.FirstOffset);
            int lastLineIndex = snapshot.Lines.IndexOf(view.Selection.LastOffset);
            // The range spans from the first line's start to the last line's end offset.
            TextRange lineRange = new TextRange(snapshot.Lines[firstLineIndex].StartOffset, snapshot.Lines[lastLineIndex].EndOffset);

            try
            {
                view.SyntaxEditor.SuspendEditorViewSelectionEvents();

                IEditorViewSelectionState state = view.Selection.CaptureState();
                if (ConvertSpacesToTabsAction.ConvertSpacesToTabs(
                    view.CurrentSnapshot,
                    new TextRange[] { lineRange },
                    new EditorViewTextChangeOptions(view)
                    {
                        CheckReadOnly = true
                    },
                    view.SyntaxEditor.Document.TabSize,
                    true)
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
