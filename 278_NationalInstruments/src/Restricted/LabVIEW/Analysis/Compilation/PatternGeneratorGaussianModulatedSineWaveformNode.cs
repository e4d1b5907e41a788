/*
 * Turns the Gaussian modulated sine waveform pattern generator call into a compiler node. The
 * public constructor passes the source-model call's Target to the base, and CopyNodeInto clones
 * the node through the protected copy constructor. Type propagation awaits the base pass and then
 * submits eleven terminals, looked up by name, to the recommended-connection test.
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
    #region PatternGeneratorGaussianModulatedSineWaveformNode Declaration

    internal class PatternGeneratorGaussianModulatedSineWaveformNode : BaseAnalysisNode
    {
        #region Constructors

        /// <summary>
        /// The constructor hands viMethodCall.Target, the parent node and the terminal info to the
        /// base. Nothing else from viMethodCall is kept.
        /// </summary>
        public PatternGeneratorGaussianModulatedSineWaveformNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorGaussianModulatedSineWaveformNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// This copy constructor is used by CopyNodeInto. The base constructor receives the new
        /// parent, the node being copied and the copy info.
        /// </summary>
        protected PatternGeneratorGaussianModulatedSineWaveformNode(Node parentNode, PatternGeneratorGaussianModulatedSineWaveformNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// The clone keeps this concrete type, so its DoTypePropagationAsync override still runs
        /// after copying.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorGaussianModulatedSineWaveformNode(newParentNode, this, copyInfo);
        }

        public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The eleven terminal tests follow the completed base pass. They repeat the array
            // variant's list in the same order with B2 appended at the end. Any terminal not named
            // here is not tested by this node.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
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
