/*
 * Turns the source-model WaveGeneratorFormulaArrayNode into a compiler node that adds
 * recommended-connection checks to type propagation. The public constructor forwards the source
 * node's Target, and CopyNodeInto clones the node under a new parent through the protected copy
 * constructor. DoTypePropagationAsync awaits the base pass and then passes ten named terminals to
 * SemanticAnalysisTools.TestRecommendedTerminalConnected. Unlike the configurable nodes, no
 * terminal named L2, T2 or R2 is checked.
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
    internal class WaveGeneratorFormulaArrayNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only the source node's Target reaches the base constructor.
        /// </summary>
        public WaveGeneratorFormulaArrayNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorFormulaArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorFormulaArrayNode(Node parentNode, WaveGeneratorFormulaArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type keeps these terminal checks on the copy.
            return new WaveGeneratorFormulaArrayNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks start only after this awaited base pass has completed, and the terminals
            // are looked up on this instance.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The ten names are L0, L1, L3, L4, T0, T1, R0, R4, B0 and B1. They are hard-coded
            // rather than read from terminalInfo.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
