/*
 * Builds installer distribution jobs and is exported under "Distribution:NiPackageInstaller", the
 * same string NiPackageInstallerDistributionJob returns as its JobTypeIdentifier. CreateJob
 * validates the envoy's definition and output type, then passes outputPath through unchanged.
 * RecoverJobCore rebuilds from a parsed record with null tokens.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using ParsedJobElement = NationalInstruments.MocCommon.Components.BuildQueue.Model.ParsedJobElement;

namespace NationalInstruments.MocCommon.Distributions.BuildQueue.Model
{
    /// <inheritdoc/>
    [ExportJobFactory("Distribution:NiPackageInstaller")]
    internal sealed partial class NiPackageInstallerDistributionJobFactory : BuildQueueJobFactoryBase
    {
#region IBuildQueueJobFactory Members

        /// <inheritdoc/>
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            var distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            // Rejecting a null definition here keeps the output-type check from dereferencing
            // null.
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, nameof(distributionDefinition));
            // Only "DistributionOutputType:NiPackageInstaller" is accepted; a plain package output
            // raises an argument error naming envoy.
            Verifier.Verify(this, j => distributionDefinition.DistributionOutput.OutputTypeIdentifier == "DistributionOutputType:NiPackageInstaller", ExceptionGenerator.ArgumentMessage, "envoy", "The distribution definition does not have the correct output type.");

            return new NiPackageInstallerDistributionJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc/>
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // Recovery skips the output-type check, trusting that the parsed record was created by
            // this factory.
            return new NiPackageInstallerDistributionJob(parsedJob, envoy, cancellationTokenSource: null, progressToken: null);
        }
#endregion
    }
}
