/*
 * Creates a ComponentDependencyTargetExportService for each BuildSpecification envoy. The factory
 * is exported under the service's own type and carries the BindOnLoaded attribute.
 */
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Factory for creating the ComponentDependencyTargetExportService.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ComponentDependencyTargetExportService))]
    [BindsToModelDefinitionType("BuildSpecification")]
    [BindOnLoaded]
    internal class ComponentDependencyTargetExportServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ComponentDependencyTargetExportService();
        }
    }
}
