/*
 * Compiler node for the chirp pattern generator that produces an array. Its public constructor
 * forwards the source-model call's Target, and its copy path rebuilds the same subclass. After
 * awaiting base type propagation, it hands eight terminals, one at a time, to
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
    internal class PatternGeneratorChirpArrayNode:BaseAnalysisNode
    {
        /// <summary>
        /// Inside this namespace the unqualified name means this class, so the source-model type
        /// must be written in full. Only viMethodCall.Target is used, and a null viMethodCall
        /// throws on that read.
        /// </summary>
        public PatternGeneratorChirpArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorChirpArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo){}
        protected PatternGeneratorChirpArrayNode(Node parentNode, PatternGeneratorChirpArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
                : base(parentNode, nodeToCopy, nodeCopyInfo) { }
        /// <summary>
        /// Building a new instance of this exact class means any copy still runs the checks in
        /// DoTypePropagationAsync.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorChirpArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Because of the await, no check starts until the base pass has finished. An exception
            // from it ends the method before any terminal is checked.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The checked terminals are L0, L1, L2, L4, R0, R4, B0 and B1.
            SemanticAnalysisTools.TestRecommendedTerminalConnected (GetTerminalByName ("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected ( GetTerminalByName ("B1"));
        }
    }
#pragma warning restore 618
}
