/*
 * Compiler node for the source-model Poisson DBL node, derived from BaseAnalysisNode and
 * constructed from the source node's Target. After the base type propagation is awaited, six
 * terminals go to the recommended-connection test: L0, L3, T0, R0, L4 and R4. That is the Poisson
 * array set without B1, and the same six as the Bernoulli DBL node. The protected constructor and
 * CopyNodeInto produce copies of the same type under a new parent.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class NoiseGeneratorPoissonDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// The base constructor gets viMethodCall.Target, and the source-model object is not kept
        /// by this class.
        /// </summary>
        public NoiseGeneratorPoissonDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorPoissonDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorPoissonDBLNode(Node parentNode, NoiseGeneratorPoissonDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The copy is made as this type, so its DoTypePropagationAsync still runs these six
        /// checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorPoissonDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass must complete first; if it throws, the terminal tests are never
            // reached.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The names are passed as literal strings to GetTerminalByName, so renaming a terminal
            // requires changing the matching line here.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
