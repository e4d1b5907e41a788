using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// The service factory for <see cref="ComponentDefinitionCacheService"/>. Used to locally cache data that component
    /// models export via their <see cref="IExportsChangeNotification"/> implementations.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IDependencyTargetExport))]
    [PartMetadata(ComponentEditorFeatureToggles.WeakDependencyFromConfigurationReferenceToForEditConfigurationFeatureToggleMetadata.Key, ComponentEditorFeatureToggles.WeakDependencyFromConfigurationReferenceToForEditConfigurationFeatureToggleMetadata.Value)]
    [ProvidedInterface(typeof(ComponentDefinitionCacheService))]
    [BindsToModelDefinitionType(ComponentDefinition.ModelDefinitionTypeName)]
    [BindOnLoaded]
    internal class ComponentDefinitionCacheServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ComponentDefinitionCacheService();
        }

        /// <summary>
        /// Verifies the binding on load based on the model type.
        /// </summary>
        /// <param name="envoy">The envoy this factory is loading to bind.</param>
        /// <returns><see langword="true" /> if the factory can bind to the envoy.</returns>
        protected override bool VerifyBinding(Envoy envoy)
        {
            // Binds only to referenced file envoys, even though the model definition type already
            // matched.
            return envoy.IsReferencedFileEnvoy();
        }

        /// <summary>
        /// Gets the <see cref="ComponentDefinitionCacheService"/> for the associated <see cref="Envoy"/>.
        /// </summary>
        /// <param name="componentEnvoy">The envoy.</param>
        /// <returns>The service.</returns>
        internal static ComponentDefinitionCacheService GetCacheService(Envoy componentEnvoy)
        {
            // Null when the envoy exposes no cache service.
            return componentEnvoy.QueryService<ComponentDefinitionCacheService>().FirstOrDefault();
        }

        internal static ComponentDefinitionCacheService GetCacheService(ComponentDefinition componentDefinition)
        {
            // Looks the service up through the envoy that references this definition.
            return GetCacheService(componentDefinition.ElementServices.ReferencingEnvoy);
        }
    }
}
