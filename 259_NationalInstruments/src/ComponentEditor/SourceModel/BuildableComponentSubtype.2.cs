using NationalInstruments.Compiler;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Represents a <see cref="ComponentSubtype"/> which is buildable.
    /// </summary>
    public abstract class BuildableComponentSubtype : ComponentSubtype, IBuildableComponentSubtype
    {
        /// <summary>
        /// Determines the path to the component after it has been built.
        /// </summary>
        public abstract string GetOutputTopLevelFilePath(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Creates the build id for the specified <see cref="ComponentConfiguration"/>.
        /// </summary>
        public abstract BuildId CreateBuildId(ComponentConfiguration componentConfiguration);

        /// <summary>
        /// Returns true if the subtype implements additional build monitoring or diagnostic APIs.
        /// </summary>
        public virtual bool SupportsBuildMonitorApi => false;

        /// <summary>
        /// Starts building the component referenced by the given configuration.
        /// </summary>
        /// <param name="cancellationToken">Token to observe cancellation</param>
        /// <param name="progressToken">This processes progress, pass in null if progress is not needed.</param>
        public virtual void Build(ComponentConfigurationReference componentConfigurationReference, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            // Build returns before the asynchronous build finishes, so callers cannot await
            // completion or observe exceptions through this method.
            AsyncHelpers.IgnoreAwait(BuildAsync(componentConfigurationReference, cancellationToken, progressToken));
        }

        /// <summary>
        /// Edits are synchronized across linked contexts before usage is recorded and the component
        /// is built. This way the build sees the latest edits.
        /// </summary>
        private async Task BuildAsync(ComponentConfigurationReference componentConfigurationReference, CompileCancellationToken cancellationToken, ProgressToken progressToken)
        {
            await componentConfigurationReference.ComponentEnvoy.Project.SynchronizeEditsAcrossLinkedContextsAsync("Build Component");
            ComponentsCeipHelpers.RecordUsageCount(ComponentsCeipHelpers.BinaryComponentBuildCount);
            componentConfigurationReference.ComponentEnvoy.BuildComponent(cancellationToken, progressToken);
        }
    }
}
