namespace NationalInstruments.ComponentEditor.Design
{
    using System.Threading.Tasks;

    using NationalInstruments.Composition;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// Envoy service that keeps the build queue jobs in sync with the project.
    /// </summary>
    public class BuildQueueEnvoyService : EnvoyService
    {
        /// <summary>
        /// Called after the envoy is saved and before it is locked
        /// </summary>
        /// <param name="associatedEnvoy">The envoy being saved</param>
        protected override async Task OnProjectSaveAsync(Envoy associatedEnvoy)
        {
            // The guard reads the AssociatedEnvoy property rather than the parameter, so a service
            // with no envoy attached skips both the job refresh and the base save step.
            if (AssociatedEnvoy == null)
            {
                return;
            }

            // Re-initializing the job collection from the saved project keeps queued jobs pointing
            // at the current project state; when no IJobCollection is exported, nothing happens
            // here.
            AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>()?.Initialize(AssociatedEnvoy.Project);
            await base.OnProjectSaveAsync(associatedEnvoy);
        }

        /// <summary>
        /// Called when the project is closing
        /// </summary>
        /// <param name="associatedEnvoy">The envoy of the closing project</param>
        protected override void OnProjectClose(Envoy associatedEnvoy)
        {
            // Jobs are disconnected before the base close runs, while the envoy and its host can
            // still be reached.
            this.AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>()?.DisconnectJobs();
            base.OnProjectClose(associatedEnvoy);
        }

        /// <summary>
        /// Performs any cleanup on the envoy when removed from the project.
        /// </summary>
        /// <param name="associatedEnvoy">The envoy which is being detached.</param>
        protected override void OnDetach(Envoy associatedEnvoy)
        {
            // Detaching clears the shared job collection rather than only disconnecting it, so
            // jobs do not outlive the envoy's membership in the project.
            AssociatedEnvoy.Host.GetSharedExportedValue<IJobCollection>()?.Reset();
        }
    }
}
