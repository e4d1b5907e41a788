/*
 * Defines the build queue job for a component whose active configuration has the application
 * subtype. It adds no build behaviour of its own: both constructors forward to
 * ComponentBuildQueueJob with the localized application subtype display name, and the job reports
 * "Application" as its type identifier. The first constructor is for a fresh job and reads the
 * build name from the envoy. The second restores a job from saved build name, state, child-job
 * flag and elapsed time.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Sealed, so the only variation between job kinds comes from the constructor arguments passed
    /// to the base class.
    /// </summary>
    internal sealed class ApplicationJob : ComponentBuildQueueJob
    {
        /// <summary>
        /// The factory uses this same value as its export metadata key and as the component subtype
        /// XmlName it requires.
        /// </summary>
        public const string Identifier = "Application";

        /// <summary>
        /// Builds a fresh job. The build name is read from the envoy's active component
        /// configuration when the job is constructed.
        /// </summary>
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
                componentDefinitionEnvoy.GetActiveComponentConfiguration().GetBuildName(),
                cancellationTokenSource,
                progressToken,
                LocalizedStrings.ApplicationComponentSubtype_DisplayName)
        {
        }

        /// <summary>
        /// Rebuilds a job from saved values, so the build name, state and elapsed time are taken as
        /// given rather than derived from the envoy.
        /// </summary>
        public ApplicationJob(
            BuildQueueJobId buildQueueJobId,
            bool hasChildJobs,
            string outputFilePath,
            Envoy componentDefinitionEnvoy,
            string buildName,
            JobState jobState,
            TimeSpan lastTotalTime,
            CancellationTokenSource<CompileCancellationToken> cancellationTokenSource,
            ProgressToken progressToken)
            : base(
                buildQueueJobId,
                hasChildJobs,
                outputFilePath,
                componentDefinitionEnvoy,
                buildName,
                jobState,
                lastTotalTime,
                cancellationTokenSource,
                progressToken,
                LocalizedStrings.ApplicationComponentSubtype_DisplayName)
        {
        }

        /// <inheritdoc/>
        public override string JobTypeIdentifier => Identifier;
    }
}
