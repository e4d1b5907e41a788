using System;

using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;

using NationalInstruments.ComponentEditor.Resources;

namespace NationalInstruments.ComponentEditor.SourceModel.Build
{
    /// <summary>
    /// Executes a Directory distribution.
    /// </summary>
    internal sealed class DirectoryDistributionJob : DistributionJobBase
    {
        /// <summary>
        /// Identifier for the <see cref="DirectoryDistributionJob"/>.
        /// </summary>
        public const string Identifier = "Distribution:Directory";

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryDistributionJob"/> class.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job id.</param>
        /// <param name="outputFilePath">The output file path.</param>
        /// <param name="distributionEnvoy">The distribution envoy.</param>
        /// <param name="cancellationTokenSource">The cancellation token source.</param>
        /// <param name="progressToken">The progress token.</param>
        public DirectoryDistributionJob(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy distributionEnvoy, CancellationTokenSource<CompileCancellationToken>? cancellationTokenSource, ProgressToken? progressToken)
            : base(buildQueueJobId, outputFilePath, distributionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.DirectoryDistributionOutputType_DisplayName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DirectoryDistributionJob"/> class.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job id.</param>
        /// <param name="hasChildJobs">True if there are other jobs depending on this one.</param>
        /// <param name="outputFilePath">The output file path.</param>
        /// <param name="distributionEnvoy">The output envoy.</param>
        /// <param name="buildName">The build name (the replacement for the application instance in the output path).</param>
        /// <param name="jobState">The job state.</param>
        /// <param name="lastTotalTime">The total time the job took during the last run.</param>
        /// <param name="cancellationTokenSource">The cancellation token source.</param>
        /// <param name="progressToken">The progress token.</param>
        public DirectoryDistributionJob(BuildQueueJobId buildQueueJobId, bool hasChildJobs, string outputFilePath, Envoy distributionEnvoy, string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken>? cancellationTokenSource, ProgressToken? progressToken)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, distributionEnvoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, LocalizedStrings.DirectoryDistributionOutputType_DisplayName)
        {
        }

        /// <inheritdoc />
        public override string JobTypeIdentifier
        {
            // This identifier must match the factory's JobFactoryMetadata key so that saved jobs
            // map back to this type.
            get { return Identifier; }
        }
    }
}
