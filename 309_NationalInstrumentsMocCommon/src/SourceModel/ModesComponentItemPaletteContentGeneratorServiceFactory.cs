/*
 * Exports an envoy service factory for documents whose model definition type is
 * ModesPaletteDocumentType in the MocCommon namespace. Its service is a palette content generator
 * that declines to build palette content from the component item envoy and declines to add any
 * child palette item.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Exports an <see cref="ComponentItemPaletteContentGenerator"/> override for Modes VIs.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("ModesPaletteDocumentType", MocCommonNamespaceSchema.ParsableNamespaceName)]
    internal sealed class ModesComponentItemPaletteContentGeneratorServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // A new generator instance is created each time the factory is asked for the service.
            return new ModesComponentItemPaletteContentGenerator();
        }

        private sealed class ModesComponentItemPaletteContentGenerator : ComponentItemPaletteContentGenerator
        {
            /// <summary>
            /// Returns false for every palette definition, so this generator never asks for content
            /// built from the component item envoy.
            /// </summary>
            protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
            {
                return false;
            }

            protected override Task<PaletteContent> CreatePaletteContentFromComponentItemEnvoyCoreAsync(string paletteBaseName)
            {
                // Throws NotSupportedException whenever it is called; it has no palette content to
                // build.
                throw new NotSupportedException();
            }

            protected override bool ShouldAddChildPaletteItem(Envoy envoy)
            {
                // Returns false for every envoy, so no child palette items are added.
                return false;
            }
        }
    }
}
