/*
 * Compiler node for the source-model Bernoulli waveform node, built on BaseAnalysisNode from the
 * source node's Target. Copies are made through CopyNodeInto and the protected constructor, so
 * they keep this type and its checks. After the base type propagation finishes, nine terminals go
 * to the recommended-connection test. These are L0, L3, T0, R0, B0, B1, L4, R4 and B2, which is
 * the largest set among the Bernoulli nodes here.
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
    internal class NoiseGeneratorBernoulliWaveformNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only the Target of the source-model node reaches the base class; the wrapper object
        /// itself is not kept.
        /// </summary>
        public NoiseGeneratorBernoulliWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorBernoulliWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorBernoulliWaveformNode(Node parentNode, NoiseGeneratorBernoulliWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returns a new instance of this class under newParentNode, so the copy keeps the
        /// nine-terminal test override.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorBernoulliWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base pass first means the terminal tests run after base type
            // propagation, and they are skipped if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The order of these calls has no data dependency among them, and each one looks up a
            // terminal by its literal name. B0 and B2 appear only on the waveform variants in this
            // set of nodes.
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
