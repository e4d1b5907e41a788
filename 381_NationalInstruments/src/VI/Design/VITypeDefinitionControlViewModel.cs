using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// This is the control type definition ViewModel that is specific to VI.
    /// </summary>
    public class VITypeDefinitionControlViewModel : TypeDefinitionControlViewModel
    {
        /// <summary>
        /// Creates a new instance of <see cref="VITypeDefinitionControlViewModel"/>.
        /// </summary>
        /// <param name="model">The data model associated with this ViewModel.</param>
        /// <param name="primaryViewModel">Primary ViewModel associated with <see cref="Element"/>.</param>
        public VITypeDefinitionControlViewModel(Element model, IUIViewModel primaryViewModel)
          : base(model, primaryViewModel)
        { }

        /// <summary>
        /// Adds configuration pane content for editing type definition instances.
        /// </summary>
        /// <param name="context">Contains configuration pane context menu settings.</param>
        protected override void AddConfigurationPaneContentForTypeDefinitionInstance(ICommandPresentationContext context)
        {
            // Base content is added first, so the groups below are added on top of it.
            base.AddConfigurationPaneContentForTypeDefinitionInstance(context);

            // Weight 0.15 differs from the 0.2 used for mixed selections, which changes where the
            // visual style group sorts.
            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand.SetWeight(0.15)))
            {
                // We should only show LabelCommands when the shape is not a text.
                if (!context.Selection.Any(x => x.Model is GraphFollowerModel || x.Model is TextModel || x.ParentViewModel is ArrayViewerViewModel))
                {
                    LabelCommands.AddLabelEditing(context);
                }
            }

            // Add commands that allow the user/editor/caller to create additional documentation.
            PanelSelectionCommandContentHelper.AddUserCreatedDocumentationIfNeeded(context);
        }

        protected override bool ShouldAddInstanceCommandContent(ICommandPresentationContext context)
        {
            // The primary view model drives the check here. For a type definition instance this
            // mirrors the exclusions used for mixed selections, and it also excludes data grid
            // column selections.
            var addContent = PanelSelectionCommandContentHelper.IsCommonControl(PrimaryViewModel)
                && !(Element is Controls.SourceModel.AxisModel)
                && !(Element is Controls.SourceModel.RenderablePlotModel)
                && !(Element is Controls.SourceModel.CursorModel)
                && !(Element is ImageModel)
                && !(Element is ShapeModel)
                && !IsDataGridColumnSelection(context);
            return addContent;
        }

        protected override void AddConfigurationPaneContentForInstance(ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForInstance(context);

            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand.SetWeight(0.15)))
            {
                // Add a context menu for the control's design
                var hasNoTextModel = !context.Selection.Any(x => x.Model is TextModel);
                var hasNoClassicPictureControl = !context.Selection.Any(x => x.Model is Controls.SourceModel.PictureControlModel);
                if (hasNoTextModel && hasNoClassicPictureControl)
                    ControlDesignHelpers.AddControlDesignEditor(context);

                // We should only show LabelCommands when the shape is not a text.
                if (!context.Selection.Any(x => x.Model is GraphFollowerModel) && hasNoTextModel && !context.Selection.Any(x => x.ParentViewModel is ArrayViewerViewModel))
                {
                    context.Add(CommandHelpers.SeparatorItem.SetWeight(0.59));
                    PanelCommon.Design.LabelCommands.AddLabelEditing(context);
                }

                // SupportedFontFamilies is null in this class, so a derived class has to override
                // it to offer a font list.
                PanelSelectionCommandContentHelper.AddContentFontSubgroupIfNeeded(context, SupportedFontFamilies, vm => vm.Model is Controls.SourceModel.StringControlModel || vm.Model is TextModel);
            }

            // Unlike the mixed selection path, this adds no control state or connector pane
            // content.
            PanelSelectionCommandContentHelper.AddControlIndicatorContentIfNeeded(context);

            // Add the size editor content to the Configuration Pane
            using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
            {
                // Size editing and resizable layout share the layout group here, while the mixed
                // selection path adds the layout content without that group.
                SizeEditorHelpers.AddSizeEditor(context);
                GuidelineLayoutCommands.AddResizablePanelControlConfigurationContent(context);
            }

            // Add commands that allow the user/editor/caller to create additional documentation.
            PanelSelectionCommandContentHelper.AddUserCreatedDocumentationIfNeeded(context);
        }

        private bool IsDataGridColumnSelection(ICommandPresentationContext context)
        {
            // A grid with a column selected counts as a column selection, which drops all of the
            // instance content.
            return context.Selection.Any(x => (x as Controls.Design.LVDataGridViewModelBase)?.SelectedColumn != null);
        }

        /// <summary>
        /// Gets the supported font family list.
        /// </summary>
        /// <value>The supported font families.</value>
        protected virtual ReadOnlyCollection<string> SupportedFontFamilies => null;
    }
}
