/*
 * Toggles a single selected text code document between automatic and manual outlining. CanExecute
 * resolves one document view model from the selection, requires an outlining provider, and
 * rewrites the parameter's label and image to Start or Stop from the outlining manager's active
 * mode. Execute repeats that check and then calls ToggleOutliningMode, which stores the new mode
 * on the content document before running the matching editor action on the active editor view.
 */
using System.Collections.Generic;
using System.Linq;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Command to turn auto outlining mode on and off.
    /// </summary>
    internal static class ToggleOutliningModeCommand
    {
        /// <summary>
        /// Loaded once when the class is first used and shared by every CanExecute call.
        /// </summary>
        internal static readonly PlatformImage StartAutomaticOutliningImage =
            EditorExtensions.LoadImage("StartAutomaticOutlining_16x16.png");

        internal static readonly PlatformImage StopAutomaticOutliningImage =
            EditorExtensions.LoadImage("StopAutomaticOutlining_16x16.png");

        internal static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site,
            IEnumerable<IViewModel> selection)
        {
            // CanExecute also rewrites the parameter's label and image, and it returns false for a
            // null parameter, so Execute then does nothing.
            if (!CanExecute(parameter, host, site, selection))
                return;
            var viewModel = GetSingleSelectedViewModel(selection);
            ToggleOutliningMode(viewModel);
        }

        internal static bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site,
            IEnumerable<IViewModel> selection)
        {
            var viewModel = GetSingleSelectedViewModel(selection);

            if (parameter == null) return false;
            // These defaults are set before the view model checks, so a disabled command still
            // shows the Start label and image.
            parameter.LabelTitle = TextCodeStrings.StartAutomaticOutlining;
            parameter.SmallImageSource = StartAutomaticOutliningImage;
            if (viewModel == null) return false;
            if (!IsAutomaticOutliningPossible(viewModel))
                return false;
            // The label follows the outlining manager's active mode, not the mode stored on the
            // content document.
            var isActive = IsAutomaticOutliningCurrentlyActive(viewModel);
            parameter.LabelTitle = isActive
                ? TextCodeStrings.StopAutomaticOutlining
                : TextCodeStrings.StartAutomaticOutlining;
            parameter.SmallImageSource = isActive ? StopAutomaticOutliningImage : StartAutomaticOutliningImage;
            return true;
        }

        internal static bool ToggleOutliningMode(TextCodeNodeDocumentViewModel viewModel)
        {
            // Needs a single view model, an outlining manager and an active editor view; otherwise
            // nothing changes and false is returned.
            if (!IsOutliningPossible(viewModel))
                return false;
            var editorView = viewModel.ActiveEditorView;
            // Stopping needs no outlining provider. The document's mode is stored before the stop
            // action runs on the editor view.
            if (GetCurrentOutliningMode(viewModel) == OutliningMode.Automatic)
            {
                viewModel.TextCodeContentDocument.OutliningMode = OutliningMode.Manual;
                new StopOutliningAction().Execute(editorView);
                return true;
            }
            // Manual and None both arrive here, and starting also requires an outlining provider.
            if (IsAutomaticOutliningPossible(viewModel))
            {
                viewModel.TextCodeContentDocument.OutliningMode = OutliningMode.Automatic;
                new StartAutomaticOutliningAction().Execute(editorView);
                return true;
            }
            // Reached when the mode is not Automatic and there is no outlining provider.
            return false;
        }

        private static TextCodeNodeDocumentViewModel GetSingleSelectedViewModel(IEnumerable<IViewModel> selection)
        {
            if (selection == null)
                return null;
            // Types are checked in this order and the first that appears exactly once wins; one
            // TextNodeViewModel plus two TextCodeNodeDocumentViewModels returns the node's
            // document view model.
            if (selection.OfType<TextNodeViewModel>().HasExactly(1))
                return selection.OfType<TextNodeViewModel>().FirstOrDefault()?.TextCodeNodeDocumentViewModel;
            if (selection.OfType<TextCodeDocumentViewModel>().HasExactly(1))
                return selection.OfType<TextCodeDocumentViewModel>().FirstOrDefault()
                        ?.TextCodeNodeDocumentViewModel;
            if (selection.OfType<TextCodeNodeDocumentViewModel>().HasExactly(1))
                return selection.OfType<TextCodeNodeDocumentViewModel>().FirstOrDefault();
            // Null when no checked type appears exactly once, for example a selection of two text
            // nodes and nothing else.
            return null;
        }

        internal static OutliningMode GetCurrentOutliningMode(TextCodeNodeDocumentViewModel viewModel)
        {
            // Falls back to None when either the view model or its content document is null.
            return viewModel?.TextCodeContentDocument?.OutliningMode ?? OutliningMode.None;
        }

        private static bool IsOutliningPossible(TextCodeNodeDocumentViewModel viewModel)
        {
            return viewModel.IsSingleViewModel &&
                   viewModel.OutliningManager != null &&
                   viewModel.ActiveEditorView != null;
        }

        internal static bool IsAutomaticOutliningPossible(TextCodeNodeDocumentViewModel viewModel)
        {
            // Only the presence of a provider decides this; the manager's state is not checked.
            return viewModel.OutliningProvider != null;
        }

        private static bool IsAutomaticOutliningCurrentlyActive(TextCodeNodeDocumentViewModel viewModel)
        {
            // A missing outlining manager counts as inactive.
            return viewModel.OutliningManager != null &&
                   viewModel.OutliningManager.ActiveMode == OutliningMode.Automatic;
        }
    }
}
