/*
 * Envoy service factory bound to ComponentDefinition envoys that exports IEnvoyPermissions and
 * advertises IComponentReferenceObserver, creating a new ComponentReferencePermissionsService each
 * time CreateService is called.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IEnvoyPermissions))]
    [ProvidedInterface(typeof(IComponentReferenceObserver))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    internal class ComponentReferencePermissionsServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new ComponentReferencePermissionsService();
        }
    }
}
