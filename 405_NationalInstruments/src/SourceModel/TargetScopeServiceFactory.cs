using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Binds the target scope service to the envoys that scope the services of their items (the scoping envoys,
    /// among them the null target).
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetScopeService))]
    [BindsToKeyword("ScopingEnvoy")]
    [BindsToKeyword(TargetScopeService.NullTargetKeyword)]
    internal sealed class TargetScopeServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new TargetScopeService();
        }
    }
}
