/*
 * Defines the build queue job for library components and two exported factories that create it,
 * one keyed "Source" and one keyed "G Library". Both factories check the envoy before building a
 * new job, offer an obsolete overload that makes a job with no envoy in the NotStarted state, and
 * rebuild jobs from parsed XML on recovery. The job reports its type identifier from the envoy's
 * active component configuration, and JobList uses that identifier to pick the factory that
 * serializes it.
 */
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System;

namespace NationalInstruments.MocCommon.Components.BuildQueue.Model
{
    internal sealed class LibraryJob : ComponentBuildQueueJob
    {
        public const string GllJobIdentifier = @"G Library";
        public const string LibraryJobIdentifier = @"Source";

        /// <summary>
        /// Yields "Source" only when the envoy's active configuration has a
        /// SourceLibraryComponentSubtype; any other subtype, or a null envoy, yields "G Library".
        /// </summary>
        public override string JobTypeIdentifier => AssociatedEnvoy?.GetActiveComponentConfiguration().ComponentSubtype is SourceLibraryComponentSubtype ? LibraryJobIdentifier : GllJobIdentifier;

        /// <summary>
        /// Takes the build name and the subtype display name from the envoy's active configuration,
        /// so the envoy must not be null here.
        /// </summary>
        public LibraryJob(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy componentDefinitionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, outputFilePath, componentDefinitionEnvoy, componentDefinitionEnvoy.GetActiveComponentConfiguration().GetBuildName(), cancellationTokenSource, progressToken, GetComponentSubtypeDisplayName(componentDefinitionEnvoy))
        {
        }

        /// <summary>
        /// The build name, state, last total time and child flag come from the caller instead of
        /// the envoy, as the recovery and obsolete factory paths need.
        /// </summary>
        public LibraryJob(BuildQueueJobId buildQueueJobId, bool hasChildJobs, string outputFilePath, Envoy componentDefinitionEnvoy, string buildName, JobState jobState, TimeSpan lastTotalTime, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, hasChildJobs, outputFilePath, componentDefinitionEnvoy, buildName, jobState, lastTotalTime, cancellationTokenSource, progressToken, GetComponentSubtypeDisplayName(componentDefinitionEnvoy))
        {
        }

        /// <summary>
        /// A null envoy, as passed by the obsolete factory overloads, falls back to the display
        /// name of a new GLibraryComponentSubtype.
        /// </summary>
        private static string GetComponentSubtypeDisplayName(Envoy componentDefinitionEnvoy)
        {
            return componentDefinitionEnvoy == null ? new GLibraryComponentSubtype().DisplayName : componentDefinitionEnvoy.GetActiveComponentConfiguration().ComponentSubtype.DisplayName;
        }
    }

    /// <summary>
    /// Registered under "Source" and tagged with part metadata naming a feature toggle; apart from
    /// that key, that metadata and its subtype check it matches GllJobFactory.
    /// </summary>
    [ExportJobFactory(LibraryJob.LibraryJobIdentifier)]
    [System.ComponentModel.Composition.PartMetadata("RequiredFeatureToggle", "ComponentEditor.FeatureToggle.TreatSourceLibrariesAsGlls")]
    internal sealed class LibraryJobFactory : BuildQueueJobFactoryBase
    {
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            // Rejects envoys that are not component definitions, then requires the active
            // subtype's XmlName to equal this factory's key, throwing ArgumentException in either
            // case.
            if (!envoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The envoy is not a component definition envoy."), nameof(envoy));
            }
            else if (envoy.GetActiveComponentConfiguration().ComponentSubtype.XmlName != LibraryJob.LibraryJobIdentifier)
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The active component configuration does not have the correct component subtype"), nameof(envoy));
            }

            return new LibraryJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            return new LibraryJob(buildQueueJobId, false, outputPath, null, buildName, JobState.NotStarted, TimeSpan.Zero, cancellationTokenSource, progressToken);
        }

        /// <summary>
        /// Recovered jobs get no cancellation source or progress token; every other value comes
        /// from the parsed job element.
        /// </summary>
        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            return new LibraryJob(parsedJob.BuildQueueJobId, parsedJob.HasChild, parsedJob.OutputPath, envoy, parsedJob.BuildName, parsedJob.State, parsedJob.TotalTime, null, null);
        }
    }

    [ExportJobFactory(LibraryJob.GllJobIdentifier)]
    internal sealed class GllJobFactory : BuildQueueJobFactoryBase
    {
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, Envoy envoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
        {
            if (!envoy.IsComponentDefinitionEnvoy())
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The envoy is not a component definition envoy."), nameof(envoy));
            }
            else if (envoy.GetActiveComponentConfiguration().ComponentSubtype.XmlName != LibraryJob.GllJobIdentifier)
            {
                throw new ArgumentException(LocalizationHelpers.NotLocalized("The active component configuration does not have the correct component subtype"), nameof(envoy));
            }

            return new LibraryJob(buildQueueJobId, outputPath, envoy, cancellationTokenSource, progressToken);
        }

        [Obsolete("This constructor should be removed.")]
        public override IBuildQueueJob CreateJob(BuildQueueJobId buildQueueJobId, string outputPath, string buildName, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken, ICompositionHost host)
        {
            return new LibraryJob(buildQueueJobId, false, outputPath, null, buildName, JobState.NotStarted, TimeSpan.Zero, cancellationTokenSource, progressToken);
        }

        protected override IBuildQueueJob RecoverJobCore(ParsedJobElement parsedJob, Envoy envoy)
        {
            return new LibraryJob(parsedJob.BuildQueueJobId, parsedJob.HasChild, parsedJob.OutputPath, envoy, parsedJob.BuildName, parsedJob.State, parsedJob.TotalTime, null, null);
        }
    }
}
