using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.ComponentEditor.Design
{
    internal sealed class NiPackageDistributionJob : DistributionJobBase
    {
        /// <summary>
        /// This identifier is what JobTypeIdentifier reports; changing it changes how existing jobs
        /// of this type are identified.
        /// </summary>
        public const string Identifier = "Distribution:NiPackagePartial";

        /// <summary>
        /// NiPackage build job constructor.
        /// </summary>
        /// <param name="buildQueueJobId">The build queue job id for this plugin's job.</param>
        /// <param name="outputFilePath">The path to the referenced NiPackage.</param>
        /// <param name="distributionEnvoy">The envoy of the distribution being built.</param>
        /// <param name="cancellationTokenSource">The cancellation token to be used for the job.</param>
        /// <param name="progressToken">The progress token to be used for the job.</param>
        public NiPackageDistributionJob(
            BuildQueueJobId buildQueueJobId,
            string outputFilePath,
            Envoy distributionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken) :
            base(buildQueueJobId, outputFilePath, distributionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.VelleviaPackageDistributionOutputType_DisplayName)
        {
        }

        /// <summary>
        /// NiPackage job ctor to be used for deserialization
        /// </summary>
        public NiPackageDistributionJob(BuildQueueJobId buildQueueJobId, bool hasChildJobs, string outputFilePath, Envoy distributionEnvoy, string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, distributionEnvoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, LocalizedStrings.VelleviaPackageDistributionOutputType_DisplayName)
        {
        }

        /// <inheritdoc />
        public override string JobTypeIdentifier => Identifier;
    }
}
