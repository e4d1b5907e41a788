/*
 * Represents a source-model NoiseGeneratorRichtmeyerArrayNode call as a dataflow compiler node
 * derived from BaseAnalysisNode. Construction forwards the call's Target, the parent node and the
 * terminal info. CopyNodeInto calls the protected constructor, so duplicates keep this type. Type
 * propagation awaits the base pass and then calls TestRecommendedTerminalConnected on six named
 * terminals.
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
    internal class NoiseGeneratorRichtmeyerArrayNode : BaseAnalysisNode
        {
        /// <summary>
        /// Target is the only part of viMethodCall that is used.
        /// </summary>
        public NoiseGeneratorRichtmeyerArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorRichtmeyerArrayNode(Node parentNode, NoiseGeneratorRichtmeyerArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// The copy is built as this class so that its six terminal checks carry over to the
        /// duplicate.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorRichtmeyerArrayNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting first means the checks run only after the base pass succeeds, and the
            // cancellation token is not passed beyond this call.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Of the B terminals, only B1 is checked here. Names are matched exactly on this node,
            // so renaming a terminal requires changing the string too.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
