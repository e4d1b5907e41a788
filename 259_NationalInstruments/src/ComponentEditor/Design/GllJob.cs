namespace NationalInstruments.ComponentEditor.Design
{
    using NationalInstruments.Compiler;
    using NationalInstruments.ComponentEditor.Resources;
    using NationalInstruments.ComponentEditor.SourceModel;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// Represents a build queue job for a g library
    /// </summary>
    internal sealed class GllJob : ComponentBuildQueueJob
    {
        /// <summary>
        /// The unique identifier for this job
        /// </summary>
        public const string Identifier = "G Library";

        /// <summary>
        /// Initializes a new instance of the <see cref="GllJob"/> class.
        /// </summary>
        /// <param name="buildQueueJobId">The id of this job.</param>
        /// <param name="componentDefinitionEnvoy">The envoy associated with this job</param>
        /// <param name="cancellationTokenSource">The cancellation token source for this job.</param>
        /// <param name="progressToken">The progress token for this job.</param>
        /// <param name="outputFilePath">The path to the output file.</param>
        public GllJob(
            BuildQueueJobId buildQueueJobId,
            string outputFilePath,
            Envoy componentDefinitionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(
                buildQueueJobId,
                outputFilePath,
                componentDefinitionEnvoy,
                BuildQueueJobExtension.GetBuildName(componentDefinitionEnvoy.GetActiveComponentConfiguration()),
                cancellationTokenSource,
                progressToken,
                LocalizedStrings.GLibraryComponentSubtype_DisplayName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GllJob" /> class.
        /// Used for recovery an existing job.
        /// </summary>
        public GllJob(
            BuildQueueJobId buildQueueJobId,
            bool hasChildJobs,
            string outputFilePath,
            Envoy componentDefinitionEnvoy,
            string buildName,
            JobState jobState,
            System.TimeSpan lastTotalTime,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(
                buildQueueJobId,
                hasChildJobs,
                outputFilePath,
                componentDefinitionEnvoy,
                buildName,
                jobState,
                lastTotalTime,
                cancellationTokenSource,
                progressToken,
                LocalizedStrings.GLibraryComponentSubtype_DisplayName)
        {
        }

        /// <inheritdoc/>
        public override string JobTypeIdentifier => Identifier;
    }
}
