using System.Diagnostics.CodeAnalysis;
using JetBrains.Annotations;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.Components.BuildQueue.Model;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Distributions.BuildQueue.Model
{
    /// <summary>
    /// Represents a distribution job that outputs a directory distribution.
    /// </summary>
    [SuppressMessage(FxCopRules.NamespaceNames, FxCopRules.NamespaceNamesFxCopSa130Suppression, Justification = FxCopRules.NamespaceNamesFxCopSa130SuppressionJustification)]
    internal sealed class DirectoryDistributionJob : DistributionJob
    {
        /// <summary>
        /// Creates a new instance of the <see cref="DirectoryDistributionJob"/> class.
        /// </summary>
        /// <param name="buildQueueJobId"><see cref="BuildQueueJobId"/> for the job.</param>
        /// <param name="outputFilePath">path to destination.</param>
        /// <param name="distributionEnvoy">The envoy of the distribution definition to build.</param>
        /// <param name="cancellationTokenSource">Cancellation token that can be used to cancel the build.</param>
        /// <param name="progressToken">Used to report progress on the build job.</param>
        public DirectoryDistributionJob([JetBrains.Annotations.NotNull]BuildQueueJobId buildQueueJobId, [JetBrains.Annotations.NotNull]string outputFilePath, [JetBrains.Annotations.NotNull]Envoy distributionEnvoy,  [CanBeNull]CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, [CanBeNull] ProgressToken progressToken) :
            base(buildQueueJobId, outputFilePath, distributionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.DirectoryDistributionOutputType_DisplayName)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DirectoryDistributionJob"/> class.
        /// </summary>
        /// <param name="parsedJob">A parsed build job definition element.</param>
        /// <param name="distributionEnvoy">The envoy of the distribution definition to build.</param>
        /// <param name="cancellationTokenSource">Cancellation token that can be used to cancel the build.</param>
        /// <param name="progressToken">Used to report progress on the build job.</param>
        public DirectoryDistributionJob([JetBrains.Annotations.NotNull] ParsedJobElement parsedJob, [JetBrains.Annotations.NotNull] Envoy distributionEnvoy, [JetBrains.Annotations.NotNull] CancellationTokenSource<CompileCancellationToken> cancellationTokenSource, [CanBeNull] ProgressToken progressToken) :
            base(parsedJob, distributionEnvoy, cancellationTokenSource, progressToken, LocalizedStrings.DirectoryDistributionOutputType_DisplayName)
        {
        }

        /// <summary>
        /// Type identifier for Directory distribution job.
        /// </summary>
        public override string JobTypeIdentifier => "Distribution:Directory";
    }
}
