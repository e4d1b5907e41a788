/*
 * Builds package distribution jobs and is exported under "Distribution:NiPackagePartial", the same
 * string that NiPackageDistributionJob returns as its JobTypeIdentifier. CreateJob validates the
 * envoy's distribution definition and output type, then derives the job's output file path from
 * that definition rather than from the outputPath argument. RecoverJobCore rebuilds a job from a
 * parsed record without validation and with null tokens. Keep the export key and the job's
 * identifier in step when renaming either.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Distributions.DistributionBuild;
using NationalInstruments.MocCommon.Distributions.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using ParsedJobElement = NationalInstruments.MocCommon.Components.BuildQueue.Model.ParsedJobElement;

namespace NationalInstruments.MocCommon.Distributions.BuildQueue.Model
{
    /// <summary>
    /// Creates IBuildQueueJob for nipackage-based distributions
    /// </summary>
    [ExportJobFactory("Distribution:NiPackagePartial")]
    internal sealed partial class NiPackageDistributionJobFactory : BuildQueueJobFactoryBase
    {
#region IBuildQueueJobFactory Members

        /// <inheritdoc/>
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            var distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            // Null is rejected here, before DistributionOutput is read on the next line.
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, nameof(distributionDefinition));

            // The output is held in a local because both the type check and the package name
            // lookup below read it.
            var distributionOutput = distributionDefinition.DistributionOutput;
            // The accepted output type is "DistributionOutputType:NiPackage", a different string
            // from the job type key; any other output type raises an argument error naming envoy.
            Verifier.Verify(this, j => distributionOutput.OutputTypeIdentifier == "DistributionOutputType:NiPackage", ExceptionGenerator.ArgumentMessage, "envoy", "The distribution definition does not have the correct output type.");

            // The file path handed to the job comes from the definition together with the package
            // name taken from its output, so two builds of the same definition resolve to the same
            // computed path whatever outputPath was given.
            var outputFilePath = PackageBuildHelpers.BuildPackageFilePath(distributionDefinition, VelleviaDistributionOutputTypeHelpers.GetVelleviaPackageName(distributionOutput));

            return new NiPackageDistributionJob(buildQueueJobId, outputFilePath, envoy, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc/>
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // Recovery passes the parsed record straight through, reusing whatever path it holds
            // instead of recomputing one.
            return new NiPackageDistributionJob(parsedJob, envoy, cancellationTokenSource: null, progressToken: null);
        }
#endregion
    }
}
