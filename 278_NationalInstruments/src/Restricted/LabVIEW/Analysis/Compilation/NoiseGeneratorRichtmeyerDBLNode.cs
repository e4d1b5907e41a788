/*
 * Wraps a source-model NoiseGeneratorRichtmeyerDBLNode call in a dataflow compiler node derived
 * from BaseAnalysisNode. The public constructor sends the call's Target, the parent node and the
 * terminal info to the base. The protected constructor is reached only through CopyNodeInto, which
 * keeps copies of this type. After the base type propagation, five named terminals are checked.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class NoiseGeneratorRichtmeyerDBLNode : BaseAnalysisNode
        {
        /// <summary>
        /// The node keeps nothing from viMethodCall beyond what the base receives through Target.
        /// </summary>
        public NoiseGeneratorRichtmeyerDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorRichtmeyerDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorRichtmeyerDBLNode(Node parentNode, NoiseGeneratorRichtmeyerDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Because the copy is this subclass, it runs the same five checks as the original.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorRichtmeyerDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs to completion first, and if it throws, the five checks below are
            // skipped.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // No B terminal is checked in this list: only L3, T0, R0, L4 and R4. Each name is
            // resolved on this node by exact match, and each check is independent.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
