/*
 * Turns the Gaussian monopulse waveform pattern generator call into a compiler node. It wraps the
 * source-model call's Target on construction and clones itself through the protected copy
 * constructor in CopyNodeInto. Type propagation awaits the base pass and then gives nine
 * terminals, looked up by name, to the recommended-connection test.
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
    #region PatternGeneratorGaussianMonopulseWaveformNode Declaration

    internal class PatternGeneratorGaussianMonopulseWaveformNode : BaseAnalysisNode
    {
        #region Constructors

        /// <summary>
        /// The base constructor gets viMethodCall.Target with the parent node and terminal info.
        /// The rest of viMethodCall is not kept.
        /// </summary>
        public PatternGeneratorGaussianMonopulseWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorGaussianMonopulseWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// This copy constructor is reached from CopyNodeInto. The base constructor copies from
        /// nodeToCopy under the new parent.
        /// </summary>
        protected PatternGeneratorGaussianMonopulseWaveformNode(Node parentNode, PatternGeneratorGaussianMonopulseWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// Returning this concrete type keeps the node's terminal tests active on the copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorGaussianMonopulseWaveformNode(newParentNode, this, copyInfo);
        }

        public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Nine terminal tests run after the base pass completes. They are the monopulse array
            // list plus B2 at the end, which also equals the Gaussian modulated sine waveform list
            // without L3 and T1.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    #endregion
    }
    #endregion
}
