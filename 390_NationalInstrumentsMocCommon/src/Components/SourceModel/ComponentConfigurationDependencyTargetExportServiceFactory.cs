/*
 * Creates a new ComponentConfigurationDependencyTargetExportService for each
 * ComponentConfiguration element in the component definition namespace that it binds to, and
 * provides it as IComponentConfigurationDependencyTargetExport.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    [System.Obsolete("IComponentConfigurationDependencyTargetExport is unused. Use ComponentDefinitionCacheService instead.", false)]
    [BindsToModelDefinitionType("ComponentConfiguration", ComponentDefinition.ElementNamespace)]
	[BindOnLoaded]
	[ExportEnvoyServiceFactory(typeof(IComponentConfigurationDependencyTargetExport))]
	internal class ComponentConfigurationDependencyTargetExportServiceFactory : EnvoyServiceFactory
	{
		protected override EnvoyService CreateService()
		{
			// Each call returns a fresh instance, so envoys never share one cache.
			return new ComponentConfigurationDependencyTargetExportService();
		}
	}
}
