using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>Provides panel command content for mixed selections.</summary>
    public class FrontPanelMixedSelectionCommandContent : IProvideCommandContent, IChainedService, IWeightedService
    {
        /// <summary>
        /// The shared instance is created on first use with no locking, so concurrent first calls
        /// may each build their own instance.
        /// </summary>
        private static FrontPanelMixedSelectionCommandContent _instance;
        private ReadOnlyCollection<string> _fontFamilies;

        /// <summary>Creates a new FrontPanelMixedSelectionCommandContent</summary>
        public FrontPanelMixedSelectionCommandContent()
        {
        }

        /// <summary>Creates a new FrontPanelMixedSelectionCommandContent</summary>
        public FrontPanelMixedSelectionCommandContent(ReadOnlyCollection<string> fontFamilies)
        {
            // When built through the parameterless constructor or Instance, the font list stays
            // null and that null is what gets passed to the font editor.
            _fontFamilies = fontFamilies;
        }

        /// <summary>Gets a shared instance of a content provider that returns no content.</summary>
        public static FrontPanelMixedSelectionCommandContent Instance => _instance ?? (_instance = new FrontPanelMixedSelectionCommandContent());

        /// <summary>Gets an editing context value that can be used when finding this content.</summary>
        public string EditingContext => GetType().FullName;

        /// <summary>Creates content for a mixed selection in the panel.</summary>
        /// <param name="context">The <see cref="T:NationalInstruments.Core.ICommandPresentationContext" /> to add content to.</param>
        public virtual void CreateCommandContent(ICommandPresentationContext context)
        {
            PanelCommon.Design.PanelCommonCommands.AddHeader(context);

            using (context.AddConfigurationPaneContent())
            {
                // Shape-only selections fail this test unless the shape model is also a common
                // control, yet they still get shape content further down.
                bool allSelectedControlsAreCommonControls = context.Selection.All(PanelSelectionCommandContentHelper.IsCommonControl);

                // Axes, plots, cursors, images and shapes are kept out of the common appearance,
                // behavior and layout content. One such element anywhere in the selection turns
                // that content off for the whole selection.
                bool hasCursorModelSelected = context.Selection.Any(x => x.Model is Controls.SourceModel.AxisModel
                                                                         || x.Model is Controls.SourceModel.RenderablePlotModel
                                                                         || x.Model is Controls.SourceModel.CursorModel
                                                                         || x.Model is ImageModel
                                                                         || x.Model is ShapeModel);

                // Both conditions must hold together. A mixed selection with one plot in it gets
                // only the header and, when every item is a shape, the shape content.
                if (allSelectedControlsAreCommonControls && !hasCursorModelSelected)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand.SetWeight(0.2)))
                    {
                        // If any of the selected controls is linked with a typedef, do not allow to edit appearance
                        var hasLinkToTypedef = context.Selection.Any(viewModel => MocCommon.SourceModel.TypeDefinitionHelpers.IsConnectedToStrictTypeDefinition(viewModel.Model as Element));

                        bool hasTextModelSelected = context.Selection.Any(x => x.Model is TextModel);
                        bool hasClassicPictureControl = context.Selection.Any(x => x.Model is Controls.SourceModel.PictureControlModel);

                        // The design editor appears only when no selected item is a strict type
                        // definition instance, a text model or a classic picture control. Any one
                        // of these removes it for everyone.
                        if (!hasLinkToTypedef && !hasTextModelSelected && !hasClassicPictureControl)
                            ControlDesignHelpers.AddControlDesignEditor(context);

                        // Label editing needs every item to accept a label. One item without a
                        // label hides it for the whole selection.
                        if (context.Selection.All(x => PanelCommon.SourceModel.PanelLabel.GetShouldGetLabel(x.Model as Element)))
                        {
                            // The 0.59 weight places this separator just ahead of the label
                            // commands within the visual style group.
                            context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem) { Weight = 0.59});
                            PanelCommon.Design.LabelCommands.AddLabelEditing(context);
                        }

                        if (!hasLinkToTypedef)
                        {
                            // Font editing is skipped for type definition instances. The filter
                            // passed here picks the full font-style set only when every item is a
                            // string control or text.
                            PanelSelectionCommandContentHelper.AddContentFontSubgroupIfNeeded(context, _fontFamilies, vm => vm.Model is Controls.SourceModel.StringControlModel || vm.Model is TextModel);
                        }
                    }

                    PanelCommon.Design.ControlIndicatorCommands.AddControlIndicatorEditorIfSupported(context);
                    PanelSelectionCommandContentHelper.AddControlStateIfNeeded(context);
                    PanelSelectionCommandContentHelper.AddConnectorPaneEditingIfNeeded(context);
                    PanelCommon.Design.GuidelineLayoutCommands.AddResizablePanelControlConfigurationContent(context);
                }

                // This check sits outside the common-control block so that shape-only selections
                // still get shape content.
                if (context.Selection.All(x => x.Model is ShapeModel))
                {
                    ShapeViewModel.AddShapeContent(context);
                }
            }
        }

        /// <summary>Gets the weight of this service.</summary>
        public double GetWeight<T>()
        {
            // The weight is the same for every requested service type.
            return 0.1;
        }

        /// <summary>Returns a value that specifies if commands are provided by this source in response to the specified command.</summary>
        public bool GetHandled<T>()
        {
            // It reports itself as handling every command type.
            return true;
        }
    }
}
