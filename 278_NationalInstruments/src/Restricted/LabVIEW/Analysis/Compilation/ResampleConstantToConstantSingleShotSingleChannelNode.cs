/*
 * Builds and copies the dataflow graph node for the single-channel overload of the
 * constant-to-constant single-shot resample analysis call. The public constructor passes the
 * source-model node's Target to the base class. CopyNodeInto rebuilds the node as this class under
 * a new parent. After base type propagation, it tests the same eleven terminals, in the same
 * order, as the multiple-channel single-shot node, with L0 required. IOverloadGroup ties it to
 * that node's group name and distinguishes it by its own full type name.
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
    internal class ResampleConstantToConstantSingleShotSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// A null viMethodCall throws NullReferenceException when Target is accessed for the base
        /// call.
        /// </summary>
        public ResampleConstantToConstantSingleShotSingleChannelNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantSingleShotSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ResampleConstantToConstantSingleShotSingleChannelNode(Node parentNode, ResampleConstantToConstantSingleShotSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) 
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Cloning into this concrete type keeps the overridden members active on copies.
            return new ResampleConstantToConstantSingleShotSingleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // Base propagation has to finish before terminals are tested, so the await comes
            // first.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only terminal given the required test. B2 replaces B1, and L4 and R4
            // follow B0, exactly as in the multiple-channel single-shot node.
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
            // Keeping this string equal to the multiple-channel single-shot node's string keeps
            // the two in one named group.
            get { return "NI:Analysis:Signal Processing:Resample Constant to Constant Single-shot".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // This returns
            // "NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantSingleShotSingleChannelNode",
            // which is unique among the classes here.
            get { return typeof(ResampleConstantToConstantSingleShotSingleChannelNode).ToString(); }
        }

        public Node OriginalNode { get; set; }
    }
}
