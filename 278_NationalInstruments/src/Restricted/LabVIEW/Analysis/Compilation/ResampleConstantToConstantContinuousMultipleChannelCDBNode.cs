/*
 * Builds and copies the dataflow graph node for the multiple-channel overload of the
 * constant-to-constant continuous resample analysis call. The public constructor builds it from
 * the source-model node's Target. CopyNodeInto clones it through the protected constructor so the
 * subclass survives graph copies. DoTypePropagationAsync runs base propagation and then tests ten
 * terminals, with L0 as the only required one. The overload group name is shared with the 2D and
 * single-channel continuous nodes, while the sub-id is this class's full type name.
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
    internal class ResampleConstantToConstantContinuousMultipleChannelCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// A null viMethodCall fails with NullReferenceException when Target is read for the base
        /// call.
        /// </summary>
        public ResampleConstantToConstantContinuousMultipleChannelCDBNode(NationalInstruments.Analysis.SourceModel.ResampleConstantToConstantContinuousMultipleChannelCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        protected ResampleConstantToConstantContinuousMultipleChannelCDBNode(Node parentNode, ResampleConstantToConstantContinuousMultipleChannelCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo) 
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this subclass keeps the overridden type propagation and overload
            // properties on the copy.
            return new ResampleConstantToConstantContinuousMultipleChannelCDBNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor,
            NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base step completes before any terminal is tested, and an exception from it
            // skips all of the tests.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 gets the required test. The following list matches the single-channel continuous
            // node exactly and, unlike the 2D node, has no R1 check.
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
            // This literal must stay identical to the other continuous variants' strings for their
            // group names to match.
            get { return "NI:Analysis:Signal Processing:Resample Constant to Constant Continuous".NotLocalized(); }
        }

        public string OverloadGroupSubId
        {
            // This yields the namespace-qualified class name, which separates this overload from
            // the single-channel and 2D ones under the same group.
            get { return typeof(ResampleConstantToConstantContinuousMultipleChannelCDBNode).ToString(); }
        }

        public Node OriginalNode { get; set; }
    }
}
