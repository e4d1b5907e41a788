/*
 * Registers a factory that supplies an icon layer provider service for shared library definition
 * envoys, except envoys carrying the ContentReference keyword. The nested service reuses the
 * external library icon provider and only sets its layer prefix to "[SLI]".
 */
using Foundation;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.SourceModel
{
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(IIconLayerProvider))]
    [ExcludedIfKeyword("ContentReference")]
    [BindsToModelDefinitionType(SharedLibraryDefinition.ModelDefinitionTypeLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
    internal class SharedLibraryIconProviderServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SharedLibraryIconProviderService();
        }

        class SharedLibraryIconProviderService : ExternalLibraryIconProviderService
        {
            protected override string ExternalLibraryLayerPrefix => "[SLI]";
        }
    }
}
