using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// The factory used to create <see cref="ComponentConfigurationDependencyTargetExportService"/> objects.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IComponentConfigurationDependencyTargetExport))]
    [BindsToModelDefinitionType("ComponentConfiguration", ComponentDefinitionContent.SourceNamespace)]
    [BindOnLoaded]
    public class ComponentConfigurationDependencyTargetExportServiceFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Create an instance of the <see cref="ComponentConfigurationDependencyTargetExportService"/> class.
        /// </summary>
        /// <returns></returns>
        protected override EnvoyService CreateService()
        {
            // A new service per bound configuration, since each instance caches the state of
            // exactly one configuration.
            return new ComponentConfigurationDependencyTargetExportService();
        }
    }
}
