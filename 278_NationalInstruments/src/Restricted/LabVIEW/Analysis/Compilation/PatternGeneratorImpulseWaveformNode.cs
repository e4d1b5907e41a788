/*
 * Turns the impulse waveform pattern generator call into a compiler node. The public constructor
 * wraps the source-model call's Target, and CopyNodeInto clones the node through the protected
 * copy constructor. Type propagation completes the base pass and then submits eight terminals,
 * found by name, to the recommended-connection test.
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
    #region PatternGeneratorImpulseWaveformNode Declaration

    internal class PatternGeneratorImpulseWaveformNode : BaseAnalysisNode
    {
        #region Constructors

        /// <summary>
        /// The base constructor receives viMethodCall.Target, the parent node and the terminal
        /// info. No other part of viMethodCall is kept.
        /// </summary>
        public PatternGeneratorImpulseWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorImpulseWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// This copy constructor is called by CopyNodeInto with the node being copied.
        /// </summary>
        protected PatternGeneratorImpulseWaveformNode(Node parentNode, PatternGeneratorImpulseWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// Creating the copy as this class keeps its terminal tests active through virtual
        /// dispatch.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorImpulseWaveformNode(newParentNode, this, copyInfo);
        }

        public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The eight tests begin only after the base pass is awaited. The impulse array list is
            // extended here with B0 and B2. A terminal missing from this list goes untested by
            // this node.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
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
