/*
 * Turns the source-model WaveGeneratorFormulaWaveformNode into a compiler node that adds
 * recommended-connection checks to type propagation. The public constructor forwards the source
 * node's Target, and CopyNodeInto clones the node under a new parent through the protected copy
 * constructor. DoTypePropagationAsync awaits the base pass, then fetches eleven terminals by name
 * and passes each to SemanticAnalysisTools.TestRecommendedTerminalConnected. The set is the
 * formula array node's set plus B2.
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
    internal class WaveGeneratorFormulaWaveformNode : BaseAnalysisNode
    {
        /// <summary>
        /// The source node contributes only its Target to the base constructor.
        /// </summary>
        public WaveGeneratorFormulaWaveformNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorFormulaWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorFormulaWaveformNode(Node parentNode, WaveGeneratorFormulaWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type keeps the eleven-terminal check, including B2, on the
            // copy.
            return new WaveGeneratorFormulaWaveformNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks start only once this awaited base pass completes. The node argument is
            // used only here, and the terminals are looked up on this instance.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The checks go in a fixed order through L0, L1, L3, L4, T0, T1, R0, R4, B0, B1 and
            // B2. These names are hard-coded rather than taken from terminalInfo.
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
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }
}
