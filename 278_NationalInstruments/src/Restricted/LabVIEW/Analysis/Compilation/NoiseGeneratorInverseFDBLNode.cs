/*
 * Represents a source-model NoiseGeneratorInverseFDBLNode call as a dataflow compiler node on top
 * of BaseAnalysisNode. The public constructor forwards the call's Target with the parent node and
 * the terminal info. The protected copy constructor, reached through CopyNodeInto, duplicates the
 * node as this same type. Type propagation defers to the base pass first and then applies
 * TestRecommendedTerminalConnected to nine named terminals.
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
    internal class NoiseGeneratorInverseFDBLNode : BaseAnalysisNode
        {
        /// <summary>
        /// Nothing is read from viMethodCall except Target.
        /// </summary>
        public NoiseGeneratorInverseFDBLNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorInverseFDBLNode(Node parentNode, NoiseGeneratorInverseFDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// A copy made here stays this concrete class, so it runs the same nine terminal checks as
        /// the original.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorInverseFDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // This call is awaited first, so the checks see the base pass's result, and if that
            // pass throws, none of them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The nine names, L0 to L3, T0, R0, B0, L4 and R4, must match this node's terminal
            // names, because the lookup is by name. Each check is a separate call, made in this
            // order.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
