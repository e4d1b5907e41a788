/*
 * Compiler node for the sine pattern generator in its array form. Construction passes the
 * source-model call's Target to the base, and copying recreates the same subclass so the override
 * survives. During type propagation it awaits the base pass and then checks seven named terminals
 * with TestRecommendedTerminalConnected.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
#pragma warning disable 618
    internal class PatternGeneratorSineArrayNode:BaseAnalysisNode
    {
        /// <summary>
        /// The source-model type is spelled out in full because the short name resolves to this
        /// class here. Reading Target from a null argument throws.
        /// </summary>
        public PatternGeneratorSineArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorSineArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo){}
        protected PatternGeneratorSineArrayNode(Node parentNode, PatternGeneratorSineArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// Cloning as this class preserves DoTypePropagationAsync and its checks on the copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorSineArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass finishes before any check runs, because this call is awaited. The
            // token is used here only.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The checked terminals are L0, L1, L2, L4, R0, R4 and B1, matching the pulse array
            // node.
            SemanticAnalysisTools.TestRecommendedTerminalConnected (GetTerminalByName ("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B1"));
        }
    }
#pragma warning restore 618
}
