using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Contains the helpers methods for VI Panel Selection context menu.
    /// </summary>
    public static class PanelSelectionCommandContentHelper
    {
        /// <summary>
        /// Determine if <paramref name="viewModel"/> is supported for the following VI Type Definition context menu group:
        ///     CommonControls
        ///     Appearance
        ///     Visual Indicator
        /// </summary>
        internal static bool IsCommonControl(IViewModel viewModel)
        {
            // There are some special kinds of controls (ie ColorBox) could be null
            if (viewModel != null)
            {
                // For now, include controls that support EditAppearance for legacy reasons.
                if (viewModel.Model is IConfigurationPaneControl
                    || viewModel.Model is ArrayViewerModel || viewModel.Model is ClusterModel || viewModel.Model is GraphFollowerModel
                    || viewModel.Model is TextModel)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// A null view model counts as having text content, which leaves All() true. Only the
        /// listed model kinds are refused.
        /// </summary>
        internal static bool HasTextContent(IViewModel viewModel)
        {
            // There are some special kinds of controls (ie ColorBox) could be null
            if (viewModel != null)
            {
                // TextModel must be tested before the UIModel-based checks that follow, because it
                // is itself a UIModel.
                if (viewModel.Model is TextModel)
                {
                    // TextModel is a kind of UIModel so just skip it here
                    return false;
                }

                if (viewModel.Model is LVProgressBarModel)
                {
                    return false;
                }

                // Only the vertical switch shape is refused. Other switch shapes keep font
                // content.
                if (viewModel.Model is BooleanSwitchModel booleanSwitchModel &&
                    booleanSwitchModel.Shape == SwitchShape.Vertical)
                {
                    return false;
                }

                // A boolean whose content is an image has no text to style.
                if (viewModel.Model is BooleanControlModel booleanButtonModel &&
                    booleanButtonModel.Content is ImageModel)
                {
                    return false;
                }

                if (viewModel.Model is OpaqueRefnumModel)
                {
                    return false;
                }

                if (viewModel.Model is WaveformViewerModel || viewModel.Model is DigitalViewerModelBase || viewModel.Model is GraphToolsModel)
                {
                    return false;
                }

                if (viewModel.Model is PictureControlModel)
                    return false;
            }

            return true;
        }

        internal static bool HasDataItem(IViewModel viewModel)
        {
            // Both this method and the next return false for null and for models that are not
            // UIModel, so a single such item makes a Selection.All() check fail.
            if (viewModel != null && viewModel.Model is UIModel uiModel)
                return uiModel.ToBindable().GetDefaultPropertyDataItem() != null;

            return false;
        }

        internal static bool HasDefaultBindableProperty(IViewModel viewModel)
        {
            if (viewModel != null && viewModel.Model is UIModel uiModel)
                return uiModel.ToBindable().DefaultBindableProperty != null;

            return false;
        }

        internal static void AddContentFontSubgroupIfNeeded(ICommandPresentationContext context, ReadOnlyCollection<string> fontFamilies, System.Func<IViewModel, bool> filter)
        {
            // Every item must pass HasTextContent. Since null counts as text, a null entry does
            // not block the font group.
            if (context.Selection.All(HasTextContent))
            {
                // The 0.79 weight places this separator before the content font subgroup.
                context.Add(CommandHelpers.SeparatorItem.SetWeight(0.79));

                using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                {
                    // With the full style set, every item must match the filter. Otherwise only
                    // bold and italic are offered.
                    var fontStyleCommand = context.Selection.All(filter) ? ContentFontSettingCommand.FontStyleFullSupportedCommand : ContentFontSettingCommand.FontStyleBoldItalicCommand;
                    FontEditorHelpers.AddFontEditor(context, ContentFontSettingCommand.FontFamilyCommand, fontFamilies, ContentFontSettingCommand.FontSizeCommand, fontStyleCommand);
                }
            }
        }

        internal static void AddDataItemContentIfNeeded(ICommandPresentationContext context)
        {
            AddControlIndicatorContentIfNeeded(context);
            AddConnectorPaneEditingIfNeeded(context);
        }

        internal static void AddControlIndicatorContentIfNeeded(ICommandPresentationContext context)
        {
            // Both the control/indicator choice and the connector pane settings need every item to
            // have a default bindable property.
            if (context.Selection.All(HasDefaultBindableProperty))
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(PanelCommon.Design.ControlIndicatorCommands.ControlIndicatorCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Adds the control state to the context menu if the control state is supported.
        /// </summary>
        internal static void AddControlStateIfNeeded(ICommandPresentationContext context)
        {
            // Control State must be supported
            // Graph followers are excluded because they are controlled via context menu commands on the parent Waveform Graph.
            if (context.Selection.All(SupportsControlState))
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // This leans on the BehaviorGroupCommand group already opened by
                    // AddControlIndicatorContentIfNeeded being reused, although repeated AddGroup
                    // calls may also each add a group.
                    context.Add(VisualViewModel.ControlStateCommand);
                }
            }
        }

        private static bool SupportsControlState(IViewModel viewModel)
        {
            // A null view model does not support control state, like the null-tolerant predicates above.
            return viewModel != null && !(viewModel.Model is GraphFollowerModel);
        }

        /// <summary>
        /// Adds the connector pane editing to the context menu if all selected controls have a default bindable property.
        /// </summary>
        internal static void AddConnectorPaneEditingIfNeeded(ICommandPresentationContext context)
        {
            if (context.Selection.All(HasDefaultBindableProperty))
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The separator keeps the connection header apart from the control/indicator
                    // choice in the same behavior group.
                    context.Add(CommandHelpers.SeparatorItem);
                    using (context.AddGroup(IconAndConnectorPaneDocumentEditViewModel.ConnectionHeaderCommand))
                    {
                        context.Add(DataItemCommands.OnConnectorPaneCommand, CheckBoxFactory.ForConfigurationPane);
                        context.Add(IconAndConnectorPaneDocumentEditViewModel.EditConnectorPaneCommand);
                    }
                }
            }
        }

        /// <summary>
        /// Called to add content to the context menu that allows the user/editor
        /// user to add editor specific documentation content to the control.
        /// </summary>
        /// <param name="context">Contains the context menu.</param>
        public static void AddUserCreatedDocumentationIfNeeded(ICommandPresentationContext context)
        {
            var documentationItems = new List<Content>();
            // HasDataItem guarantees every item is a UIModel, which makes the cast below valid.
            // When the check fails, the list passed on is empty.
            if (context.Selection.All(HasDataItem))
            {
                // Get the documentation elements for the selected controls.
                foreach (var viewModel in context.Selection)
                {
                    var visualViewModel = viewModel as VisualViewModel;
                    var bindable = ((UIModel)viewModel.Model).ToBindable();
                    // Any view model that is not a VisualViewModel always has its documentation
                    // included. A VisualViewModel is included only when it opts in.
                    if (bindable != null && (visualViewModel == null
                                      || visualViewModel.ShowUserCreatedDocumentation))
                    {
                        var dataItem = bindable.GetDefaultPropertyDataItem();
                        // The cast throws if the data item is not Content.
                        documentationItems.Add((Content)dataItem);
                    }
                }
            }

            // Add context menu content using the documentation elements we've found.
            ContentUserCreatedDocumentationCommands.AddUserCreatedDocumentationCommandContentForCollection(context, documentationItems);
        }
    }
}
