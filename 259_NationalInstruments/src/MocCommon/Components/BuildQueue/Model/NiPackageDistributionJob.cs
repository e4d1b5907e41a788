/*
 * Defines the build queue job for the NI package distribution output and the factory exported
 * under "Distribution:NiPackagePartial" that creates and recovers it. The factory checks that the
 * envoy's distribution definition exists and targets the NiPackage output type, then derives the
 * job's output file from that definition.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    internal sealed class NiPackageDistributionJob : DistributionJobBase
    {
        /// <summary>
        /// Both constructors pass the localized package distribution display name to the base
        /// class; this one takes no build name or state.
        /// </summary>
        public NiPackageDistributionJob(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy distributionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, outputFilePath, distributionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.VelleviaPackageDistributionOutputType_DisplayName)
        {
        }

        public NiPackageDistributionJob(BuildQueueJobId buildQueueJobId, bool hasChildJobs, string outputFilePath, Envoy distributionEnvoy, string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, distributionEnvoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, LocalizedStrings.VelleviaPackageDistributionOutputType_DisplayName)
        {
        }

        /// <summary>
        /// Matches the ExportJobFactory key below; JobList compares this value with each factory's
        /// metadata identifier to find the one that serializes the job.
        /// </summary>
        public override string JobTypeIdentifier => "Distribution:NiPackagePartial";
    }

    [ExportJobFactory("Distribution:NiPackagePartial")]
    internal sealed class NiPackageDistributionJobFactory : BuildQueueJobFactoryBase
    {
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            var distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            distributionDefinition.VerifyArgumentIsNotNull(nameof(distributionDefinition));

            var targetOutput = distributionDefinition.DistributionOutput;
            // Requires the output type identifier to be "DistributionOutputType:NiPackage",
            // reporting an argument error against envoy otherwise.
            this.Verify(j => targetOutput.OutputTypeIdentifier == "DistributionOutputType:NiPackage", ExceptionGenerator.ArgumentMessage, nameof(envoy), LocalizationHelpers.NotLocalized("The distribution definition does not have the correct output type."));

            // The output file path is built from the distribution definition and the package name
            // read from its output.
            var velleviaPackagePaths = PackageBuildHelpers.BuildPackageFilePath(distributionDefinition, VelleviaPackageDistributionOutputTypeBaseHelpers.GetVelleviaPackageName(targetOutput));
            return new NiPackageDistributionJob(buildQueueJobId, velleviaPackagePaths, envoy, cancellationTokenSource, progressToken);
        }

        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            // Builds a job with no envoy in the NotStarted state, with zero elapsed time and no
            // child jobs.
            return new NiPackageDistributionJob(buildQueueJobId, false, outputPath, null, buildName, JobState.NotStarted, TimeSpan.Zero, cancellationTokenSource, progressToken);
        }

        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // Recovery rebuilds the job from the parsed element with no cancellation source or
            // progress token.
            return new NiPackageDistributionJob(parsedJob.BuildQueueJobId, parsedJob.HasChild, parsedJob.OutputPath, envoy, parsedJob.BuildName, parsedJob.State, parsedJob.TotalTime, null, null);
        }
    }
}
