using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.MultirateDiagram.Compiler.Core.Transforms
{
    /// <summary>
    /// Compile transforms required by the DSP Diagram MoC.
    /// </summary>
    public class SemanticAnalysisTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SemanticAnalysisTransform"/> class.
        /// </summary>
        /// <param name="targetInfo">The <see cref="ISemanticAnalysisTargetInfo"/> information with which
        /// to perform semantic analysis.</param>
        public SemanticAnalysisTransform(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The target info is stored as given and passed unchanged to the analyzer on every
            // run.
            TargetInfo = targetInfo;
        }

        /// <summary>
        /// Gets the <see cref="ISemanticAnalysisTargetInfo"/> used to perform semantic analysis.
        /// </summary>
        public ISemanticAnalysisTargetInfo TargetInfo { get; private set; }

        /// <inheritdoc/>
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Returns before any semantic checking when the plugin says to abandon the compile or
            // cancellation was requested.
            if (DspDiagramMocPlugin.ShouldAbandonCompile(dfirRoot, cancellationToken))
            {
                return;
            }

             // The only difference between this semantic analysis pass and the base Dfir class is the TargetInfo.
            await new SemanticAnalyzer(dfirRoot, TargetInfo, null, null, cancellationToken).CheckSemanticsAsync();
        }
    }
}
