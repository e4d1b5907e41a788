using System;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    /// <summary>
    /// Library build job. The queue finds its factory by matching the job type identifier against
    /// the LibraryJobFactory export.
    /// </summary>
    internal sealed class LibraryJob : ComponentBuildQueueJob
    {
        /// <summary>
        /// This value does two jobs: it is the MEF export key for LibraryJobFactory, and CreateJob
        /// compares it with the subtype's XmlName. If it changes, both matches change with it.
        /// </summary>
        public const string LibraryJobIdentifier = "G Library";

        /// <summary>
        /// Returns a string that identifies this job.
        /// </summary>
        public override string JobTypeIdentifier
        {
            // The value is the same for every instance, so recovered jobs resolve to the same
            // factory as new ones.
            get { return LibraryJobIdentifier; }
        }

        /// <summary>
        /// Creates a library job.
        /// </summary>
        public LibraryJob(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy componentDefinitionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, outputFilePath, componentDefinitionEnvoy, BuildQueueJobExtension.GetBuildName(ComponentEnvoyExtensions.GetActiveComponentConfiguration(componentDefinitionEnvoy)), cancellationTokenSource, progressToken, GetComponentSubtypeDisplayName(componentDefinitionEnvoy))
        {
        }

        /// <summary>
        /// Used by <see cref="LibraryJobFactory"/> when recovering jobs.
        /// </summary>
        /// <param name="parsedJob">Describes the parsed job.</param>
        /// <param name="componentDefinitionEnvoy">The envoy of the component definition being built.</param>
        /// <param name="cancellationTokenSource">The cancellation token whose source should cancel this job.</param>
        /// <param name="progressToken">The token used to communicate the progress of this job.</param>
        public LibraryJob(ParsedJobElement parsedJob, Envoy componentDefinitionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(parsedJob, componentDefinitionEnvoy, cancellationTokenSource, progressToken, GetComponentSubtypeDisplayName(componentDefinitionEnvoy))
        {
        }

        /// <summary>
        /// Falls back to the shared LibraryComponentSubtype when there is no active configuration
        /// or it has no subtype. If the envoy itself is null, there is no subtype and null is returned.
        /// </summary>
        private static string GetComponentSubtypeDisplayName(Envoy componentDefinitionEnvoy)
        {
            // The ?. operators cover a missing configuration or subtype. The ?? right side only
            // runs when one of them is null.
            return (componentDefinitionEnvoy?.GetActiveComponentConfiguration()?.ComponentSubtype ?? componentDefinitionEnvoy?.Host.GetSharedExportedValue<LibraryComponentSubtype>())?.DisplayName;
        }
    }

    /// <summary>
    /// Creates LibraryJobs.
    /// </summary>
    [ExportJobFactory(LibraryJob.LibraryJobIdentifier)]
    internal sealed class LibraryJobFactory : BuildQueueJobFactoryBase
    {
        /// <summary>
        /// Creates a new <see cref="LibraryJob"/>
        /// </summary>
        /// <param name="buildQueueJobId">The job Id.</param>
        /// <param name="outputPath">The path to the output file. This file may not yet exist.</param>
        /// <param name="envoy">The representation of the envoy.</param>
        /// <param name="cancellationTokenSource">Used to cancel the build process.</param>
        /// <param name="progressToken">The container that can be used to report progress.</param>
        /// <returns>The instance of the job.</returns>
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            // Envoy checks come before construction. The LibraryJob constructor reads the active
            // configuration, and a mismatched subtype would build a library job for something that
            // is not a library.
            if (!ComponentEnvoyExtensions.IsComponentDefinitionEnvoy(envoy))
            {
                throw new ArgumentException("The envoy is not a component definition envoy.", nameof(envoy));
            }
            // This is an ordinal, case-sensitive string comparison. The subtype's XmlName must
            // equal "G Library" exactly.
            if (ComponentEnvoyExtensions.GetActiveComponentConfiguration(envoy).ComponentSubtype.XmlName != LibraryJob.LibraryJobIdentifier)
            {
                throw new ArgumentException("The active component configuration does not have the correct component subtype", nameof(envoy));
            }
            // The paramter outputPath must not be derived from the envoy at this point because resolving the resource
            // moniker will take more work than is needed at this point.
            return new LibraryJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        /// <summary>
        /// Creates a new <see cref="LibraryJob"/>
        /// </summary>
        /// <param name="buildQueueJobId">The job Id.</param>
        /// <param name="outputPath">The path to the output file. This file may not yet exist.</param>
        /// <param name="buildName">The name of the build name.</param>
        /// <param name="cancellationTokenSource">Used to cancel the build process.</param>
        /// <param name="progressToken">The container that can be used to report progress.</param>
        /// <param name="host">The engine.</param>
        /// <returns>The instance of the job.</returns>
        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, NationalInstruments.Composition.ICompositionHost host)
        {
            // No envoy is given, so GetComponentSubtypeDisplayName is passed null. The parsed
            // element starts the job as NotStarted, with zero duration, the current UTC time and
            // empty qualified names.
            return new LibraryJob(new ParsedJobElement(buildQueueJobId, false, false, outputPath, buildName, JobState.NotStarted, TimeSpan.Zero, DateTime.UtcNow, QualifiedName.Empty, QualifiedName.Empty), null, cancellationTokenSource, progressToken);
        }

        /// <summary>
        /// Called when recovering a library.
        /// </summary>
        /// <param name="parsedJob">The build queue job information.</param>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The library job.</returns>
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            // A recovered job has no cancellation source and no progress token. Both are passed as
            // null.
            return new LibraryJob(parsedJob, envoy, null, null);
        }
    }
}
