/*
 * Exports an envoy service factory for control definition models that produces a palette content
 * generator. The base generator first checks ShouldCreatePaletteContentFromComponentItemEnvoy and
 * yields null when it is false; otherwise the core method wraps the control definition in a
 * category holding a single leaf.
 */
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Allows component items to surface as palette content.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("ControlDefinition", "http://www.ni.com/PanelCommon")]
    public class ControlDefinitionToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Creates a <see cref="ComponentItemPaletteContentGenerator"/>
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new ControlDefinitionToPaletteContentService();
        }

        private sealed class ControlDefinitionToPaletteContentService : ComponentItemPaletteContentGenerator
        {
            protected override async Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
            {
                // The category is named after the envoy's file name, and the leaf's clipboard
                // format is the palette base name.
                var category = CreatePaletteContentCategory(AssociatedEnvoy);
                var leaf = ComponentItemHelpers.CreateControlDefinitionPaletteContentLeaf(AssociatedEnvoy, paletteBaseName);

                category.AddChild(leaf);
                return category;
            }

            protected override bool ShouldAddChildPaletteItem(Envoy envoy)
            {
                // Only envoys that are source file references pass this child filter.
                return envoy.IsSourceFileReference();
            }

            protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
            {
                // Any other reference definition, including null, yields false.
                if (this.AssociatedEnvoy.ReferenceDefinition is ControlDefinition controlDefinition)
                {
                    // Example: an HTML panel offered to the "Panel" palette sets neither flag, so
                    // it gets no content; any other base name always fails.
                    bool htmlPanelToHtmlPanelPalette = paletteDefinition.PaletteBaseName == "HtmlPanel" && controlDefinition.ControlPanel.IsHtmlPanel;
                    bool panelToPanelPalette = paletteDefinition.PaletteBaseName == "Panel" && !controlDefinition.ControlPanel.IsHtmlPanel;

                    return htmlPanelToHtmlPanelPalette || panelToPanelPalette;
                }

                return false;
            }
        }
    }
}
