/*
 * Creates ApplicationJob instances for the build queue. It is exported under the "Application" job
 * identifier. CreateJob validates the envoy before building a fresh job. RecoverJobCore is reached
 * through the base class RecoverJob after it has parsed the saved job and resolved its envoy. The
 * remaining overload builds a not-started job from a build name alone.
 */
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Build queue job factory for the component application
    /// </summary>
    [Export(typeof(IBuildQueueJobFactory))]
    [JobFactoryMetadata(ApplicationJob.Identifier)]
    internal sealed class ApplicationJobFactory : BuildQueueJobFactoryBase
    {
        /// <inheritdoc/>
        public override IBuildQueueJob CreateJob(
            BuildQueueJobId buildQueueJobId,
            string outputPath,
            Envoy envoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
        {
            // Rejects any envoy that does not refer to a component definition, since the job
            // constructor reads the active component configuration from it.
            if (!envoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The envoy is not a component definition envoy."), nameof(envoy));
            }

            // The subtype must match exactly. For example, a configuration whose subtype XmlName
            // is anything other than "Application" throws here rather than producing a mislabelled
            // job.
            if (envoy.GetActiveComponentConfiguration().ComponentSubtype.XmlName != ApplicationJob.Identifier)
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The active component configuration does not have the correct component subtype"), nameof(envoy));
            }

            // The output path is used as given, and the build name comes from the envoy inside the
            // job constructor.
            return new ApplicationJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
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
            // Creates a job with no envoy, no child jobs, the NotStarted state and zero elapsed
            // time. The host argument is not used.
            return new ApplicationJob(buildQueueJobId, false, outputPath, null, buildName, JobState.NotStarted, TimeSpan.Zero, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc/>
        protected override IBuildQueueJob RecoverJobCore(
            ParsedJobElement parsedJob,
            Envoy envoy)
        {
            // Recovered jobs get no cancellation source or progress token. They keep the saved
            // state and total time from the parsed element.
            return new ApplicationJob(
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
