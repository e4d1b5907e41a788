/*
 * Duplicates the view line holding the selection's end by inserting its text plus "\r\n" at that
 * line's start, then places the caret on viewLine.NextLine near its earlier horizontal location.
 * Selection events are suspended for the whole edit and resumed in the finally block.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// Duplicates the current line.
    /// </summary>
    public class DuplicateLineAction : EditActionBase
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

            try
            {
                view.SyntaxEditor.SuspendEditorViewSelectionEvents();
                // Setting the start to the end drops any selection, so the line is taken from the
                // selection's end.
                view.Selection.StartPosition = view.Selection.EndPosition;

                TextPosition position = view.Selection.EndPosition;
                // Saved before the selection moves to the line start so the caret can return to
                // the same horizontal spot.
                double preferredHorizontalLocation = view.Selection.PreferredHorizontalLocation;

                IEditorViewLine viewLine = view.GetViewLine(position);
                view.Selection.StartPosition = viewLine.StartPosition;

                if (view.ReplaceSelectedText(
                  TextChangeTypes.DuplicateLine,
                  viewLine.Text + "\r\n",
                  new EditorViewTextChangeOptions(view)
                  {
                      CheckReadOnly = true
                  }
                ))
                {
                    // Runs only when the replace applied; BestFit picks the nearest position when
                    // the target line is too short for the saved location.
                    position = viewLine.NextLine.LocationToPosition(
                      preferredHorizontalLocation,
                      LocationToPositionAlgorithm.BestFit);
                    view.Selection.StartPosition = position;
                }
            }
            finally
            {
                view.SyntaxEditor.ResumeEditorViewSelectionEvents();
            }
        }
    }
}
