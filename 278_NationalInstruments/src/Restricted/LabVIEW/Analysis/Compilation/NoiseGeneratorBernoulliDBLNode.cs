/*
 * Compiler-side counterpart of the source-model Bernoulli DBL node, built on BaseAnalysisNode from
 * the source node's Target. Its type propagation runs the base pass and then sends six terminals
 * to the recommended-connection test: L0, L3, L4, T0, R0 and R4. These are the array node's seven
 * without B1. The copy constructor and CopyNodeInto keep copies of this same type under a new
 * parent.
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
    internal class NoiseGeneratorBernoulliDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// The base constructor receives viMethodCall.Target, and nothing else from viMethodCall is
        /// stored.
        /// </summary>
        public NoiseGeneratorBernoulliDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorBernoulliDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorBernoulliDBLNode(Node parentNode, NoiseGeneratorBernoulliDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The result is this subclass, so a copied node still runs the six-terminal test in
        /// DoTypePropagationAsync.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorBernoulliDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The tests follow the awaited base pass and see terminals as that pass leaves them;
            // if it throws, none of them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The six names are literal strings matched by GetTerminalByName, so they must stay in
            // step with this node's terminal names.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
