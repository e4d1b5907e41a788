/*
 * Builds G library build-queue jobs. The class is exported as an IBuildQueueJobFactory, and its
 * metadata carries the GllJob identifier so the factory can be matched to that job type. CreateJob
 * checks the envoy before building a job. The second CreateJob overload builds a job from a build
 * name alone. RecoverJobCore rebuilds a job from a parsed queue entry, passing null for the
 * cancellation token source and the progress token.
 */
namespace NationalInstruments.ComponentEditor.Design
{
    using System;
    using System.ComponentModel.Composition;
    
    using NationalInstruments.Compiler;
    using NationalInstruments.Composition;
    using NationalInstruments.ComponentEditor.Resources;
    using NationalInstruments.ComponentEditor.SourceModel;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Envoys;

    /// <summary>
    /// A job factory for the GLL subtypes
    /// </summary>
    [Export(typeof(IBuildQueueJobFactory))]
    [JobFactoryMetadata(GllJob.Identifier)]
    internal sealed class GllJobFactory : BuildQueueJobFactoryBase
    {
        /// <inheritdoc />
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            // This check runs first, so an envoy that is not a component definition fails here,
            // before its active component configuration is read below.
            if (!envoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The envoy is not a component definition envoy."), nameof(envoy));
            }

            // The subtype XmlName is compared ordinally and case-sensitively with "G Library". Any
            // other subtype is rejected, so this factory never wraps a configuration of another
            // component type.
            if (envoy.GetActiveComponentConfiguration().ComponentSubtype.XmlName != GllJob.Identifier)
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The active component configuration does not have the correct component subtype"), nameof(envoy));
            }

            // The GllJob constructor takes the job's build name from the active configuration's
            // component name, through BuildQueueJobExtension.GetBuildName.
            return new GllJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc/>
        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            // The job has no envoy and no child jobs, starts as NotStarted with zero total time,
            // and only the given build name describes it.
            return new GllJob(
                buildQueueJobId,
                false,
                outputPath,
                null,
                buildName,
                JobState.NotStarted,
                System.TimeSpan.Zero,
                cancellationTokenSource,
                progressToken);
        }

        /// <inheritdoc />
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // The envoy is allowed to be null when we recover a job from the queue
            // In that case when the envoy is loaded we need to set the envoy in the job.
            return new GllJob(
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
