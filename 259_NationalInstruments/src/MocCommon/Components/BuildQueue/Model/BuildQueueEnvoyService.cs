/*
 * Ties the shared build queue job collection to the project's lifecycle: saving initializes it
 * with the project, closing disconnects its jobs, and detaching resets it. Each step fetches the
 * collection from the associated envoy's host and skips the call when none is exported.
 */
using NationalInstruments.SourceModel.Envoys;
using System.Threading.Tasks;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Envoy service for specifically tasks for build queue.
    /// </summary>
    public class BuildQueueEnvoyService : EnvoyService
    {
        /// <inheritdoc />
        protected override async Task OnProjectSaveAsync(Envoy associatedEnvoy)
        {
            // Without an associated envoy there is no host to ask, so the save returns early and
            // the base method is not called.
            if (AssociatedEnvoy == null)
            {
                return;
            }

            var buildQueueJobs = AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>();
            buildQueueJobs?.Initialize(AssociatedEnvoy.Project);

            await base.OnProjectSaveAsync(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnProjectClose(Envoy associatedEnvoy)
        {
            var buildQueueJobs = AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>();
            buildQueueJobs?.DisconnectJobs();

            base.OnProjectClose(associatedEnvoy);
        }

        /// <inheritdoc />
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            var buildQueueJobs = AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>();
            buildQueueJobs?.Reset();
        }
    }
}
