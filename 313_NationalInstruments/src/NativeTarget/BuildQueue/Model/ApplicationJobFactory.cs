/*
 * Builds ApplicationJob instances for the build queue in three ways. One uses a component
 * definition envoy whose active configuration has the Application subtype. One uses only a build
 * name and makes up a not-started parsed job element. One recovers a job from an existing parsed
 * job element. Only the envoy path checks its input and throws ArgumentException. The other two
 * pass null for the envoy, cancellation source or progress token they lack.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Composition;

namespace NationalInstruments.NativeTarget.BuildQueue.Model
{
    /// <summary>
    /// Exported factory for creating <see cref="ApplicationJob"/> objects.
    /// </summary>
    [ExportJobFactory(ApplicationJob.Identifier)]
    internal sealed class ApplicationJobFactory : BuildQueueJobFactoryBase 
    {
        /// <inheritdoc />
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            // Both checks run before the ApplicationJob constructor, which reads the envoy's
            // active component configuration to derive the build name.
            if (!envoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException($"The envoy is not a component definition envoy.", "envoy");
            }

            // The subtype's XmlName is compared by ordinal string equality with "Application", so
            // any other subtype is rejected here.
            if (envoy.GetActiveComponentConfiguration().ComponentSubtype.XmlName != ApplicationJob.Identifier)
            {
                throw new ArgumentException($"The active component configuration does not have the correct component subtype", "envoy");
            }

            return new ApplicationJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc />
        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            // The made-up job is not started, not stale and has no child. It has zero total time,
            // the current UTC time as its start and empty qualified names.
            var parsedJob = new ParsedJobElement(buildQueueJobId, isStale: false, hasChild: false,
                                                 outputPath: outputPath, buildName: buildName, state: JobState.NotStarted,
                                                 totalTime: TimeSpan.Zero, startTime: DateTime.UtcNow,
                                                 qualifiedName: QualifiedName.Empty, qualifiedNameForHintEnvoy: QualifiedName.Empty);
            // No envoy is passed, so this job carries no component definition envoy.
            return new ApplicationJob(parsedJob, null, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc />
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // A recovered job keeps the parsed element and envoy but gets no cancellation source
            // and no progress token.
            return new ApplicationJob(parsedJob, envoy, cancellationTokenSource: null, progressToken: null);
        }
    }
}
