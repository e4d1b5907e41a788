/*
 * Compiler node for the pulse pattern generator in its array form. The source-model call
 * contributes only its Target to the base node, and CopyNodeInto clones into the same subclass.
 * Type propagation first runs the base logic and then passes seven named terminals to
 * TestRecommendedTerminalConnected.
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
    internal class PatternGeneratorPulseArrayNode:BaseAnalysisNode
    {
        /// <summary>
        /// The full namespace on the parameter type is needed because the short name refers to this
        /// class here. A null call object throws when its Target is read.
        /// </summary>
        public PatternGeneratorPulseArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorPulseArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo){}
        protected PatternGeneratorPulseArrayNode(Node parentNode, PatternGeneratorPulseArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// Copies keep this subclass, so they also keep the seven terminal checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorPulseArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation is awaited before the checks, which therefore run only after it
            // succeeds. The cancellation token is not consulted by the checks themselves.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The terminals checked are L0, L1, L2, L4, R0, R4 and B1, the same set as the sine
            // array node.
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
