/*
 * Turns the chirp waveform pattern generator call into a compiler node. A public constructor wraps
 * the source-model call's Target. A protected copy constructor serves CopyNodeInto. During type
 * propagation the node first runs the base pass and then hands nine of its terminals, looked up by
 * name, to the recommended-connection test.
 */
using System;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using Node = NationalInstruments.Dfir.Node;
namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    #region PatternGeneratorChirpWaveformNode Declaration

    internal class PatternGeneratorChirpWaveformNode : BaseAnalysisNode
    {
        #region Constructors

        /// <summary>
        /// Only viMethodCall.Target reaches the base constructor, together with the parent node and
        /// terminal info. The constructor keeps nothing else from the source-model call.
        /// </summary>
        public PatternGeneratorChirpWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorChirpWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected PatternGeneratorChirpWaveformNode(Node parentNode, PatternGeneratorChirpWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// The copy is built as this class, so virtual dispatch still picks this class's
        /// DoTypePropagationAsync override on the copied node.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorChirpWaveformNode(newParentNode, this, copyInfo);
        }

        public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The node, accessor and cancellation token go to the base unchanged. The terminal
            // tests below start only after that awaited pass completes. A terminal left off this
            // list is never tested here, so a new terminal needs its own line.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    #endregion
    }
    #endregion
}
