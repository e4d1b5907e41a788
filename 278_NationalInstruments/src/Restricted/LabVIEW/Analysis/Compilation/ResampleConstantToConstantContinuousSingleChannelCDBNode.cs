/*
 * Builds and copies the dataflow graph node for the single-channel overload of the
 * constant-to-constant continuous resample analysis call. A node built from the source-model
 * node's Target can be cloned under another parent through CopyNodeInto and the protected copy
 * constructor. During type propagation, base propagation runs first. The node then tests the same
 * ten terminals as the multiple-channel continuous node, with L0 required and the rest
 * recommended. IOverloadGroup reports the shared continuous group name plus this class's full type
 * name as the sub-id.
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
    internal class ResampleConstantToConstantContinuousSingleChannelCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// viMethodCall must be non-null because its Target is read to call the base constructor.
        /// </summary>
        public ResampleConstantToConstantContinuousSingleChannelCDBNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousSingleChannelCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ResampleConstantToConstantContinuousSingleChannelCDBNode(Node parentNode, ResampleConstantToConstantContinuousSingleChannelCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) 
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Without this override returning the concrete class, a copied node would not carry
            // this class's checks.
            return new ResampleConstantToConstantContinuousSingleChannelCDBNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The terminal tests depend on base propagation having completed, so the await comes
            // first.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // The required and recommended split and the terminal set here match the
            // multiple-channel continuous node, with R1 omitted.
            this.GetTerminalByName("L0").TestRequiredTerminalConnected();
            this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L2").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L3").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B1").TestRecommendedTerminalConnected();
        }

        public string OverloadGroup
        {
            // The text matches the 2D and multiple-channel continuous nodes' group names.
            get { return "NI:Analysis:Signal Processing:Resample Constant to Constant Continuous".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // The sub-id is, for example,
            // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousSingleChannelCDBNode",
            // which is distinct from its two continuous siblings.
            get { return typeof(ResampleConstantToConstantContinuousSingleChannelCDBNode).ToString(); }
        }

        public Node OriginalNode { get; set; }
    }
}
