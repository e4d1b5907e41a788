/*
 * Registers a factory that supplies palette content generation for shared library definition
 * envoys, through a nested service built on the generic external library service. The service
 * declines to create palette content when the palette definition carries the Fpga target keyword,
 * and creates it for every other palette definition.
 */
using NationalInstruments.Core;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(ComponentItemPaletteContentGenerator))]
    [BindsToModelDefinitionType(SharedLibraryDefinition.ModelDefinitionTypeLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
    internal class SharedLibraryToPaletteContentServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SharedLibraryToPaletteContentService();
        }

        class SharedLibraryToPaletteContentService : ExternalLibraryToPaletteContentService<SharedLibraryDefinition>
        {
            protected override bool ShouldCreatePaletteContentFromComponentItemEnvoy(PaletteDefinition paletteDefinition)
            {
                if (ComponentItemPaletteContentGenerator.HasTargetKeywordOnPaletteDefinitionEnvoy(paletteDefinition, (BindingKeyword)"Fpga"))
                    return false;

                return true;
            }
        }
    }
}
