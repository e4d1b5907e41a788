using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Controls;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Reusable methods that support interactions with the NameControl.
    /// </summary>
    public static class NameControlHelpers
    {
        /// <summary>
        /// Attempts to create a NameControlProvider for the Envoy assuming a INameControlTargetService
        /// has already been placed on the target scope.
        /// </summary>
        /// <param name="referencingEnvoy">The Envoy that wants to use the NameControl</param>
        /// <returns>An instance of a NameControlProvider or null</returns>
        public static NameControlProviderProxy CreateNameControlProviderProxy(Envoy referencingEnvoy)
        {
            // A null or invalid envoy yields null; every other failure still produces a proxy.
            if (referencingEnvoy == null || !referencingEnvoy.IsValidState())
            {
                return null;
            }

            // When there is no target scope or no INameControlTargetService, the target passed to
            // the proxy is null.
            var targetScope = referencingEnvoy.GetOwningTrueTargetScope()?.Envoy;
            var nameControlService = targetScope?.QueryService<INameControlTargetService>().FirstOrDefault();

            // Providers come from inherited services, so they are gathered even when no target is
            // found.
            var providers = referencingEnvoy.QueryInheritedService<INameControlProvider>();
            var target = nameControlService?.GetNameControlTarget(targetScope);

            return new NameControlProviderProxy(target, providers);
        }
    }
}
