/*
 * Creates and recovers build queue jobs for the "G Library" component subtype, and every path
 * returns a LibraryJob. The envoy-based CreateJob checks the envoy twice before it builds a job.
 * First the envoy must be a component definition, and then its active configuration's subtype XML
 * name must be exactly "G Library". Either failure throws ArgumentException. The obsolete overload
 * builds a job from a build name with no envoy, and RecoverJobCore rebuilds a job from a parsed
 * job element.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.MocCommon.Components.SourceModel;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    [ExportJobFactory("G Library")]
    internal sealed class GllJobFactory : BuildQueueJobFactoryBase
    {
        /// <inheritdoc />
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            if (!ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(envoy))
            {
                throw new ArgumentException("The envoy is not a component definition envoy.", nameof(envoy));
            }

            // The string comparison is ordinal and case-sensitive, so a subtype named "g library"
            // is rejected. The literal matches the key passed to the ExportJobFactory attribute on
            // the class.
            if (ComponentEnvoyExtensions.GetActiveComponentConfiguration(envoy).ComponentSubtype.XmlName != "G Library")
            {
                throw new ArgumentException($"The active component configuration does not have the correct component subtype", nameof(envoy));
            }

            return new LibraryJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc />
        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            // The job element is made up on the spot: not started, zero elapsed time, the current
            // UTC time and empty qualified names. The envoy passed to the job is null.
            return new LibraryJob(new ParsedJobElement(buildQueueJobId, false, false, outputPath, buildName, JobState.NotStarted, TimeSpan.Zero, DateTime.UtcNow, QualifiedName.Empty, QualifiedName.Empty), null, cancellationTokenSource, progressToken);
        }

        /// <inheritdoc />
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // A recovered job gets neither a cancellation token source nor a progress token.
            return new LibraryJob(parsedJob, envoy, null, null);
        }
    }
}
