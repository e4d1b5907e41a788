/*
 * Supplies IEnvoyPermissions for ComponentDefinition model types; each CreateService call returns
 * a new ReservedMemberComponentPermissionsService.
 */
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    [ExportEnvoyServiceFactory(typeof(IEnvoyPermissions))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    internal class ReservedMemberComponentPermissionsServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new ReservedMemberComponentPermissionsService();
        }
    }
}
