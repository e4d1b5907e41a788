/*
 * Turns the Gaussian monopulse array pattern generator call into a compiler node. Construction
 * forwards the source-model call's Target, and CopyNodeInto clones the node through the protected
 * copy constructor. Type propagation runs the base pass to completion and then sends eight
 * terminals, fetched by name, to the recommended-connection test.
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
    #region PatternGeneratorGaussianMonopulseArrayNode Declaration

    internal class PatternGeneratorGaussianMonopulseArrayNode : BaseAnalysisNode
    {
        #region Constructors

        /// <summary>
        /// Only viMethodCall.Target is forwarded, with the parent node and terminal info, to the
        /// base constructor.
        /// </summary>
        public PatternGeneratorGaussianMonopulseArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorGaussianMonopulseArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// CopyNodeInto calls this copy constructor with the node being copied. The base
        /// constructor carries out the copy.
        /// </summary>
        protected PatternGeneratorGaussianMonopulseArrayNode(Node parentNode, PatternGeneratorGaussianMonopulseArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// The copy is created as this class, so virtual dispatch keeps these terminal tests in
        /// force on it.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorGaussianMonopulseArrayNode(newParentNode, this, copyInfo);
        }

        public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Eight terminals are tested after the awaited base pass. This is the Gaussian
            // modulated sine array list without L3 and T1, and the waveform variant of this node
            // adds B2.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    #endregion
    }
    #endregion
}
