/*
 * Turns the source-model WaveGeneratorConfigurableArrayNode into a compiler node that adds
 * recommended-connection checks to type propagation. Construction takes the source node's Target,
 * the parent and the terminal info. CopyNodeInto clones the node under a new parent through the
 * protected copy constructor. DoTypePropagationAsync awaits the base pass and then passes thirteen
 * terminals, fetched by name, to SemanticAnalysisTools.TestRecommendedTerminalConnected one at a
 * time.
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
    internal class WaveGeneratorConfigurableArrayNode : BaseAnalysisNode
    {
        public WaveGeneratorConfigurableArrayNode(NationalInstruments.Analysis.SourceModel.WaveGeneratorConfigurableArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// All copying is left to the base constructor, since this class declares no fields of its
        /// own.
        /// </summary>
        protected WaveGeneratorConfigurableArrayNode(Node parentNode, WaveGeneratorConfigurableArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new WaveGeneratorConfigurableArrayNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting first means the checks run only after base type propagation has finished.
            // The terminals are then looked up on this instance, not on the node argument.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The list covers L0 to L4, T0 to T2, R0, R2, R4, B0 and B1. These names are fixed
            // strings rather than values read from terminalInfo, so renaming a terminal means
            // changing the matching string here.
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
        }
    }
}
