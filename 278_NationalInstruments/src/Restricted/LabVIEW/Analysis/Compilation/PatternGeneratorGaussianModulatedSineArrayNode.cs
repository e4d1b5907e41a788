/*
 * Turns the Gaussian modulated sine array pattern generator call into a compiler node. The public
 * constructor wraps the source-model call's Target, and CopyNodeInto rebuilds the node through the
 * protected copy constructor. Type propagation runs the base pass first and then passes ten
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
    #region PatternGeneratorGaussianModulatedSineArrayNode Declaration

    internal class PatternGeneratorGaussianModulatedSineArrayNode : BaseAnalysisNode
    {
        #region Constructors

        /// <summary>
        /// Of the source-model call, only its Target goes to the base constructor, along with the
        /// parent node and terminal info.
        /// </summary>
        public PatternGeneratorGaussianModulatedSineArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorGaussianModulatedSineArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// CopyNodeInto below calls this copy constructor, passing the node being copied as
        /// nodeToCopy. The base constructor does the copying.
        /// </summary>
        protected PatternGeneratorGaussianModulatedSineArrayNode(Node parentNode, PatternGeneratorGaussianModulatedSineArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// Constructing this class rather than a base type keeps the terminal tests of
        /// DoTypePropagationAsync active on the copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorGaussianModulatedSineArrayNode(newParentNode, this, copyInfo);
        }

        public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The ten tests run in this order only after the base pass is awaited. The waveform
            // variant of this generator tests the same ten terminals plus B2, so a change to one
            // list may need the same change in the other.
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
        }
    #endregion
    }
    #endregion
}
