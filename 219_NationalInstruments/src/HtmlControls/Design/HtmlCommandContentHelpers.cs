/*
 * Strips commands that HTML panel controls do not support from a command presentation context. A
 * fixed set is always removed. Others are removed depending on a feature toggle, on whether the
 * view model can be set to a control, on the model type, and on whether any selected item sits in
 * a flexible layout.
 */
using System.Linq;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.FeatureToggles;
using NationalInstruments.Core;
using NationalInstruments.ContextualHelp;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Helper class for common Command removal for HTML panel controls
    /// </summary>
    public static class HtmlCommandContentHelpers
    {
        /// <summary>
        /// Remove list of commands unsupported for panel control.
        /// </summary>
        public static void RemoveCommandsUnsupportedForHtmlPanel(IElementViewModel viewModel, ICommandPresentationContext context)
        {
            context.Remove(ControlDesignCommandProvider.LoadRenderDataCommand);
            context.Remove(ControlDesignCommandProvider.LoadSettingsCommand);
            context.Remove(UserCreatedDocumentationCommands.InfoTipCommand);
            context.Remove(TypeDefinitionCommands.CreateTypeDefinitionCommand);
            context.Remove(VisualViewModel.ControlStateCommand);
            context.Remove(GuidelineLayoutCommands.PanelLayoutGroupCommand);
            // Removed by its string identifier rather than a typed command reference, and only
            // while the control reference toggle is off.
            if (!HtmlControlsFeatureToggles.IsControlReferenceEnabled)
            {
                context.Remove("NI.ControlReferenceCommands:CreateControlReferenceCommand");
            }
            // View models that are not HTML view models keep the control/indicator command.
            var htmlViewModel = viewModel as IHtmlViewModel;
            if (htmlViewModel != null && !htmlViewModel.CanSetToControl)
            {
                context.Remove(ControlIndicatorCommands.ControlIndicatorCommand);
            }
            // Graph tools models lose the content font subgroup.
            if (viewModel.Model is HtmlGraphToolsModel)
            {
                context.Remove(ContentFontSettingCommand.ContentFontSubgroupCommand);
            }
            // Checks the whole selection, not just viewModel. If any selected item's parent is a
            // flexible layout component, label positioning is removed.
            if (context.Selection.Any(vm => vm.ParentViewModel is HtmlFlexibleLayoutComponentViewModel))
            {
                context.Remove(LabelCommands.SetLabelPositionCommand);
            }
        }
    }
}
