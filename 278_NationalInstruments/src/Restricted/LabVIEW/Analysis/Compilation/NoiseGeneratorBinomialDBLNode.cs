/*
 * Compiler node for the source-model Binomial DBL node, derived from BaseAnalysisNode and built
 * from the source node's Target. Type propagation first awaits the base implementation, then
 * passes seven terminals to the recommended-connection test: L0, L1, L3, T0, R0, L4 and R4. L1
 * appears only on the Binomial nodes here. CopyNodeInto with the protected constructor lets the
 * compiler duplicate the node under another parent without losing these checks.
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
    internal class NoiseGeneratorBinomialDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// viMethodCall contributes only its Target to the base constructor, and the rest of it is
        /// not stored.
        /// </summary>
        public NoiseGeneratorBinomialDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorBinomialDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorBinomialDBLNode(Node parentNode, NoiseGeneratorBinomialDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Builds the copy as this type so the Binomial-specific terminal tests in
        /// DoTypePropagationAsync stay in force on it.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorBinomialDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The awaited base call comes first, so a failure there ends the method before any
            // terminal test.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The seven names must match the terminal names this node actually has, because
            // GetTerminalByName resolves them as plain strings.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
