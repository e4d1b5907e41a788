/*
 * Turns the sinc array pattern generator call into a compiler node. Construction forwards the
 * source-model call's Target, and CopyNodeInto clones the node through the protected copy
 * constructor. After the awaited base type propagation pass, seven terminals, looked up by name,
 * go to the recommended-connection test.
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
    #region PatternGeneratorSincArrayNode Declaration

    internal class PatternGeneratorSincArrayNode : BaseAnalysisNode
    {
        #region Constructors

        /// <summary>
        /// Only viMethodCall.Target is passed on, together with the parent node and terminal info.
        /// </summary>
        public PatternGeneratorSincArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorSincArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// CopyNodeInto reaches this copy constructor, and the base constructor does the copying.
        /// </summary>
        protected PatternGeneratorSincArrayNode(Node parentNode, PatternGeneratorSincArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// The clone is this concrete class, so the terminal tests below still run on it.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorSincArrayNode(newParentNode, this, copyInfo);
        }

        public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Seven terminals are tested after the base pass completes. This is the impulse array
            // list plus B0, or the impulse waveform list without B2. Adding a terminal to this
            // node needs a matching line here.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
    #endregion
    }
    #endregion
}
