using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Binds the user settings serializer to every envoy.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(UserSettingsSerializer))]
    internal sealed class UserSettingsSerializerFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new UserSettingsSerializer();
        }
    }
}
