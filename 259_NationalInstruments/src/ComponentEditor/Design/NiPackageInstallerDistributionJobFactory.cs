/*
 * Exported as an IBuildQueueJobFactory and tagged with the job's Identifier, this factory builds
 * NiPackageInstallerDistributionJob instances in three ways. CreateJob for an envoy first checks
 * that the envoy has an associated distribution definition whose output type is
 * "DistributionOutputType:NiPackageInstaller", and only then makes a new job. The obsolete
 * overload makes a job with no envoy, no child jobs, NotStarted state and zero elapsed time.
 * RecoverJobCore rebuilds a job from a parsed saved element.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.Design
{
    [Export(typeof(IBuildQueueJobFactory))]
    [JobFactoryMetadata(NiPackageInstallerDistributionJob.Identifier)]
    internal sealed class
        NiPackageInstallerDistributionJobFactory : BuildQueueJobFactoryBase
    {
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId,
            string outputPath,
            Envoy envoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
        {
            var distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            // A missing definition is rejected here, before the output type check reads
            // distributionDefinition.DistributionOutput.
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, "distributionDefinition");
            // The lambda ignores its argument j and only compares the output type identifier. A
            // mismatch is reported as an argument error against "envoy", with a non-localized
            // message.
            Verifier.Verify(this,
                    j =>
                        distributionDefinition.DistributionOutput.OutputTypeIdentifier ==
                        "DistributionOutputType:NiPackageInstaller",
                    ExceptionGenerator.ArgumentMessage, "envoy",
                    LocalizationHelpers
                        .NotLocalized("The distribution definition does not have the correct output type."));

            return new NiPackageInstallerDistributionJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource,
                progressToken);
        }

        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId,
            string outputPath,
            string buildName,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken,
            ICompositionHost host)
        {
            return new NiPackageInstallerDistributionJob(buildQueueJobId, false,
                outputPath, null, buildName, JobState.NotStarted, TimeSpan.Zero,
                cancellationTokenSource,
                progressToken);
        }

        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // The id, child flag, path, build name, state and total time come from the parsed
            // element. Null is passed for both the cancellation source and the progress token.
            return new NiPackageInstallerDistributionJob(parsedJob.BuildQueueJobId, parsedJob.HasChild,
                parsedJob.OutputPath,
                envoy,
                parsedJob.BuildName, parsedJob.State, parsedJob.TotalTime, null, null);
        }
    }
}
