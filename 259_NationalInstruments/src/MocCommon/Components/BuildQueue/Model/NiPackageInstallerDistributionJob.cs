/*
 * Defines the build queue job for the NI package installer distribution output and the factory
 * exported under "Distribution:NiPackageInstaller" that creates and recovers it. Unlike the
 * package distribution factory, this one keeps the caller's output path as given after checking
 * the distribution definition.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    internal sealed class NiPackageInstallerDistributionJob : DistributionJobBase
    {
        /// <summary>
        /// Both constructors pass the localized installer display name to the base class.
        /// </summary>
        public NiPackageInstallerDistributionJob(
            BuildQueueJobId buildQueueJobId,
            string outputFilePath,
            Envoy distributionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(buildQueueJobId, outputFilePath, distributionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.VelleviaPackageInstallerDistributionOutputType_DisplayName)
        {
        }

        /// <summary>
        /// Takes the build name, state, last total time and child flag explicitly, as needed for
        /// recovery and the obsolete factory path.
        /// </summary>
        public NiPackageInstallerDistributionJob(BuildQueueJobId buildQueueJobId, bool hasChildJobs, string outputFilePath, Envoy distributionEnvoy, string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, distributionEnvoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, LocalizedStrings.VelleviaPackageInstallerDistributionOutputType_DisplayName)
        {
        }

        /// <summary>
        /// Same string as the ExportJobFactory key, which JobList matches against factory metadata
        /// when serializing this job.
        /// </summary>
        public override string JobTypeIdentifier => "Distribution:NiPackageInstaller";
    }

    [ExportJobFactory("Distribution:NiPackageInstaller")]
    internal sealed class NiPackageInstallerDistributionJobFactory : BuildQueueJobFactoryBase
    {
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            // The envoy must have an associated distribution definition whose output type
            // identifier is "DistributionOutputType:NiPackageInstaller"; otherwise argument
            // verification fails.
            var distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            distributionDefinition.VerifyArgumentIsNotNull(nameof(distributionDefinition));
            this.Verify(j => distributionDefinition.DistributionOutput.OutputTypeIdentifier == "DistributionOutputType:NiPackageInstaller", ExceptionGenerator.ArgumentMessage, nameof(envoy), LocalizationHelpers.NotLocalized("The distribution definition does not have the correct output type."));
            return new NiPackageInstallerDistributionJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            // Builds a job with no envoy, in the NotStarted state, with zero elapsed time and no
            // child jobs.
            return new NiPackageInstallerDistributionJob(buildQueueJobId, false, outputPath, null, buildName, JobState.NotStarted, TimeSpan.Zero, cancellationTokenSource, progressToken);
        }

        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // State, timing, child flag and build name are restored from the parsed element; the
            // cancellation and progress tokens are left null.
            return new NiPackageInstallerDistributionJob(parsedJob.BuildQueueJobId, parsedJob.HasChild, parsedJob.OutputPath, envoy, parsedJob.BuildName, parsedJob.State, parsedJob.TotalTime, null, null);
        }
    }
}
