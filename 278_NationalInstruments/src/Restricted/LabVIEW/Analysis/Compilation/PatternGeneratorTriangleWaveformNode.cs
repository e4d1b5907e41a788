/*
 * Compiler node for the triangle pattern generator that outputs a waveform. The public constructor
 * forwards the source-model call's Target, and the protected copy constructor serves CopyNodeInto
 * so copies stay this subclass. Type propagation runs the base logic first, then passes ten named
 * terminals to TestRecommendedTerminalConnected.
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
    internal class PatternGeneratorTriangleWaveformNode:BaseAnalysisNode
    {
        /// <summary>
        /// Writing the source-model type in full is required, since here the bare name resolves to
        /// this class. Only Target is passed on, and a null call object throws on that read.
        /// </summary>
        public PatternGeneratorTriangleWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorTriangleWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo){}
        protected PatternGeneratorTriangleWaveformNode(Node parentNode, PatternGeneratorTriangleWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// Recreating this exact class keeps the ten terminal checks on the copied node; a
        /// base-typed copy would not have them.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorTriangleWaveformNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks run after this awaited call and only if it completes without throwing.
            // The cancellation token is passed to the base pass alone.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The ten terminals are L0, L1, L2, L3, R0, B0, B1, L4, R4 and B2, which is the
            // triangle array set plus B2.
            SemanticAnalysisTools.TestRecommendedTerminalConnected (GetTerminalByName ("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B2"));
        }
    }
#pragma warning restore 618
}
