using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Envoy service for the Build Queue
    /// </summary>
    internal class BuildQueueEnvoyService : EnvoyService
    {
        /// <summary>
        /// Initializes the job collection for the project, then calls base method
        /// </summary>
        protected override async Task OnProjectSaveAsync(Envoy associatedEnvoy)
        {
            // Without an associated envoy there is no host to fetch the collection from, so the
            // save is not forwarded to base.
            if (AssociatedEnvoy == null)
            {
                return;
            }

            // A missing job collection is skipped, and base still runs.
            AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>()?.Initialize(AssociatedEnvoy.Project);

            await base.OnProjectSaveAsync(associatedEnvoy);
        }

        /// <summary>
        /// Disconnects the jobs of the job collection, then calls base method
        /// </summary>
        protected override async Task OnProjectCloseAsync(Envoy associatedEnvoy)
        {
            // Jobs are disconnected before base close logic runs.
            var jobCollection = AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>();
            if (jobCollection != null)
            {
                await jobCollection.DisconnectJobsAsync();
            }

            await base.OnProjectCloseAsync(associatedEnvoy);
        }

        protected override void OnDetach(Envoy associatedEnvoy)
        {
            var jobCollection = AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>();
            jobCollection?.Reset();
        }
    }
}
