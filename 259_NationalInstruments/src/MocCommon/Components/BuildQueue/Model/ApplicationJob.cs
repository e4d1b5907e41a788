using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// A build queue job for component definitions with <see cref="ComponentSubtypes.Application" />.
    /// </summary>
    internal sealed class ApplicationJob : ComponentBuildQueueJob
    {
        /// <summary>The identifier.</summary>
        public const string Identifier = "Application";

        /// <summary>The constructor.</summary>
        /// <param name="buildQueueJobId">The build queue id to identify the job in the queue.</param>
        /// <param name="outputFilePath">The path to the folder containing the <paramref name="componentDefinitionEnvoy" />.</param>
        /// <param name="componentDefinitionEnvoy">The envoy for the component definition.</param>
        /// <param name="cancellationTokenSource">The cancellation token to observe and cancel.</param>
        /// <param name="progressToken">The progress token to use.</param>
        public ApplicationJob(
            BuildQueueJobId buildQueueJobId,
            string outputFilePath,
            Envoy componentDefinitionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(
                buildQueueJobId,
                outputFilePath,
                componentDefinitionEnvoy,
                BuildQueueJobExtension.GetBuildName(ComponentEnvoyExtensions.GetActiveComponentConfiguration(componentDefinitionEnvoy)),
                cancellationTokenSource,
                progressToken,
                LocalizedStrings.ApplicationComponentSubtype_DisplayName)
        {
        }

        /// <summary>The constructor for recovery.</summary>
        /// <param name="buildQueueJobId">The build queue id to identify the job in the queue.</param>
        /// <param name="hasChildJobs">Whether this job has associated child jobs.</param>
        /// <param name="outputFilePath">The path to the folder containing the <paramref name="componentDefinitionEnvoy" />.</param>
        /// <param name="componentDefinitionEnvoy">The envoy for the component definition.</param>
        /// <param name="buildName">The name of the build.</param>
        /// <param name="jobState">The persisted state of the job.</param>
        /// <param name="lastTotalTime">The time elapsed in seconds during each job execution.</param>
        /// <param name="cancellationTokenSource">The cancellation token to observe and cancel.</param>
        /// <param name="progressToken">The progress token to use.</param>
        public ApplicationJob(
            ParsedJobElement parsedJob,
            Envoy componentDefinitionEnvoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(
                parsedJob,
                componentDefinitionEnvoy,
                cancellationTokenSource,
                progressToken,
                LocalizedStrings.ApplicationComponentSubtype_DisplayName)
        {
        }

        /// <inheritdoc />
        public override string JobTypeIdentifier => Identifier;
    }

    /// <summary>
    /// The job factory for the <see cref="ApplicationJob" />.
    /// </summary>
    [ExportJobFactory(ApplicationJob.Identifier)]
    internal sealed class ApplicationJobFactory : BuildQueueJobFactoryBase
    {
        /// <inheritdoc />
        public override IBuildQueueJob CreateJob(
            BuildQueueJobId buildQueueJobId,
            string outputPath,
            Envoy envoy,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
        {
            // The subtype check below reads the active configuration, so the envoy kind is checked
            // first.
            if (!ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(envoy))
            {
                // Both checks report the envoy parameter and use a non-localized message.
                throw new ArgumentException(
                    NationalInstruments.Core.LocalizationHelpers.NotLocalized("The envoy is not a component definition envoy."),
                    nameof(envoy));
            }

            // The comparison is ordinal and case-sensitive against the same identifier this
            // factory is exported under. A factory picked by that key therefore only builds jobs
            // for the matching subtype.
            if (ComponentEnvoyExtensions.GetActiveComponentConfiguration(envoy).ComponentSubtype.XmlName != ApplicationJob.Identifier)
            {
                throw new ArgumentException(
                    NationalInstruments.Core.LocalizationHelpers.NotLocalized("The active component configuration does not have the correct component subtype"),
                    nameof(envoy));
            }

            // This constructor takes the build name from the envoy's active component
            // configuration, so the envoy must not be null here.
            return new ApplicationJob(
                buildQueueJobId,
                outputPath,
                envoy,
                cancellationTokenSource,
                progressToken);
        }

        /// <inheritdoc />
        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(
            BuildQueueJobId buildQueueJobId,
            string outputPath,
            string buildName,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken,
            Composition.ICompositionHost host)
        {
            // No envoy is available in this overload. The job starts with a null envoy, no child
            // jobs, NotStarted state and zero elapsed time.
            return new ApplicationJob(new ParsedJobElement(buildQueueJobId, false, false, outputPath, buildName, JobState.NotStarted, TimeSpan.Zero, DateTime.UtcNow, NationalInstruments.Core.QualifiedName.Empty, NationalInstruments.Core.QualifiedName.Empty), null, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc />
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // The persisted id, child flag, output path, build name, state and total time are
            // restored. The token source and progress token are passed as null.
            return new ApplicationJob(parsedJob, envoy, null, null);
        }
    }
}
