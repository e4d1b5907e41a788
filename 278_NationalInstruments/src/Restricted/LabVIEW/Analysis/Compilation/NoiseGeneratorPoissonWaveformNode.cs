/*
 * Compiler node for the source-model Poisson waveform node, built on BaseAnalysisNode from that
 * node's Target. After the base type propagation is awaited, it passes nine terminals to the
 * recommended-connection test: L0, L3, T0, R0, B0, B1, L4, R4 and B2. This matches the Bernoulli
 * waveform node's set in the same order. CopyNodeInto uses the protected constructor so that
 * copies keep this type and these checks.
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
    internal class NoiseGeneratorPoissonWaveformNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base constructor, and the source-model wrapper is
        /// not held afterwards.
        /// </summary>
        public NoiseGeneratorPoissonWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorPoissonWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorPoissonWaveformNode(Node parentNode, NoiseGeneratorPoissonWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returning an instance of this class keeps the nine-terminal override active on copies
        /// placed under newParentNode.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorPoissonWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base call first puts the tests after base type propagation, and none of
            // them run if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Nine lookups by literal name; B0 and B2 are tested here, as on the other waveform
            // nodes, but on none of the array or DBL nodes.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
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
