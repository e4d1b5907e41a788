/*
 * Turns the impulse array pattern generator call into a compiler node. The node keeps the
 * source-model call's Target, copies itself through the protected copy constructor, and tests six
 * terminals by name against the recommended-connection rule once the base type propagation pass
 * has finished.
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
    #region PatternGeneratorImpulseArrayNode Declaration

    internal class PatternGeneratorImpulseArrayNode : BaseAnalysisNode
    {
        #region Constructors

        /// <summary>
        /// Only viMethodCall.Target, the parent node and the terminal info reach the base
        /// constructor.
        /// </summary>
        public PatternGeneratorImpulseArrayNode(NationalInstruments.Analysis.SourceModel.PatternGeneratorImpulseArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        /// <summary>
        /// CopyNodeInto invokes this copy constructor, and the base constructor performs the copy.
        /// </summary>
        protected PatternGeneratorImpulseArrayNode(Node parentNode, PatternGeneratorImpulseArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Node Overrides

        /// <summary>
        /// The copy is built as this class, so this DoTypePropagationAsync override still applies
        /// to it.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PatternGeneratorImpulseArrayNode(newParentNode, this, copyInfo);
        }

        public async override System.Threading.Tasks.Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Six terminals are tested after the awaited base pass, the shortest list among these
            // generators. The impulse waveform node tests these six plus B0 and B2, and the sinc
            // array node adds B0.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
        }
    #endregion
    }
    #endregion
}
