using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Factory that exports the <see cref="BuildSpecificationComponentPermissionsService" /> as an <see cref="IEnvoyPermissions" />.
    /// Binds to the BuildSpecification model type.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IEnvoyPermissions))]
    [BindsToModelDefinitionType("BuildSpecification")]
    internal class BuildSpecificationComponentPermissionsServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            // A new service per call; the factory binds it only to BuildSpecification envoys as
            // IEnvoyPermissions.
            return new BuildSpecificationComponentPermissionsService();
        }
    }
}
