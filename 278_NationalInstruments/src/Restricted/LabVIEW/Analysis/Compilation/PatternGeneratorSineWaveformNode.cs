/*
 * Compiler node for the sine pattern generator that produces a waveform. It wraps the source-model
 * call's Target, copies itself as this same subclass, and extends type propagation. After the base
 * pass completes, each of nine named terminals is passed to TestRecommendedTerminalConnected.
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
    internal class PatternGeneratorSineWaveformNode:BaseAnalysisNode
    {
        /// <summary>
        /// The parameter's type carries its full namespace because inside this namespace the bare
        /// name denotes this class. Only viMethodCall.Target reaches the base, so a null
        /// viMethodCall throws right away.
        /// </summary>
        public PatternGeneratorSineWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorSineWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo){}
        protected PatternGeneratorSineWaveformNode(Node parentNode, PatternGeneratorSineWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// Returning this exact type keeps the nine checks below on every copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorSineWaveformNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks follow this await, so they never run before base propagation ends or
            // after it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The terminals checked are L0, L1, L2, L4, R0, R4, B0, B1 and B2. That is the sine
            // array set with B0 and B2 added, and the same as the pulse waveform node.
            SemanticAnalysisTools.TestRecommendedTerminalConnected (GetTerminalByName ("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B2"));
        }
    }
#pragma warning restore 618
}
