/*
 * Turns the source-model WaveGeneratorConfigurableDBLNode into a compiler node that adds
 * recommended-connection checks after base type propagation. The public constructor forwards the
 * source node's Target, and CopyNodeInto clones the node under a new parent through the protected
 * copy constructor. DoTypePropagationAsync awaits the base pass and then passes twelve named
 * terminals to SemanticAnalysisTools.TestRecommendedTerminalConnected. The set matches the
 * configurable array node's set, except that B1 is not checked.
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
    internal class WaveGeneratorConfigurableDBLNode : BaseAnalysisNode
    {
        /// <summary>
        /// Only the source node's Target is passed on, and this class does not store the source
        /// node.
        /// </summary>
        public WaveGeneratorConfigurableDBLNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorConfigurableDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected WaveGeneratorConfigurableDBLNode(Node parentNode, WaveGeneratorConfigurableDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Building this concrete type keeps this class's terminal list on the copy.
            return new WaveGeneratorConfigurableDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks below begin only once this awaited base pass has completed.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Twelve names are checked: L0 to L4, T0 to T2, R0, R2, R4 and B0. The list is
            // hard-coded, so a renamed terminal must be renamed here too.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
