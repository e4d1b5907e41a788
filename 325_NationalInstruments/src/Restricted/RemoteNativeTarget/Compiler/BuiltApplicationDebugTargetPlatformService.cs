using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Xml.Linq;
using System.Linq;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Provides an EnvoyServiceFactory for <see cref="BuiltApplicationDebugTargetPlatformService"/> for remote executable targets.
    /// </summary>
    [BindsToKeyword("BuiltApplicationDebugTarget", "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [ExportEnvoyServiceFactory(typeof(ITargetPlatformService))]
    public class BuiltApplicationDebugTargetPlatformServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Each attach creates a fresh service that resolves its platform from the debugging
            // group.
            return new BuiltApplicationDebugTargetPlatformService();
        }
    }

    /// <summary>
    /// Provides a Target platform result by querying the running target (which was built) instead of having useless defaults.
    /// </summary>
    public class BuiltApplicationDebugTargetPlatformService : EnvoyService, ITargetPlatformService
    {
        /// <summary>
        /// Stays null when the debugging group has no target, and PlatformXName then returns null.
        /// </summary>
        private ITargetPlatformService _originalTargetPlatformService;

        /// <inheritdoc/>
        public XName PlatformXName => _originalTargetPlatformService?.PlatformXName;

        /// <inheritdoc/>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            // Associated envoy is the bottommost source, BuiltApplicationInteractor which is not very useful.
            base.OnAttached(associatedEnvoy);
            // Actually, what we want is the ExecutionEnvoy of the debugging group. 
            var executionEnvoy = EnvoyDebuggingGroup.GetDebuggingGroupTargets(AssociatedEnvoy).FirstOrDefault();
            // With no execution envoy, the service keeps no inner service rather than throwing.
            if (executionEnvoy != null)
            {
                // We could get it from the button's environment, but the service for PlatformXName is not exposed there.
                _originalTargetPlatformService = executionEnvoy.QueryService<ITargetPlatformService>().First();
            }
        }
    }
}
