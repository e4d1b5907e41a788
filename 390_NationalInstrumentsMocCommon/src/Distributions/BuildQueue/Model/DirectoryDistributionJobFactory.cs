/*
 * Builds directory distribution jobs and is exported under the "Distribution:Directory" job type
 * key. CreateJob checks the envoy's distribution definition before making a fresh job, and hands
 * the caller's output path through unchanged. RecoverJobCore rebuilds a job from a parsed job
 * record with no checks and no tokens.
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
    /// <summary>
    /// Creates IBuildQueueJob for directory distributions
    /// </summary>
    [ExportJobFactory("Distribution:Directory")]
    internal sealed partial class DirectoryDistributionJobFactory : BuildQueueJobFactoryBase
    {
        /// <inheritdoc/>
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            var distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            // A missing definition fails here with an argument error, before the next line would
            // read DistributionOutput from null.
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, "distributionDefinition");
            // Only an output type identifier exactly equal to "DistributionOutputType:Directory"
            // passes; any other raises an argument error naming envoy. The lambda ignores its
            // parameter and reads the captured definition.
            Verifier.Verify(this, j => distributionDefinition.DistributionOutput.OutputTypeIdentifier == "DistributionOutputType:Directory", ExceptionGenerator.ArgumentMessage, "envoy", "The distribution definition does not have the correct output type.");

            return new DirectoryDistributionJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc/>
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // Recovered jobs carry null cancellation and progress tokens, so the job must cope
            // without them.
            return new DirectoryDistributionJob(parsedJob, envoy, cancellationTokenSource: null, progressToken: null);
        }
    }
}
