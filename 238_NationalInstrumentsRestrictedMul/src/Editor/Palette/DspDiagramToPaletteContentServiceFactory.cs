using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Palette
{
    /// <summary>
    /// A service factory that creates palette content for the DspDiagram.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core.DspDiagramModel")]
    public class DspDiagramToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create an instance of DspDiagramToPaletteContent to be associated with the Envoy.
        /// </summary>
        /// <returns>A new instance of DspDiagramToPaletteContent.</returns>
        protected override EnvoyService CreateService()
        {
            // Each call returns a new service, so no state is shared between envoys.
            return new DspDiagramToPaletteContentService();
        }

        /// <summary>
        /// A service that create palette content for a DspDiagram.
        /// </summary>
        private class DspDiagramToPaletteContentService : ComponentItemPaletteContentGenerator
        {
            /// <summary>
            /// Determine whether this filter creates palette content for the supplied PaletteDefinition.
            /// </summary>
            /// <param name="paletteDefinition">The palette definition.</param>
            /// <returns>True if an associated DspDiagram should create palette content for the supplied palette definition; otherwise, false.</returns>
            protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
            {
                // Diagrams get no palette content under a RealTime target keyword or an SCL MoC
                // keyword. This matches the ExcludedIfKeyword attributes on the palette editor
                // loader.
                if (HasTargetKeywordOnPaletteDefinitionEnvoy(paletteDefinition, (BindingKeyword)"RealTime") || HasMocKeywordOnPaletteDefinition(paletteDefinition, (BindingKeyword)"SCL"))
                {
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Create palette content.
            /// </summary>
            /// <param name="paletteBaseName">The base name of the palette to create.</param>
            /// <returns>A collection of palette contents.</returns>
            protected override Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
            {
                PaletteContentLeaf entry = null;

                // When no merge script exists for the target type, the entry stays null and the
                // task carries null.
                if (ComponentItemHelpers.IsMergeScriptAvailableForTargetType(AssociatedEnvoy, paletteBaseName))
                {
                    entry = CreatePaletteContentLeafForEnvoyRepresentingMethodCall(AssociatedEnvoy);
                }

                // The work is synchronous, so an already completed task is returned.
                return Task.FromResult<PaletteContent>(entry);
            }

            /// <summary>
            /// Indicates whether to create palette items for the supplied child envoy.
            /// </summary>
            /// <param name="envoy">The target envoy.</param>
            /// <returns>True if palette items should be created; otherwise, false.</returns>
            protected override bool ShouldAddChildPaletteItem(Envoy envoy)
            {
                // Return false to disable the creation of children items.
                return false;
            }
        }
    }
}
