/*
 * Compiler node for the triangle pattern generator in its array form. It is built from the
 * source-model call's Target and clones itself as this subclass. Its type propagation awaits the
 * base pass and then passes nine named terminals to TestRecommendedTerminalConnected, in the order
 * written.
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
    internal class PatternGeneratorTriangleArrayNode:BaseAnalysisNode
    {
        /// <summary>
        /// The source-model type needs its full name because the short name is this class in this
        /// namespace. A null argument throws when Target is read, and nothing else from it is kept.
        /// </summary>
        public PatternGeneratorTriangleArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorTriangleArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo){}
        protected PatternGeneratorTriangleArrayNode(Node parentNode, PatternGeneratorTriangleArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// A copy built as this class keeps the override, so the copied node gets the same nine
        /// checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorTriangleArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base first means the checks see the node only after base propagation
            // has completed. If that pass throws, no terminal is checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The nine terminals are L0, L1, L2, L3, R0, B0, B1, L4 and R4. Unlike the sine and
            // pulse array nodes, this set includes L3 and B0.
            SemanticAnalysisTools.TestRecommendedTerminalConnected (GetTerminalByName ("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R4"));
        }
    }
#pragma warning restore 618
}
