using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Resources;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// To handle the toggle outlining selection.
    /// </summary>
    internal static class ToggleOutliningSelectionCommand
    {
        /// <summary>
        /// Shows expanded region.
        /// </summary>
        internal static readonly PlatformImage ExpandImage = EditorExtensions.LoadImage("ExpandRegion_16x16.png");

        /// <summary>
        /// Shows collapsed region.
        /// </summary>
        internal static readonly PlatformImage CollapseImage = EditorExtensions.LoadImage("CollapseRegion_16x16.png");

        /// <summary>
        /// Returns a TextCodeNodeDocumentViewModel if there is one and only one selected.
        /// </summary>
        /// <param name="selection">All the selected viewmodels.</param>
        /// <returns>Single selected View Model.</returns>
        private static TextCodeNodeDocumentViewModel GetSingleSelectedViewModel(IEnumerable<IViewModel> selection)
        {
            if (selection == null)
            {
                return null;
            }

            // Exactly one text node or one document view model must be selected; zero or several
            // of either kind gives null, so the command stays disabled.
            if (selection.OfType<TextNodeViewModel>().HasExactly(1))
            {
                return selection.OfType<TextNodeViewModel>().FirstOrDefault().TextCodeNodeDocumentViewModel;
            }

            if (selection.OfType<TextCodeDocumentViewModel>().HasExactly(1))
            {
                return selection.OfType<TextCodeDocumentViewModel>().FirstOrDefault().TextCodeNodeDocumentViewModel;
            }

            return null;
        }

        /// <summary>
        /// Determines whether outlining is possible.
        /// </summary>
        /// <param name="viewModel">TextCodeNodeDocumentViewModel.</param>
        /// <returns>Returns True if outlining is possible; otherwise false.</returns>
        internal static bool IsOutliningPossible(TextCodeNodeDocumentViewModel viewModel)
        {
            // Toggling needs one owning view model, an outlining manager and an active view; any
            // missing piece disables the command instead of throwing.
            if (!viewModel.IsSingleViewModel)
            {
                return false;
            }

            if (viewModel.OutliningManager == null)
            {
                return false;
            }

            if (viewModel.ActiveEditorView == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Toggles the outlining expansion.
        /// </summary>
        /// <param name="viewModel">The TextCodeNodeDocumentViewModel.</param>
        /// <returns>Returns true if toggled outlining expansion.</returns>
        internal static bool ToggleOutliningExpansion(TextCodeNodeDocumentViewModel viewModel)
        {
            if (!IsOutliningPossible(viewModel))
            {
                return false;
            }

            IEditorView view = viewModel.ActiveEditorView;
            // The toggle acts at the selection start, which is the same offset
            // GetCaretOutliningPosition uses to pick the label.
            viewModel.OutliningManager.ToggleOutliningExpansion(new TextSnapshotOffset(((ITextView)view).CurrentSnapshot, view.Selection.StartOffset));
            return true;
        }

        /// <summary>
        /// Finds the best outlining node for selection.
        /// </summary>
        /// <param name="caretOffset">The position of caret.</param>
        /// <param name="currentNode">Previous node.</param>
        /// <param name="newNode">Current node.</param>
        /// <returns>The outlining node to be selected.</returns>
        private static IOutliningNode FindBestMatchOutliningNode(int caretOffset, IOutliningNode currentNode, IOutliningNode newNode)
        {
            // Ensure this one is in range
            if (!newNode.SnapshotRange.Contains(caretOffset))
            {
                return currentNode;
            }

            // If it is the first one, we can use it.  If it lies further inside than the current match, we can use it.
            if (currentNode == null || 
                newNode.SnapshotRange.StartOffset > currentNode.SnapshotRange.StartOffset || 
                newNode.SnapshotRange.EndOffset < currentNode.SnapshotRange.EndOffset)
            {
                return newNode;
            }

            return currentNode;
        }

        /// <summary>
        /// Gets the current caret outlining position.
        /// </summary>
        /// <param name="currentNode">Outlining note.</param>
        /// <returns>Returns Expanded region, collapsed region or Not in region.</returns>
        private static OutliningPosition GetCurrentCaretOutliningPosition(IOutliningNode currentNode)
        {
            if (currentNode == null)
            {
                return OutliningPosition.NotInRegion;
            }

            return currentNode.IsCollapsed
                ? OutliningPosition.InCollapsedRegion
                : OutliningPosition.InExpandedRegion;
        }

        /// <summary>
        /// Gets the caret outlining position.
        /// </summary>
        /// <param name="viewModel">TestCodeNodeDocumentViewModel.</param>
        /// <returns>Returns where the caret is in current viewmodel.</returns>
        internal static OutliningPosition GetCaretOutliningPosition(TextCodeNodeDocumentViewModel viewModel)
        {
            if (!IsOutliningPossible(viewModel))
            {
                return OutliningPosition.NotInRegion;
            }

            var outliningManager = viewModel.OutliningManager;

            // With outlining switched off, no region counts, so the caret is always reported as
            // outside one.
            if (outliningManager.ActiveMode == OutliningMode.None)
            {
                return OutliningPosition.NotInRegion;
            }

            var view = viewModel.ActiveEditorView;

            var position = view.Selection.StartOffset;
            // Make sure the caret is in a collapsible region
            IOutliningNode currentNode = null;
            // Go through all nodes to see if any of them range the same as the selection/caret position.
            foreach (var node in outliningManager.GetStartingNodes(((ITextView)view).CurrentSnapshot.SnapshotRange))
            {
                currentNode = FindBestMatchOutliningNode(position, currentNode, node);
            }

            return GetCurrentCaretOutliningPosition(currentNode);
        }

        /// <summary>
        /// Converts an OutliningCaretPosition to a bool indicating if the caret is in a collapsed region.
        /// </summary>
        /// <param name="position">Position of caret.</param>
        /// <returns>True if in collapsed region.</returns>
        internal static bool InCollapsedRegion(OutliningPosition position)
        {
            return position == OutliningPosition.InCollapsedRegion;
        }

        /// <summary>
        /// Returns true if the caret is not in a region; false otherwise.
        /// </summary>
        /// <param name="position">Position of caret.</param>
        /// <returns>Returns true if the caret is not a region.</returns>
        internal static bool IsNotInRegion(OutliningPosition position)
        {
            return position == OutliningPosition.NotInRegion;
        }

        /// <summary>
        /// Enum for position of caret.
        /// </summary>
        internal enum OutliningPosition
        {
            /// <summary>
            /// Position is not in region.
            /// </summary>
            NotInRegion,

            /// <summary>
            /// Position is in collapsed region.
            /// </summary>
            InCollapsedRegion,

            /// <summary>
            /// Position is in expanded region.
            /// </summary>
            InExpandedRegion
        }

        /// <summary>
        /// Executes expanding or collapsing the outlining when command is triggered.
        /// </summary>
        /// <param name="parameter">Command Parameter.</param>
        /// <param name="selection">All selected Viewmodels.</param>
        /// <param name="host">Composition Host.</param>
        /// <param name="site">Document Edit Site.</param>
        internal static void Execute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (!CanExecute(parameter, selection, host, site))
            {
                return;
            }

            ToggleOutliningExpansion(GetSingleSelectedViewModel(selection));
        }

        /// <summary>
        /// Determines if the command can execute.
        /// </summary>
        /// <param name="parameter">Command Parameter.</param>
        /// <param name="selection">All selected Viewmodels.</param>
        /// <param name="host">Composition Host.</param>
        /// <param name="site">Document Edit Site.</param>
        /// <returns>Returns True if the command can execute; otherwise false.</returns>
        internal static bool CanExecute(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            TextCodeNodeDocumentViewModel viewModel = GetSingleSelectedViewModel(selection);
            // The label and icon are reset to the collapse form before any early return, so a
            // disabled command never keeps the Expand text from an earlier state.
            if (parameter == null)
            {
                return false;
            }
            else
            {
                parameter.LabelTitle = TextCodeStrings.CollapseRegion;
                parameter.SmallImageSource = (ImageSource)CollapseImage;
            }

            if (viewModel == null)
            {
                return false;
            }

            OutliningPosition position = GetCaretOutliningPosition(viewModel);

            // Outside any region the command is disabled but keeps the default collapse label and
            // icon.
            if (IsNotInRegion(position))
            {
                return false;
            }

            bool collapsed = InCollapsedRegion(position);

            // A collapsed region offers Expand and an expanded one offers Collapse; the image
            // follows the same choice.
            parameter.LabelTitle = collapsed ? TextCodeStrings.ExpandRegion : TextCodeStrings.CollapseRegion;
            parameter.SmallImageSource = (ImageSource)(collapsed ? ExpandImage : CollapseImage);
            return true;
        }

    }
}
