/*
 * Builds configuration-pane content for panel controls that are type definitions, both for the
 * definition itself and for its instances. Each path calls the base method first, then adds label
 * editing unless the selection holds a graph follower, a text model or an item inside an array
 * viewer, and ends with user documentation content. Instance content also adds Visual Style
 * (fonts, text alignment), control/indicator and Layout groups. ShouldAddInstanceCommandContent
 * decides whether instance content is added at all, rejecting non-common controls, graph parts,
 * images, shapes and data-grid column selections.
 */
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.MocCommon.Design;
using MMS = NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.Controls.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Represents the VI specific UI control for a TypeDefinition.
    /// </summary>
    public class VITypeDefinitionControlViewModel : TypeDefinitionControlViewModel
    {
        /// <summary>
        /// Constructor for the TypeDefinitionControlViewModel.
        /// </summary>
        /// <param name="model">Model of the type definition.</param>
        /// <param name="primaryViewModel">The primary view model for which the type definition is created.</param>
        public VITypeDefinitionControlViewModel(Element model, IUIViewModel primaryViewModel)
            : base(model, primaryViewModel)
        {
        }

        /// <inheritdoc />
        protected override void AddConfigurationPaneContentForTypeDefinitionInstance(ICommandPresentationContext context)
        {
            base.AddConfigurationPaneContentForTypeDefinitionInstance(context);
            // Any one matching item in the selection hides label editing for the whole selection;
            // an empty selection keeps it.
            if (!context.Selection.Any(x => x.Model is Controls.SourceModel.GraphFollowerModel ||
                x.Model is NationalInstruments.SourceModel.TextModel ||
                x.ParentViewModel is ArrayViewerViewModel))
            {
                using (context.AddGroup(LabelCommands.LabelGroupCommand))
                {
                    LabelCommands.AddLabelEditing(context);
                }

            }
            
            // Added after the label group for every selection, whether or not label editing was
            // shown.
            PanelSelectionCommandContentHelper.AddUserCreatedDocumentationIfNeeded(context);
        }
        /// <inheritdoc/>
        protected override bool ShouldAddInstanceCommandContent(ICommandPresentationContext context)
        {
            // Returns false as soon as one exclusion matches; for example a selected axis of a
            // common graph gives false, so no instance content is built for it.
            if (!PanelSelectionCommandContentHelper.IsCommonControl(PrimaryViewModel) ||
                Element is AxisModel ||
                Element is RenderablePlotModel ||
                Element is CursorModel ||
                Element is NationalInstruments.SourceModel.ImageModel ||
                Element is NationalInstruments.SourceModel.ShapeModel || IsDataGridColumnSelection(context))
            {
                return false;
            }
            return true;
        }

        /// <inheritdoc />
        protected override void AddConfigurationPaneContentForInstance(ICommandPresentationContext context)
        {
            #region Label Editing

            base.AddConfigurationPaneContentForInstance(context);
            // Same exclusions as the type-definition path, so both paths show or hide label
            // editing alike.
            if (!context.Selection.Any(x => x.Model is NationalInstruments.SourceModel.TextModel ||
                x.Model is NationalInstruments.Controls.SourceModel.GraphFollowerModel ||
                x.ParentViewModel is ArrayViewerViewModel))
            {
                using (context.AddGroup(LabelCommands.LabelGroupCommand))
                {
                    LabelCommands.AddLabelEditing(context);

                }
            }
            #endregion
            #region Visual Style
            // The group is given a weight of 0.15 before its commands are added; its content
            // depends on what is selected.
            using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand.SetWeight(0.15)))
            {
                //Font specific commands
                PanelSelectionCommandContentHelper.AddContentFontSubgroupIfNeeded(context, SupportedFontFamilies, vm =>
                    vm.Model is Controls.SourceModel.StringControlModel ||
                    vm.Model is NationalInstruments.SourceModel.TextModel);

                // Text alignment is added only while the shared visibility switch allows it.
                if (TextCommands.IsTextAlignmentCommandVisible)
                {
                    PanelSelectionCommandContentHelper.AddTextAlignmentContentIfNeeded(context);
                }
            }
            #endregion

            #region Control Indicator
            // Adds the control/indicator editor only when the selection supports it.
            ControlIndicatorCommands.AddControlIndicatorEditorIfSupported(context);
            #endregion

            #region Layout
            // Size editing and resizable-panel layout settings go together under Layout.
            using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
            {
                SizeEditorHelpers.AddSizeEditor(context);
                GuidelineLayoutCommands.AddResizablePanelControlConfigurationContent(context);
            }
            #endregion
            PanelSelectionCommandContentHelper.AddUserCreatedDocumentationIfNeeded(context);
        }

        private bool IsDataGridColumnSelection(ICommandPresentationContext context)
        {
            // True if any selected view model is a data grid with a selected column; other view
            // models give null through the cast and do not count.
            return context.Selection.Any(x => (x as Controls.Design.LVDataGridViewModelBase)?.SelectedColumn != null);
        }

        /// <summary>
        /// Family names that the designer supports. Returning null will not hide any fonts.
        /// </summary>
        protected virtual System.Collections.ObjectModel.ReadOnlyCollection<string> SupportedFontFamilies => null;
    }
}
