/*
 * Turns the source-model WaveGeneratorFormulaDBLNode into a compiler node that adds
 * recommended-connection checks after base type propagation. The public constructor forwards the
 * source node's Target, and CopyNodeInto clones the node under a new parent through the protected
 * copy constructor. DoTypePropagationAsync awaits the base pass and then passes nine named
 * terminals to SemanticAnalysisTools.TestRecommendedTerminalConnected. This is the formula array
 * node's set without B1.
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
    internal class WaveGeneratorFormulaDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only the source node's Target is passed on, and this class does not keep the source
        /// node.
        /// </summary>
        public WaveGeneratorFormulaDBLNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorFormulaDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorFormulaDBLNode(Node parentNode, WaveGeneratorFormulaDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Building this concrete type keeps the nine-terminal check on the copy.
            return new WaveGeneratorFormulaDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting this call means the checks below see the node only after base type
            // propagation has finished.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The nine names are L0, L1, L3, L4, T0, T1, R0, R4 and B0. They are string literals,
            // so renaming a terminal needs a matching edit here.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
