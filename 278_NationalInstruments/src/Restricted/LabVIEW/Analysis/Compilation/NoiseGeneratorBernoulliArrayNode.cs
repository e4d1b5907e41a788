/*
 * Turns a source-model Bernoulli array node into a compiler node derived from BaseAnalysisNode,
 * built from that node's Target, and adds a check on seven terminals to type propagation. The
 * public constructor builds the node from the source model. CopyNodeInto and the protected
 * constructor make copies under a new parent. DoTypePropagationAsync runs the base pass first,
 * then passes the terminals L0, L3, L4, T0, R0, R4 and B1 to the recommended-connection test.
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
    internal class NoiseGeneratorBernoulliArrayNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only viMethodCall.Target is handed to the base constructor, and the source-model object
        /// itself is not kept by this class.
        /// </summary>
        public NoiseGeneratorBernoulliArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorBernoulliArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorBernoulliArrayNode(Node parentNode, NoiseGeneratorBernoulliArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creating this concrete type keeps the override below on the copy, because a copy made as
        /// a plain BaseAnalysisNode would skip these terminal tests.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorBernoulliArrayNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited first, so the tests run only after it completes and never
            // run if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Terminals are looked up by literal name, so renaming a terminal on this node means
            // editing these strings to match.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
    }
}
