/*
 * Decides whether the outlining toggle command is available, sets its label and icon, and switches
 * a text code document between automatic and manual outlining. CanExecute and Execute both resolve
 * one document view model from the current selection, and Execute runs CanExecute again before
 * toggling. The label follows the outlining manager's active mode. The toggle itself reads and
 * writes the mode stored on the content document, then runs the matching syntax editor action on
 * the active editor view.
 */
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel.Internal;
using NationalInstruments.Shell;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.Resources;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    internal static class ToggleOutliningModeCommand
    {
        /// <summary>
        /// These images are loaded once, when the class is first used, and are shared by every
        /// command parameter.
        /// </summary>
        internal static readonly PlatformImage StartAutomaticOutliningImage = EditorExtensions.LoadImage("StartAutomaticOutlining_16x16.png");
        internal static readonly PlatformImage StopAutomaticOutliningImage = EditorExtensions.LoadImage("StopAutomaticOutlining_16x16.png");

        internal static void Execute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site, IEnumerable<IViewModel> selection)
        {
            // Checking again here also refreshes the parameter's label and image as a side effect.
            if (!CanExecute(parameter, host, site, selection))
                return;

            ToggleOutliningMode(GetSingleSelectedViewModel(selection));
        }

        internal static bool CanExecute(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site, IEnumerable<IViewModel> selection)
        {
            var viewModel = GetSingleSelectedViewModel(selection);
            if (parameter == null)
                return false;

            // The label and image are reset to the "start" state before the remaining checks, so a
            // disabled command shows the start label rather than a stale stop label.
            parameter.LabelTitle = TextCodeStrings.StartAutomaticOutlining;
            parameter.SmallImageSource = StartAutomaticOutliningImage;

            if (viewModel == null)
                return false;

            if (!IsAutomaticOutliningPossible(viewModel))
                return false;
            
            bool isOutliningModeActive = IsAutomaticOutliningCurrentlyActive(viewModel);
            parameter.LabelTitle = isOutliningModeActive ? TextCodeStrings.StopAutomaticOutlining : TextCodeStrings.StartAutomaticOutlining;
            parameter.SmallImageSource = isOutliningModeActive ? StopAutomaticOutliningImage : StartAutomaticOutliningImage;
            
            return true;
        }

        internal static bool ToggleOutliningMode(TextCodeNodeDocumentViewModel viewModel)
        {
            if (!IsOutliningPossible(viewModel))
                return false;

            IEditorView activeView = viewModel.ActiveEditorView;
            // Automatic switches to Manual. Manual or None switches to Automatic only when an
            // outlining provider exists. The document's mode is set before the editor action runs,
            // and true is returned only when a switch happened.
            if (GetCurrentOutliningMode(viewModel) == OutliningMode.Automatic)
            {
                viewModel.TextCodeContentDocument.OutliningMode = OutliningMode.Manual;
                new StopOutliningAction().Execute(activeView);
                return true;
            }
            
            if (IsAutomaticOutliningPossible(viewModel))
            {
                viewModel.TextCodeContentDocument.OutliningMode = OutliningMode.Automatic;
                new StartAutomaticOutliningAction().Execute(activeView);
                return true;
            }

            return false;
        }

        private static TextCodeNodeDocumentViewModel GetSingleSelectedViewModel(IEnumerable<IViewModel> selection)
        {
            // The selection types are tried in order and the first type with exactly one match
            // wins. For example, two TextNodeViewModels plus one TextCodeDocumentViewModel resolve
            // through the document view model.
            if (selection == null)
                return null;

            if (selection.OfType<TextNodeViewModel>().HasExactly(1))
            {
                return selection.OfType<TextNodeViewModel>().FirstOrDefault().TextCodeNodeDocumentViewModel;
            }
            else if (selection.OfType<TextCodeDocumentViewModel>().HasExactly(1))
            {
                return selection.OfType<TextCodeDocumentViewModel>().FirstOrDefault().TextCodeNodeDocumentViewModel;
            }
            else if (selection.OfType<TextCodeNodeDocumentViewModel>().HasExactly(1))
            {
                return selection.OfType<TextCodeNodeDocumentViewModel>().FirstOrDefault();
            }
            return null;
        }

        internal static OutliningMode GetCurrentOutliningMode(TextCodeNodeDocumentViewModel viewModel)
        {
            // A null view model or null content document yields OutliningMode.None, which
            // ToggleOutliningMode treats as not automatic.
            return viewModel?.TextCodeContentDocument?.OutliningMode ?? OutliningMode.None;
        }

        private static bool IsOutliningPossible(TextCodeNodeDocumentViewModel viewModel)
        {
            // The caller must pass a non-null view model, because every check here dereferences
            // it.
            if (!viewModel.IsSingleViewModel)
                return false;

            if (viewModel.OutliningManager == null)
                return false;

            if (viewModel.ActiveEditorView == null)
                return false;

            return true;
        }

        internal static bool IsAutomaticOutliningPossible(TextCodeNodeDocumentViewModel viewModel)
        {            
             return viewModel.OutliningProvider != null;
        }

        private static bool IsAutomaticOutliningCurrentlyActive(TextCodeNodeDocumentViewModel viewModel)
        {
            return (viewModel.OutliningManager != null) && (viewModel.OutliningManager.ActiveMode == OutliningMode.Automatic);
        }
    }
}
