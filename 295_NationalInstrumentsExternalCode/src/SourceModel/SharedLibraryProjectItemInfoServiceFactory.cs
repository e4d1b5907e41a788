/*
 * Supplies project item info for shared library definitions: the attributes bind a service factory
 * to that model type, and the factory returns a nested service whose behavior comes entirely from
 * its base class.
 */
using NationalInstruments.ProjectExplorer;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ExternalCode.SourceModel;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// The binding keys on SharedLibraryDefinition.ModelDefinitionTypeLocalName, so renaming that
    /// constant changes which envoys get this service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(IProjectItemProvideContextMenuItems))]
    [BindsToModelDefinitionType(SharedLibraryDefinition.ModelDefinitionTypeLocalName, ExternalCodeNamespaceSchema.ParsableNamespaceName)]
    internal class SharedLibraryProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SharedLibraryProjectItemInfoService();
        }

        /// <summary>
        /// Declares no members of its own.
        /// </summary>
        private class SharedLibraryProjectItemInfoService : ProjectItemInfoSourceFileReferenceDefaultService
        {
        }
    }

}
