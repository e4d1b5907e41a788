using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>Helper functions to add PanelSelectionCommandContent</summary>
    public static class PanelSelectionCommandContentHelper
    {
        /// <summary>
        /// Adds the control/indicator editor and the connector pane editing commands to the context if supported.
        /// </summary>
        /// <param name="context">The context.</param>
        internal static void AddDataItemContentIfNeeded(ICommandPresentationContext context)
        {
            ControlIndicatorCommands.AddControlIndicatorEditorIfSupported(context);
            AddConnectorPaneEditingIfNeeded(context);
        }

        /// <summary>
        /// Evaluates whether the items in the selection represent a common control 
        /// and document a Content option if so.
        /// </summary>
        /// <param name="viewModel">The control.</param>
        internal static bool IsCommonControl(IViewModel viewModel)
        {
            // Null-safe check; any one of these model kinds counts as a common control.
            return (viewModel is not null)
                && (viewModel.Model is IConfigurationPaneControl
                    || viewModel.Model is ArrayViewerModel
                    || viewModel.Model is ClusterModel
                    || viewModel.Model is GraphFollowerModel
                    || viewModel.Model is TextModel);
        }
        
        /// <summary>
        /// Adds Content Font subgroup commands to the context if supported by all controls in the selection.
        /// </summary>
        /// <param name="context">The current command context.</param>
        /// <param name="fontFamilies">The available FontFamilies</param>
        /// <param name="filter">To filter the list of model's insted of just enable/disable them</param>
        internal static void AddContentFontSubgroupIfNeeded(ICommandPresentationContext context, ReadOnlyCollection<string> fontFamilies, System.Func<IViewModel, bool> filter)
        {
            // All() is true for an empty selection, so the font subgroup is also added when
            // nothing is selected.
            if (context.Selection.All(HasTextContent))
            {
                // Weight 0.79 places the separator just ahead of the font subgroup in the pane.
                context.Add(CommandHelpers.SeparatorItem.SetWeight(0.79));
                using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                {
                    // The full style set is offered only when every selected item passes the
                    // filter; otherwise only bold and italic are offered, so a single failing item
                    // narrows the choice for all.
                    var fontStyleCommand = context.Selection.All(filter) ? ContentFontSettingCommand.FontStyleFullSupportedCommand : ContentFontSettingCommand.FontStyleBoldItalicCommand;

                    FontEditorHelpers.AddFontEditor(context,
                        ContentFontSettingCommand.FontFamilyCommand,
                        ContentFontSettingCommand.FontSizeCommand,
                        fontStyleCommand);
                }
            }
        }

        /// <summary> Returns whether there is text information associated with the selected object </summary>
        /// <param name="viewModel"> The control </param>
        internal static bool HasTextContent(IViewModel viewModel)
        {
            // A null view model falls through and counts as having text content.
            if (viewModel != null)
            {
                if (viewModel.Model is TextModel)
                {
                    // Text control doesn't use caption to display content (it doesn't hold content icon,
                    // the text content is viewmodel's title), and TextModel doesn't own CaptionProperty
                    return false;
                }
                else if (viewModel.Model is LVProgressBarModel)
                {
                    // Progress bars take no content font.
                    return false;
                }
                else if ((viewModel.Model is BooleanSwitchModel { Shape: SwitchShape.UIBoolean }) /* 2D */
                || ((viewModel.Model as BooleanControlModel)?.Content is ImageModel) /* BooleanControlModel */
                // BooleanImageButtonBaseModel:
                || (viewModel.Model is BooleanImageButtonBaseModel))
                {
                    // BooleanControlModel will have an Image instead of a Caption if there is 'Show Image'.
                    // BooleanImageButtonModel and BooleanImageButtonModel have no Caption property.
                    return false;
                }
                else if (viewModel.Model is OpaqueRefnumModel) // 2E
                {
                    // Opaque refnum controls take no content font.
                    return false;
                }
                else if (viewModel.Model is WaveformViewerModel
                    || viewModel.Model is DigitalViewerModelBase
                    || viewModel.Model is GraphToolsModel
                    || viewModel.Model is PictureControlModel
                    || viewModel.Model is PictureDisplayModel)
                {
                    // Graph, digital, graph tool and picture displays take no content font.
                    return false;
                }
            }
            // Any other model, including one not listed above, is treated as showing text content.
            return true;
        }

        /// <summary>
        /// Adds the commands for text alignment to the Content Font subgroup if it is supported by all
        /// viewmodels in the context.
        /// </summary>
        /// <param name="context">The context for trying to add text alignment.</param>
        internal static void AddTextAlignmentContentIfNeeded(ICommandPresentationContext context)
        {
            // Only add this command if all of the viewmodels currently selected support it.
            if (context.Selection.All(SupportsTextAlignment))
            {
                // Adds to the same content font subgroup as the font editor, so the alignment
                // buttons are grouped with the font settings.
                using (context.AddGroup(ContentFontSettingCommand.ContentFontSubgroupCommand))
                {
                    context.Add(TextCommands.TextAlignmentCommand,
                        ChoiceToggleButtonFactory.ForCreatingWidthAdaptableToggleButtonGroup);
                }
            }
        }

        /// <summary>
        /// Returns true if this viewmodel's model is an <see cref="ITextAlignmentModel"/> and is a text control.
        /// </summary>
        /// <param name="viewModel">The viewmodel representing the candidate model.</param>
        private static bool SupportsTextAlignment(IViewModel viewModel)
        {
            // Reads Model without a null check, so a null view model in the selection throws here.
            var control = viewModel.Model as ITextAlignmentModel;
            if (control is null)
            {
                // Must be an ITextAlignmetModel to support this command
                return false;
            }
            else if (control is TextModel)
            {
                // This command is handled by the TextModel in a different way to the rest of the controls
                // so it must be considered separately.
                // In particular the TextStyle { HorizontalAlignment, VerticalAlignment } is used instead of
                // OriginOrientation { HorizontalOrientation, VerticalOrientation } that all of the extended
                // controls use.
                return false;
            }
            else
            {
                // Any other alignment model leaves the decision to the model's own flag.
                return control.SupportsTextAlignment;
            }
        }

        /// <summary>
        /// Adds the ControlState combo button to the selection context.
        /// </summary>
        /// <param name="context">The command presentation context.</param>
        internal static void AddControlStateIfNeeded(ICommandPresentationContext context)
        {
            if (context.Selection.All(SupportsControlState))
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(VisualViewModel.ControlStateCommand);
                }
            }
        }

        /// <summary>
        /// Returns whether this viewmodel's model allows its control's state to be toggled.
        /// </summary>
        /// <param name="viewModel">The viewmodel representing the candidate model.</param>
        private static bool SupportsControlState(IViewModel viewModel)
        {
            // Graph followers are the only models excluded from the control state command.
            return viewModel is not null && !(viewModel.Model is GraphFollowerModel);
        }

        /// <summary>
        /// Evaluates whether or not all items in the selection contain Connector Pane data 
        /// and document a Content option if so.
        /// </summary>
        /// <param name = "context"> The command presentation context </param>
        internal static void AddConnectorPaneEditingIfNeeded(ICommandPresentationContext context)
        {
            // Both connector pane commands are offered only when every selected item has a default
            // bindable property.
            if (context.Selection.All(HasDefaultBindableProperty))
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(CommandHelpers.SeparatorItem);
                    using (context.AddGroup(IconAndConnectorPaneDocumentEditViewModel.ConnectionHeaderCommand))
                    {
                        context.Add(DataItemCommands.OnConnectorPaneCommand, CheckBoxFactory.ForConfigurationPane);
                        context.Add(IconAndConnectorPaneDocumentEditViewModel.EditConnectorPaneCommand);
                    }
                }
            }
        }

        /// <summary> Evaluates whether or not all items in the selection have been configured with data 
        /// and document a Content option if so.
        /// </summary>
        /// <param name="viewModel">The viewmodel</param>
        internal static bool HasDataItem(IViewModel viewModel)
        {
            // True only for a UI model whose default property has a data item; merely having a
            // bindable property is not enough.
            return viewModel is not null
                && viewModel.Model is UIModel model
                && model.ToBindable().GetDefaultPropertyDataItem() is not null;
        }

        /// <summary>
        /// Evaluates whether the items in the selection have a default bindable property.
        /// </summary>
        /// <param name="viewModel">The viewmodel.</param>
        internal static bool HasDefaultBindableProperty(IViewModel viewModel)
        {
            return viewModel is not null
                && viewModel.Model is UIModel model
                && model.ToBindable().DefaultBindableProperty is not null;
        }

        /// <summary> Evaluates whether or not all items in the selection have been configured with data 
        /// and document a Content option if so.
        /// </summary>
        /// <param name="context"> The command presentation context </param>
        public static void AddUserCreatedDocumentationIfNeeded(ICommandPresentationContext context)
        {
            var dataItems = new List<Content>();
            // If any item lacks a data item, the list stays empty, but the documentation content
            // is still added for that empty collection.
            if (context.Selection.All(HasDataItem))
            {
                foreach (var viewmodel in context.Selection)
                {
                    // Items that hide user documentation are skipped without failing the whole
                    // selection.
                    if (viewmodel is VisualViewModel visualViewModel && !visualViewModel.ShowUserCreatedDocumentation)
                    {
                        continue;
                    }

                    var bindableModel = ((UIModel)viewmodel.Model).ToBindable();
                    if (bindableModel is not null)
                    {
                        // HasDataItem already checked this data item is non-null for every
                        // selected item.
                        dataItems.Add(bindableModel.GetDefaultPropertyDataItem());
                    }
                }
            }
            context.AddUserCreatedDocumentationCommandContentForCollection(dataItems);
        }
    }
}
