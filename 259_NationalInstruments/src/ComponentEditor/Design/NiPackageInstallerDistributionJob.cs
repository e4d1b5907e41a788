/*
 * Defines a build-queue job for the package installer distribution output. It passes every
 * argument to DistributionJobBase, together with a fixed localized display name. The first
 * constructor takes the arguments for a new job. The second also takes the child-job flag, build
 * name, state and last total time, and the factory's recovery path and obsolete overload use it.
 * JobTypeIdentifier reports Identifier.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    internal sealed class NiPackageInstallerDistributionJob : DistributionJobBase
    {
        /// <summary>
        /// The factory's JobFactoryMetadata uses this same string, which is how that factory is
        /// matched to this job type.
        /// </summary>
        public const string Identifier = "Distribution:NiPackageInstaller";

        public NiPackageInstallerDistributionJob(BuildQueueJobId buildQueueJobId, string outputFilePath,
            Envoy distributionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(
                buildQueueJobId, outputFilePath, distributionEnvoy, cancellationTokenSource, progressToken,
                LocalizedStrings.VelleviaPackageInstallerDistributionOutputType_DisplayName)
        {
        }

        public NiPackageInstallerDistributionJob(BuildQueueJobId buildQueueJobId,
            bool hasChildJobs,
            string outputFilePath,
            Envoy distributionEnvoy,
            string buildName,
            JobState jobState,
            TimeSpan lastTotalTime,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, distributionEnvoy, buildName, jobState, lastTotalTime,
                cancellationTokenSource, progressToken,
                LocalizedStrings.VelleviaPackageInstallerDistributionOutputType_DisplayName)
        {
        }

        public override string JobTypeIdentifier => Identifier;
    }
}
