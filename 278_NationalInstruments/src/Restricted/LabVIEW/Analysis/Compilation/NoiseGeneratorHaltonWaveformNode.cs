/*
 * Adapts a source-model NoiseGeneratorHaltonWaveformNode call into a dataflow compiler node
 * derived from BaseAnalysisNode. The public constructor passes the call's Target, the parent node
 * and the terminal info to the base. The protected constructor and CopyNodeInto work as a pair, so
 * a duplicated graph gets this same type. Type propagation runs the base pass first and then
 * checks eight named terminals with TestRecommendedTerminalConnected.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class NoiseGeneratorHaltonWaveformNode : BaseAnalysisNode
        {
        /// <summary>
        /// Only viMethodCall.Target is passed on, and this class keeps no other state from the
        /// call.
        /// </summary>
        public NoiseGeneratorHaltonWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorHaltonWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorHaltonWaveformNode(Node parentNode, NoiseGeneratorHaltonWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Building a copy of this concrete type keeps the terminal checks below on every
            // duplicate.
            return new NoiseGeneratorHaltonWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited before any check, so an exception or cancellation there
            // skips all eight checks; the token is used only by this call.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Each name is looked up on this node, so it must match a terminal name exactly; the
            // checks run one after another in the listed order.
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
