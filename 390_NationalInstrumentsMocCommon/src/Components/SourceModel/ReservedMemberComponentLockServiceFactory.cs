using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Factory for manufacturing the reserved member component lock service.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ILockDocument))]
    [BindsToModelDefinitionType("ComponentDefinition")]
    internal class ReservedMemberComponentLockServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // A second ILockDocument on each component definition; aggregators see it alongside
            // the reference lock service.
            return new ReservedMemberComponentLockService();
        }
    }
}
