/*
 * Builds and copies the dataflow graph node for the multiple-channel overload of the
 * constant-to-constant single-shot resample analysis call. It is constructed from the source-model
 * node's Target and cloned for new parents by CopyNodeInto through the protected constructor.
 * DoTypePropagationAsync awaits base propagation and then tests eleven terminals, with L0 required
 * and the rest recommended. Its terminal set includes B2 rather than the B1 that the continuous
 * variants test. The group name is shared only with the single-channel single-shot node.
 */
using System;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class ResampleConstantToConstantSingleShotMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Reading Target on a null viMethodCall throws before the base constructor is entered.
        /// </summary>
        public ResampleConstantToConstantSingleShotMultipleChannelNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantSingleShotMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ResampleConstantToConstantSingleShotMultipleChannelNode(Node parentNode, ResampleConstantToConstantSingleShotMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) 
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is created as this class so that its terminal list and overload identity
            // carry over.
            return new ResampleConstantToConstantSingleShotMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The checks below only see the node after base propagation succeeds, because any
            // exception from the await ends the method.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // This list tests L4 and R4 after B0, and tests B2 where the continuous nodes test B1.
            // It is identical, in the same order, to the single-channel single-shot node's list.
            this.GetTerminalByName("L0").TestRequiredTerminalConnected();
            this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L2").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L3").TestRecommendedTerminalConnected();
            this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B2").TestRecommendedTerminalConnected();
        }

        public string OverloadGroup
        {
            // This single-shot group string differs from the continuous one and matches only the
            // single-channel single-shot node.
            get { return "NI:Analysis:Signal Processing:Resample Constant to Constant Single-shot".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // The full type name keeps this overload apart from the single-channel single-shot
            // node within the same group.
            get { return typeof(ResampleConstantToConstantSingleShotMultipleChannelNode).ToString(); }
        }

        public Node OriginalNode { get; set; }
    }
}
