/*
 * Compiler node for the source-model Binomial waveform node, built on BaseAnalysisNode from that
 * node's Target. Its DoTypePropagationAsync awaits the base pass and then sends ten terminals to
 * the recommended-connection test: L0, L1, L3, T0, R0, B0, B1, L4, R4 and B2. That is the Poisson
 * waveform set plus L1, and the most of any node in these files. The protected constructor and
 * CopyNodeInto carry the node, as this same type, into a new parent.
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
    internal class NoiseGeneratorBinomialWaveformNode : BaseAnalysisNode
    {
        /// <summary>
        /// Hands only viMethodCall.Target, the parent and the terminal info to the base
        /// constructor; viMethodCall itself is not kept.
        /// </summary>
        public NoiseGeneratorBinomialWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorBinomialWaveformNode viMethodCall,
            Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorBinomialWaveformNode(Node parentNode, NoiseGeneratorBinomialWaveformNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copying as this concrete class keeps the ten-terminal check on the duplicate, which a
        /// plain BaseAnalysisNode copy would not have.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorBinomialWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor,
            CompileCancellationToken cancellationToken)
        {
            // Base type propagation is awaited before the checks, so they run against its finished
            // result and are skipped if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Ten separate lookups by literal name. Adding a terminal to the recommended set means
            // adding one more line like these.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }
}
