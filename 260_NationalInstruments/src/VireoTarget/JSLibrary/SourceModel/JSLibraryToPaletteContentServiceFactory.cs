using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.SourceModel
{
    /// <summary>
    /// JSLibraryToPaletteContentServiceFactory creates a PaletteContentGeneratorService
    /// for the JSLibraryDefinition Moc.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType("JavaScriptLibrary", JSLibraryNamespaceSchema.ParsableNamespaceName)]
    public class JSLibraryToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// <see cref="JSLibraryToPaletteContentServiceFactory.CreateService"/>
        /// Creates JSLibraryToPaletteContentService
        /// </summary>
        /// <returns>JSLibraryToPaletteContentService</returns>
        protected override EnvoyService CreateService()
        {
            // The service is generic over JSLibraryDefinition and is bound only to
            // JavaScriptLibrary envoys in this namespace.
            return new JSLibraryToPaletteContentService();
        }

        /// <summary>
        /// Provides an EnvoyService for creating Palette Content for the JSLibrary Definition envoys.
        /// </summary>
        private class JSLibraryToPaletteContentService : ExternalLibraryToPaletteContentService<JSLibraryDefinition>
        {
            /// <summary>
            /// Returns whether the palette item with the Fpga keyword should be created. This prevents generating both an Elemental and an Fpga version.
            /// </summary>
            /// <param name="paletteDefinition">The PaletteDefinition corresponding to the Envoy being queried.</param>
            /// <returns>An indication whether this Envoy should result in a PaletteItem in a Palette subscribed to <paramref name="paletteDefinition"/>.</returns>
            protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
            {
                // Returns false when the palette definition carries the Fpga target keyword. A
                // library therefore yields only the Elemental palette item, not a second Fpga one
                // alongside it.
                return !ComponentItemPaletteContentGenerator.HasTargetKeywordOnPaletteDefinitionEnvoy(paletteDefinition, (BindingKeyword)"Fpga");
            }
        }
    }
}
