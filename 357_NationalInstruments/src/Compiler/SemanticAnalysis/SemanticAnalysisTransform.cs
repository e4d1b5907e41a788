using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// Analyzes semantics of DFIR
    /// </summary>
    public class SemanticAnalysisTransform : IAsyncDfirTransform
    {
        private readonly ISemanticAnalysisTargetInfo _targetInfo;
        private INodeOverloadDisambiguator _overloader;
        private IMapPluginNodeTerminalAssociators _terminalAssociator;

        /// <summary>
        /// Constructor
        /// </summary>
        public SemanticAnalysisTransform(ISemanticAnalysisTargetInfo targetInfo, INodeOverloadDisambiguator overloader, IMapPluginNodeTerminalAssociators terminalAssociator)
        {
            _targetInfo = targetInfo;
            _overloader = overloader;
            _terminalAssociator = terminalAssociator;
        }

        /// <summary>
        /// Checks the signatures of type definitions behind externally visible interfaces for dependencies on incomplete APIs.
        /// </summary>
        public bool CheckTypeDefinitionSignatureDependencies
        {
            get; set; 
        }

        /// <inheritdoc />
        public async Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            try
            {
                // The analyzer is built fresh per call, so no marking state carries over between
                // roots.
                var semanticAnalysis = new SemanticAnalyzer(dfirRoot, _targetInfo, _overloader, _terminalAssociator, cancellationToken)
                {
                    CheckTypeDefinitionSignatureDependencies = CheckTypeDefinitionSignatureDependencies
                };
                // Semantic checking must finish before the thrall mapping below, which works on
                // the analyzed and decomposed diagram.
                await semanticAnalysis.CheckSemanticsAsync();

                // Perform cleanup to map plugin nodes back to thrall nodes (e.g. for inlining).
                await dfirRoot.AcceptVisitorAsync(new ThrallMapVisitor());
            }
            finally
            {
                // Clearing these in finally drops the references even when analysis throws or is
                // canceled, so this transform instance does not run a second time with them; a
                // second ExecuteAsync would hand null collaborators to a new SemanticAnalyzer.
                _overloader = null!;
                _terminalAssociator = null!;
            }
        }
    }
}
