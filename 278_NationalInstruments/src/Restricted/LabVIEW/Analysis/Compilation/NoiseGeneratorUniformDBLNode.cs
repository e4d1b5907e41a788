/*
 * Adapts a source-model NoiseGeneratorUniformDBLNode call into a dataflow compiler node derived
 * from BaseAnalysisNode. The public constructor forwards the call's Target, the parent node and
 * the terminal info. CopyNodeInto pairs with the protected constructor to duplicate the node as
 * this type. Once the base type propagation has finished, seven named terminals are each checked
 * with TestRecommendedTerminalConnected.
 */
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class NoiseGeneratorUniformDBLNode : BaseAnalysisNode
        {
        /// <summary>
        /// The class keeps no data from viMethodCall other than the Target handed to the base.
        /// </summary>
        public NoiseGeneratorUniformDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorUniformDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorUniformDBLNode(Node parentNode, NoiseGeneratorUniformDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Copies come back as this subclass, so each one repeats the seven terminal checks below.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorUniformDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This call is awaited before the checks, so they see the base pass's result, and if
            // that pass throws, none of the seven checks run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // This list checks both T0 and T1, along with L0, L3, R0, L4 and R4. Names are matched
            // exactly on this node, and each check runs on its own in the order listed.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
