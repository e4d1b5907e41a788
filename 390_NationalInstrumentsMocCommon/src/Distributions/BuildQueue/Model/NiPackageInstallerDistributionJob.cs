using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using ParsedJobElement = NationalInstruments.MocCommon.Components.BuildQueue.Model.ParsedJobElement;

namespace NationalInstruments.MocCommon.Distributions.BuildQueue.Model
{
    /// <summary>
    /// Build queue job representing a NiPackageInstaller-based distribution.
    /// </summary>
    internal sealed class NiPackageInstallerDistributionJob : DistributionJob
    {
#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="NiPackageInstallerDistributionJob"/> class.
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
        /// Initializes a new instance of the <see cref="NiPackageInstallerDistributionJob"/> class.
        /// </summary>
        public NiPackageInstallerDistributionJob(ParsedJobElement parsedJob,
            Envoy distributionEnvoy,
CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(parsedJob, distributionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.VelleviaPackageInstallerDistributionOutputType_DisplayName)
        {
        }
#endregion

        /// <inheritdoc/>
        public override string JobTypeIdentifier => "Distribution:NiPackageInstaller";
    }
}
