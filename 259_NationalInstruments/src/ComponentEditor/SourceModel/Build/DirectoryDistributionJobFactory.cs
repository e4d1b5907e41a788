using System;
using System.ComponentModel.Composition;

using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel.Build
{
    /// <summary>
    /// Factory for Directory distribution jobs.
    /// </summary>
    [Export(typeof(IBuildQueueJobFactory))]
    [JobFactoryMetadata(DirectoryDistributionJob.Identifier)]
    internal sealed class DirectoryDistributionJobFactory : BuildQueueJobFactoryBase
    {
        /// <summary>
        /// Creates the specified build queue job.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job ID.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="envoy">The envoy for the distribution.</param>
        /// <param name="cancellationTokenSource">The cancellation token source.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <returns>The newly created build queue job.</returns>
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken>? cancellationTokenSource, ProgressToken? progressToken)
        {
            // The envoy must have a distribution definition, and its output type must be
            // Directory.
            var distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, nameof(distributionDefinition));
            Verifier.Verify(this, j => distributionDefinition.DistributionOutput.OutputTypeIdentifier == "DistributionOutputType:Directory", ExceptionGenerator.ArgumentMessage, nameof(envoy), LocalizationHelpers.NotLocalized("The distribution definition does not have the correct output type."));
            return new DirectoryDistributionJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        /// <summary>
        /// Creates the specified build queue job.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job ID.</param>
        /// <param name="outputPath">The output path.</param>
        /// <param name="buildName">The build name.</param>
        /// <param name="cancellationTokenSource">The cancellation token source.</param>
        /// <param name="progressToken">The progress token.</param>
        /// <param name="host">The MEF composition host.</param>
        /// <returns>The newly created build queue job.</returns>
        [System.Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken>? cancellationTokenSource, ProgressToken? progressToken, ICompositionHost host)
        {
            // No envoy is given here, so the job is created with a null distribution envoy, no
            // child jobs, not started and zero time.
            return new DirectoryDistributionJob(buildQueueJobId, false, outputPath, default!, buildName, JobState.NotStarted, TimeSpan.Zero, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc />
        protected override IBuildQueueJob? RecoverJobCore(ParsedJobElement parsedJob, Envoy? envoy)
        {
            // The envoy may be null when it cannot be found again; it is passed through as is, and
            // no cancellation or progress tokens are attached.
            return new DirectoryDistributionJob(parsedJob.BuildQueueJobId, parsedJob.HasChild, parsedJob.OutputPath, envoy!, parsedJob.BuildName, parsedJob.State, parsedJob.TotalTime, null, null);
        }
    }
}
