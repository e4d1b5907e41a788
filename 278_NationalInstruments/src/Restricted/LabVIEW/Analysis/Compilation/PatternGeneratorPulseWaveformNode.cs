/*
 * Compiler node for the pulse pattern generator that outputs a waveform. It takes the source-model
 * call's Target as its own, copies itself as this same subclass, and runs base type propagation.
 * After that pass, it sends nine named terminals to TestRecommendedTerminalConnected.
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
    internal class PatternGeneratorPulseWaveformNode:BaseAnalysisNode
    {
        /// <summary>
        /// The source-model parameter type is fully qualified since the bare name is this class
        /// within this namespace. Only Target is forwarded, and passing null throws on that member
        /// access.
        /// </summary>
        public PatternGeneratorPulseWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorPulseWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo){}
        protected PatternGeneratorPulseWaveformNode(Node parentNode, PatternGeneratorPulseWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// The copy must be this class, not the base, or the extra terminal checks would be missing
        /// from the copied node.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorPulseWaveformNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks wait for this awaited base pass. If it throws, none of them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Nine terminals are checked: L0, L1, L2, L4, R0, R4, B0, B1 and B2. That is the pulse
            // array set plus B0 and B2.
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
