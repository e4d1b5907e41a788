/*
 * Turns a source-model NoiseGeneratorRichtmeyerWaveformNode call into a dataflow compiler node
 * built on BaseAnalysisNode, using the call's Target, the parent node and the terminal info.
 * CopyNodeInto and the protected constructor work together to duplicate the node as this type.
 * Type propagation awaits the base pass and then runs TestRecommendedTerminalConnected on eight
 * named terminals.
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
    internal class NoiseGeneratorRichtmeyerWaveformNode : BaseAnalysisNode
        {
        /// <summary>
        /// Only Target is taken from the source call and passed to the base.
        /// </summary>
        public NoiseGeneratorRichtmeyerWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorRichtmeyerWaveformNode(Node parentNode, NoiseGeneratorRichtmeyerWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This override keeps copies as this concrete type, so a duplicated graph still checks all
        /// eight terminals.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorRichtmeyerWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Every check waits for the base pass to finish, and an exception or cancellation from
            // it leaves all eight unrun; the token is used only here.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The list is L3, T0, R0, B0, B1, L4, R4 and B2, and each name must exactly match a
            // terminal on this node. To change which terminals are recommended, edit these lines.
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
