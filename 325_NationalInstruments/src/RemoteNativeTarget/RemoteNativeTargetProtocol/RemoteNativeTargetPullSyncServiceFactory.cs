using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol.CurrentGenProtocol;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>
    /// Service responsible for executing pull sync of the deployment files (Deployment Support Files)/code/project level
    /// files.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IRemoteNativeTargetPullSyncService))]
    [ProvidedInterface(typeof(IConflictHandler))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindOnTargeted]
    internal sealed class RemoteNativeTargetPullSyncServiceFactory : NationalInstruments.SourceModel.Envoys.EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override NationalInstruments.SourceModel.Envoys.EnvoyService CreateService()
        {
            return new RemoteNativeTargetPullSyncService();
        }
    }

    /// <summary>
    /// Pulls sync strategy for exectuion tergets configuration information.
    /// </summary>
    internal sealed class TargetConfigurationInfoPullSyncStrategy : PullSyncStrategyBase
    {
        /// <summary>
        /// Taken from the envoy's compiler services on attach and used to deploy the configuration
        /// during pull sync.
        /// </summary>
        private IAttachHandler _attachHandler;

        /// <summary>
        /// Called when an envoy is attached to the model. This is where services will connect
        /// to other services they require to function.
        /// </summary>
        /// <param name="associatedEnvoy">The <see cref="Envoy"/> that the service is being attached to.</param>
        protected override void OnAttached(Envoy associatedEnvoy)
        {
            base.OnAttached(associatedEnvoy);

            // The cast throws if the first compiler service is not
            // RemoteNativeTargetCompilerServices, and First throws if there is none.
            var compiler = (Restricted.RemoteNativeTarget.Compiler.RemoteNativeTargetCompilerServices)((Element)associatedEnvoy).QueryService<ITargetCompilerServices>()
                .First();

            _attachHandler = compiler.AttachHandler;
        }

        /// <summary>
        /// Gets the type of conflicts that can occur if this pull sync strategy is applied for this configuration.
        /// </summary>
        /// <remarks>
        /// NOTE: this is not currently used by this type of target configuration info strategy. For now this type only requires the pull sync to always succeed.
        /// </remarks>
        protected override ConflictType ConflictType => throw new System.NotSupportedException("There should not be target configuration info conflicts for now");

        /// <inheritdoc />
        protected override Task<bool> HasConflictAsync(CompileCancellationToken cancellationToken)
        {
            return Task.FromResult(false);
        }

        /// <inheritdoc />
        protected override Task CleanupItemsOnTargetAsync(CompileCancellationToken cancellationToken)
        {
            throw new System.NotSupportedException("CleanupItemsOnTargetAsync should never be called for TargetConfigurationInfoPullSyncStrategy because there should not be target configuration info conflicts for now.");
        }


        /// <inheritdoc />
        protected override Task PullSyncItemsAsync(CompileCancellationToken cancellationToken)
        {
            // The deployment runs synchronously on the calling thread, and an already completed
            // task is returned.
            _attachHandler.DeployTargetConfigurationInfo();
            return Task.CompletedTask;
        }
    }

    /// <summary>
    /// Registers the configuration deploy strategy for both remote execution targets and built
    /// application debug targets.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IPullSyncStrategy))]
    [BindsToKeyword("RemoteExecutionTarget")]
    [BindsToKeyword("BuiltApplicationDebugTarget",
        "NationalInstruments.RemoteNativeTarget.SourceModel")]
    [Weight(0.75)]
    internal sealed class TargetConfigurationInfoPullSyncStrategyInitialization : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new TargetConfigurationInfoPullSyncStrategy();
        }
    }
}
