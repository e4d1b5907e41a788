/*
 * Turns the source-model WaveGeneratorConfigurableWaveformNode into a compiler node that adds
 * recommended-connection checks to type propagation. The public constructor forwards the source
 * node's Target, and CopyNodeInto clones the node under a new parent through the protected copy
 * constructor. DoTypePropagationAsync awaits the base pass, then fetches fourteen terminals by
 * name and passes each to SemanticAnalysisTools.TestRecommendedTerminalConnected. Of the
 * configurable nodes this one checks the most terminals: the configurable array node's set plus
 * B2.
 */
#pragma warning disable 436
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using SourceModel = NationalInstruments.Analysis.SourceModel;
using Microsoft.CSharp;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    [ComVisible(false)]
    internal class WaveGeneratorConfigurableWaveformNode : BaseAnalysisNode
    {
        /// <summary>
        /// The source node contributes only its Target to the base constructor, and the source node
        /// is not kept.
        /// </summary>
        public WaveGeneratorConfigurableWaveformNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorConfigurableWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorConfigurableWaveformNode(Node parentNode, WaveGeneratorConfigurableWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type keeps the fourteen-terminal check on the copy.
            return new WaveGeneratorConfigurableWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting this call means the checks run only after base type propagation has
            // finished. The node argument is used only here.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The checks go in a fixed order through L0 to L4, T0 to T2, R0, R2, R4, B0, B1 and
            // B2. The names are string literals, so they must match the terminal names exactly.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }
}
