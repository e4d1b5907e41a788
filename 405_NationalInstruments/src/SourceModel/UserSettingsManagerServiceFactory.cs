using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Binds the user settings manager service to every envoy.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IUserSettingsManager))]
    internal sealed class UserSettingsManagerServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new UserSettingsManagerService();
        }
    }
}
