using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// To create a collapsible region action.
    /// </summary>
    internal class CreateCollapsibleRegionAction : EditActionBase
    {
        /// <summary>
        /// Executes the specified commands
        /// </summary>
        /// <param name="view">The view.</param>
        public override void Execute(IEditorView view)
        {
            // Execute re-runs CanExecute so a direct call cannot add a region that is single-line,
            // partly overlapping or an exact duplicate of an existing one.
            if (!CanExecute(view))
            {
                return;
            }

            TextCodeContentDocument document = ((ITextView)view).CurrentSnapshot.Document.GetTextCodeContentDocument();

            // The selection is checked again because CanExecute already rejects a zero-length
            // selection, but a null document from GetTextCodeContentDocument is only caught here.
            if (document != null && (!view.Selection.IsZeroLength))
            {
                document.AddUserDefinedCollapsibleRegion(view.Selection.SnapshotRange, true);
            }
        }

        /// <summary>
        /// Determines if the specified commands can execute.
        /// </summary>
        /// <param name="view">The view.</param>
        /// <returns>
        /// <c>true</c> if the command can execute; otherwise, <c>false</c>.
        /// </returns>
        /// <exception cref="System.ArgumentNullException">Thrown if view is null.</exception>
        public override bool CanExecute(IEditorView view)
        {
            if (view == null)
            {
                throw new ArgumentNullException("view");
            }

            // A caret with no selection cannot define a region, so the command is disabled before
            // any outlining lookups.
            if (view.Selection.IsZeroLength)
            {
                return false;
            }

            // Editor requires an IEditorDocument to be able to access its Outlining manager
            IEditorDocument document = ((ITextView)view).CurrentSnapshot.Document as IEditorDocument;
            if (document == null)
            {
                return false;
            }

            // Get the Outlining manager
            IOutliningManager outliningManager = document.OutliningManager;
            // Regions are only added in manual outlining mode; in any other mode the outlining
            // manager owns the nodes.
            if (outliningManager == null ||
                outliningManager.ActiveMode != OutliningMode.Manual)
            {
                return false;
            }

            // Check selection offsets to ensure the selection spans more than one line
            int startInlineOffset = view.Selection.TextRange.NormalizedTextRange.StartOffset;
            int endInlineOffset = view.Selection.TextRange.NormalizedTextRange.EndOffset;

            // Both ends are mapped to lines so the region must cover at least two lines; a
            // selection from column 3 to column 9 on one line is rejected.
            int startLineNum = ((ITextView)view).CurrentSnapshot.OffsetToPosition(startInlineOffset).Line;
            int endLineNum = ((ITextView)view).CurrentSnapshot.OffsetToPosition(endInlineOffset).Line;

            // At least one line must be selected
            if (startLineNum == endLineNum)
            {
                return false;
            }

            // Ensure that the current selection doesn't cross existing regions, it can select one fully within another region
            // or it can fully contain an existing region (This allows for multiple levels of region nesting).
            foreach (IOutliningNode node in outliningManager.GetStartingNodes(((ITextView)view).CurrentSnapshot.SnapshotRange))
            {
                int regionStart = node.SnapshotRange.StartOffset;
                int regionEnd = node.SnapshotRange.EndOffset;

                // Check start block
                if (startInlineOffset < regionStart && endInlineOffset > regionStart && endInlineOffset < regionEnd)
                {
                    return false;
                }

                // Check end block
                if (startInlineOffset > regionStart && startInlineOffset < regionEnd && endInlineOffset > regionEnd)
                {
                    return false;
                }

                // No region selected or already consumed by a custom region
                if (startInlineOffset == regionStart && endInlineOffset == regionEnd)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
