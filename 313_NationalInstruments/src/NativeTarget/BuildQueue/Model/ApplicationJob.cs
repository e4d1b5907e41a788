using System;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.NativeTarget.BuildQueue.Model
{
    /// <summary>
    /// An <see cref="ComponentBuildQueueJob"/> used for building Application Components
    /// </summary>
    internal sealed class ApplicationJob : ComponentBuildQueueJob
    {
        /// <summary>
        /// Identifier for this job type
        /// </summary>
        public const string Identifier = "Application";

        /// <summary>
        /// Creates a new instance of the ApplicationJob class.
        /// </summary>
        /// <param name="buildQueueJobId">ID for the job.</param>
        /// <param name="outputFilePath">build output file path for the job.</param>
        /// <param name="componentDefinitionEnvoy">Component definition envoy used to generated editable content for the export options modifier.</param>
        /// <param name="cancellationTokenSource">Cancellation token source for this build.</param>
        /// <param name="progressToken">Progress token for this build.</param>
        public ApplicationJob(BuildQueueJobId buildQueueJobId, string outputFilePath, Envoy componentDefinitionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(buildQueueJobId, outputFilePath, componentDefinitionEnvoy, BuildQueueJobExtension.GetBuildName(componentDefinitionEnvoy.GetActiveComponentConfiguration()), cancellationTokenSource, progressToken, LocalizedStrings.ApplicationComponentSubtype_DisplayName)
        {
        }

        /// <summary>
        /// Creates a new instance of the ApplicationJob class from an existing job
        /// </summary>
        /// <param name="parsedJob">Job to build the ApplicationJob from</param>
        /// <param name="componentDefinitionEnvoy">Component definition envoy used to generated editable content for the export options modifier.</param>
        /// <param name="cancellationTokenSource">Cancellation token source for this build.</param>
        /// <param name="progressToken">Progress token for this build.</param>
        public ApplicationJob(ParsedJobElement parsedJob, Envoy componentDefinitionEnvoy, CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, ProgressToken progressToken)
            : base(parsedJob, componentDefinitionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.ApplicationComponentSubtype_DisplayName)
        {
        }

        /// <inheritdoc />
        public override string JobTypeIdentifier
        {
            // The factory is exported under this same string, and the factory also compares it
            // with the active configuration's ComponentSubtype.XmlName. Changing it changes which
            // envoys the factory accepts, and which job type this class reports.
            get { return Identifier; }
        }
    }
}
