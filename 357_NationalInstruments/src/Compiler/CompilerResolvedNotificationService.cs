using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Service that notifies the compiler when an envoy is resolved.
    /// </summary>
    internal sealed class CompilerResolvedNotificationService : EnvoyService
    {
        /// <inheritdoc />
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // The base call runs first, so the envoy is attached when the compiler service is
            // looked up and notified.
            base.OnAttached(associatedEnvoy);
            // Nothing is notified when the envoy is detaching, its project is closing or missing,
            // or it has no compiler service.
            CompilerServiceHelper.GetCompilerService(associatedEnvoy)?.OnEnvoyResolved();
        }
    }
}
