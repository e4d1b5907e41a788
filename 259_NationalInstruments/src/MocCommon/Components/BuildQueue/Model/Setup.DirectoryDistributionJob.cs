/*
 * Defines the build queue job for distributions whose output goes to a directory, along with the
 * factory that the job collection finds by the "Distribution:Directory" identifier. The factory
 * can build a fresh job from a distribution envoy after checking its output type, or a bare job
 * from a build name alone. It can also rebuild a job from a parsed backup element with the saved
 * state, total time and child flag. All the real work lives in the distribution and build queue
 * base classes.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    internal sealed class DirectoryDistributionJob : DistributionJobBase
    {
        public DirectoryDistributionJob(BuildQueueJobId buildQueueJobId, string outputFilePath,
            Envoy distributionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, outputFilePath, distributionEnvoy, cancellationTokenSource, progressToken,
                  LocalizedStrings.DirectoryDistributionOutputType_DisplayName)
        {
        }

        public DirectoryDistributionJob(BuildQueueJobId buildQueueJobId, bool hasChildJobs, string outputFilePath, Envoy distributionEnvoy, string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, distributionEnvoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, LocalizedStrings.DirectoryDistributionOutputType_DisplayName)
        {
        }

        /// <summary>
        /// This must equal the string in the factory's export attribute below. RetryJob looks up
        /// the factory by this identifier and does nothing when no factory matches.
        /// </summary>
        public override string JobTypeIdentifier => "Distribution:Directory";
    }

    [ExportJobFactory("Distribution:Directory")]
    internal sealed class DirectoryDistributionJobFactory : BuildQueueJobFactoryBase
    {
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath,
            Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            DistributionDefinition distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            // Throws when the envoy has no associated distribution definition, before the output
            // type is read on the next check.
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, "distributionDefinition");
            // Only directory-output distributions are accepted. Any other output type makes the
            // verifier raise an argument error that names the envoy parameter.
            Verifier.Verify(this,
                j => distributionDefinition.DistributionOutput.OutputTypeIdentifier == "DistributionOutputType:Directory",
                ExceptionGenerator.ArgumentMessage, "envoy", LocalizationHelpers.NotLocalized("The distribution definition does not have the correct output type."));
            return new DirectoryDistributionJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            // No envoy is attached, and the job begins as not started, with zero elapsed time and
            // no child jobs.
            return new DirectoryDistributionJob(buildQueueJobId, false, outputPath, null, buildName, JobState.NotStarted,
                TimeSpan.Zero, cancellationTokenSource, progressToken);
        }

        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // Recovered jobs get a null cancellation source and a null progress token. They carry
            // only the saved id, path, name, state, timing and child flag.
            return new DirectoryDistributionJob(parsedJob.BuildQueueJobId, parsedJob.HasChild, parsedJob.OutputPath, envoy,
                parsedJob.BuildName, parsedJob.State, parsedJob.TotalTime, null, null);
        }
    }
}
