/*
 * Turns a source-model Poisson array node into a BaseAnalysisNode built from the source node's
 * Target, with copy support through CopyNodeInto. Type propagation awaits the base implementation
 * and then passes seven terminals to the recommended-connection test: L0, L3, T0, R0, B1, L4 and
 * R4. This is the same set as the Bernoulli array node, listed in a different order.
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
    internal class NoiseGeneratorPoissonArrayNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only the Target of viMethodCall is passed on to the base class, and nothing else from it
        /// is stored.
        /// </summary>
        public NoiseGeneratorPoissonArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorPoissonArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorPoissonArrayNode(Node parentNode, NoiseGeneratorPoissonArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Builds the duplicate as this subclass through the protected constructor, so it keeps the
        /// Poisson array terminal tests.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorPoissonArrayNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The tests below wait for the base pass to finish and never run if that awaited call
            // throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Each name is matched as a literal string, so these lines must be kept in step with
            // the terminals the node defines.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
