using System.Linq;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): finds the type notification service (ITypeNotification) of the target an
    // envoy stands under; the service is bound to the target's scoping envoy (309's notification service factory binds
    // to TargetScopeServiceHelpers.IsTrueTargetScopingEnvoy).

    /// <summary>
    /// Finds the type notification service of an envoy's target.
    /// </summary>
    public static class TypeNotificationHelper
    {
        /// <summary>
        /// Gets the type notification service of the target the envoy is, or stands under.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The service, or null when the envoy stands under no target or the target has none.</returns>
        public static ITypeNotification GetTypeNotificationService(this Envoy envoy)
        {
            if (envoy == null)
            {
                return null;
            }
            var scopingEnvoy = envoy.IsTrueTargetScopingEnvoy() ? envoy : envoy.GetOwningTrueTargetScope()?.Envoy;
            return scopingEnvoy?.QueryService<ITypeNotification>().FirstOrDefault();
        }
    }
}
