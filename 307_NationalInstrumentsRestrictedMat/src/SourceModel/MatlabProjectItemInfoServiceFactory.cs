/*
 * Registers the project explorer item-info service for MATLAB definitions and declares a
 * context-menu interface. It adds no MATLAB-specific behavior: each request is answered with the
 * general default service for source file references.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.ProjectExplorer;

namespace NationalInstruments.Restricted.Matlab.SourceModel
{
    /// <summary>
    /// Provides the <see cref="NationalInstruments.ProjectExplorer.IProjectItemInfo"/> service for <see cref="ProjectExplorer.FileReference"/>-based Matlab Definitions
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProjectItemInfo))]
    [ProvidedInterface(typeof(ProjectExplorer.IProjectItemProvideContextMenuItems))]
    [BindsToModelDefinitionType(MatlabDefinition.DefinitionName, MatlabNamespaceSchema.ParsableNamespaceName)]
    public class MatlabProjectItemInfoServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create the Envoy service.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            // Each call returns a new default service instance, and the context-menu interface
            // declared in the attributes is left to that service.
            return new ProjectItemInfoSourceFileReferenceDefaultService();
        }
    }
}
