/*
 * Turns a source-model NoiseGeneratorInverseFArrayNode call into a dataflow compiler node built on
 * BaseAnalysisNode. It takes the call's Target, the parent node and the terminal info. Copying
 * uses the protected constructor, which CopyNodeInto calls, so the duplicate keeps this type and
 * its override. Type propagation awaits the base pass and then runs
 * TestRecommendedTerminalConnected on ten named terminals, from L0 through R4.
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
    internal class NoiseGeneratorInverseFArrayNode : BaseAnalysisNode
        {
        /// <summary>
        /// Of the source call, only Target reaches the base constructor, and nothing else is kept
        /// here.
        /// </summary>
        public NoiseGeneratorInverseFArrayNode(NationalInstruments.Analysis.SourceModel.NoiseGeneratorInverseFArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected NoiseGeneratorInverseFArrayNode(Node parentNode, NoiseGeneratorInverseFArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// This override is what makes a copied graph hold this subclass and so repeat the ten
        /// terminal checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoiseGeneratorInverseFArrayNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks below start only after the base pass finishes, and a failure there means
            // none of them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Terminals are looked up by exact name on this node, and each listed terminal gets
            // its own independent check. Adding or dropping a recommended input means editing this
            // list.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
    }
}
