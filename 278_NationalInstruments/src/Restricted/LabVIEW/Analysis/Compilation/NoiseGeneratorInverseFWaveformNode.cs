/*
 * Brings a source-model NoiseGeneratorInverseFWaveformNode call into the dataflow compiler as a
 * BaseAnalysisNode subclass. The call's Target, the parent node and the terminal info go to the
 * base constructor. To duplicate the node, CopyNodeInto calls the protected copy constructor, so
 * the new node keeps this type. During type propagation the base pass completes first, and then
 * eleven named terminals are each passed to TestRecommendedTerminalConnected.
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
    internal class NoiseGeneratorInverseFWaveformNode : BaseAnalysisNode
        {
        /// <summary>
        /// Only the Target of the source call is forwarded; the class adds no fields of its own.
        /// </summary>
        public NoiseGeneratorInverseFWaveformNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorInverseFWaveformNode(Node parentNode, NoiseGeneratorInverseFWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Returning this subclass keeps the eleven terminal checks on copies; a copy of any other
        /// type would not run this override.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorInverseFWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass must finish before the checks, and an exception or cancellation here
            // leaves all eleven checks unrun.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // This is the longest list in the family: L0 to L3, T0, R0, B0 to B2, L4 and R4. Each
            // name is resolved on this node by exact match and checked on its own.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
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
