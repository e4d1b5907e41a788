/*
 * Creates NiPackageDistributionJob instances for the build queue under the
 * "Distribution:NiPackagePartial" identifier. CreateJob looks up the distribution definition
 * associated with the envoy and requires its output type to be the NiPackage type. It then
 * computes the package file path from that definition and discards the supplied output path.
 * Recovery goes through the base class RecoverJob, which parses the saved element and resolves the
 * envoy before calling RecoverJobCore.
 */
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.PackageBuilder;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Build queue job factory for package distribution types.
    /// </summary>
    [Export(typeof(IBuildQueueJobFactory))]
    [JobFactoryMetadata("Distribution:NiPackagePartial")]
    internal sealed class NiPackageDistributionJobFactory : BuildQueueJobFactoryBase
    {
        /// <inheritdoc/>
        public override IBuildQueueJob CreateJob(
            BuildQueueJobId buildQueueJobId,
            string outputPath,
            Envoy envoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
        {
            // The distribution definition supplies both the output type to check and the inputs
            // for the package file path.
            var distributionDefinition = envoy.GetAssociatedDistributionDefinition();
            // A missing definition is rejected before its DistributionOutput is read.
            Verifier.VerifyArgumentIsNotNull(distributionDefinition, nameof(distributionDefinition));

            // This is the definition's output settings, which hold the type identifier and the
            // package name used below.
            var nipackageOutput = distributionDefinition.DistributionOutput;
            // Fails with an argument message naming the envoy unless the output type identifier is
            // exactly "DistributionOutputType:NiPackage".
            Verifier.Verify(
                this,
                j => nipackageOutput.OutputTypeIdentifier == "DistributionOutputType:NiPackage",
                ExceptionGenerator.ArgumentMessage,
                nameof(envoy),
                LocalizationHelpers.NotLocalized("The distribution definition does not have the correct output type."));

            // The outputPath parameter is ignored; the path is derived from the definition and the
            // package name returned by GetVelleviaPackageName.
            var outputFilePath = PackageBuildHelpers.BuildPackageFilePath(
                distributionDefinition,
                nipackageOutput.GetVelleviaPackageName());

            // The job receives the computed package path, not the caller's output path.
            return new NiPackageDistributionJob(
                buildQueueJobId,
                outputFilePath,
                envoy,
                cancellationTokenSource,
                progressToken);
        }

        /// <inheritdoc/>
        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(
            BuildQueueJobId buildQueueJobId,
            string outputPath,
            string buildName,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken,
            ICompositionHost host)
        {
            // Unlike the envoy overload, this one uses the caller's output path and passes no
            // envoy, no child jobs, NotStarted and zero time.
            return new NiPackageDistributionJob(buildQueueJobId, false, outputPath, null, buildName, JobState.NotStarted, TimeSpan.Zero, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc/>
        protected override IBuildQueueJob RecoverJobCore(
            ParsedJobElement parsedJob,
            Envoy envoy)
        {
            // Restored jobs have no cancellation source or progress token, and they reuse the
            // saved output path instead of recomputing it.
            return new NiPackageDistributionJob(
                parsedJob.BuildQueueJobId,
                parsedJob.HasChild,
                parsedJob.OutputPath,
                envoy,
                parsedJob.BuildName,
                parsedJob.State,
                parsedJob.TotalTime,
                null,
                null);
        }
    }
}
