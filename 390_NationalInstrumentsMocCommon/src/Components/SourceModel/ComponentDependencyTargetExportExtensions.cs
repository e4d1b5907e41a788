/*
 * Holds the property-name strings used as change notifications by dependency target exports.
 * ComponentConfigurationDependencyTargetExportService returns the five Configuration names from
 * its cache comparison. Observers that filter notifications by property name must use these exact
 * values. The fields are static readonly, so every caller sees one shared string per name.
 */
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    [System.Obsolete("IComponentConfigurationDependencyTargetExport is unused. Use ComponentDefinitionCacheService instead.", false)]
	internal static class ComponentDependencyTargetExportExtensions
	{
		public static readonly string ComponentAddedPropertyName = "ComponentAdded";
		public static readonly string ComponentRemovedPropertyName = "ComponentRemoved";
		public static readonly string ActiveConfigurationPropertyName = "ActiveConfiguration";
		public static readonly string ConfigurationNamePropertyName = "ConfigurationName";
		public static readonly string ConfigurationComponentSubtypePropertyName = "ConfigurationComponentSubtype";
		public static readonly string ConfigurationTopLevelPropertyName = "ConfigurationTopLevel";
		public static readonly string ConfigurationExportedPropertyName = "ConfigurationExported";
		public static readonly string ConfigurationAlwaysIncludePropertyName = "ConfigurationAlwaysInclude";
	}
}
