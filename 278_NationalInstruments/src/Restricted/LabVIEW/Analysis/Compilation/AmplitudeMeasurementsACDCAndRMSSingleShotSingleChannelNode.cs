/*
 * Compiler-side node for the single-channel single-shot AC/DC/RMS amplitude measurement. It takes
 * the source-model call's target at construction and clones itself into new parents with its
 * concrete type kept. During type propagation it first awaits the base and then checks six named
 * terminals. L0 is held to the required-connection test and the rest only to the recommended one.
 * It shares its overload group string with the DBL variant and tells itself apart by type name.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base receives only viMethodCall.Target, and dereferencing a null viMethodCall throws
        /// before the base constructor is reached.
        /// </summary>
        public AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode(global::NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode(Node parentNode, AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Going through the protected copy constructor keeps the clone's runtime type, which
            // OverloadGroupSubId relies on.
            return new AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 alone uses the required-connection test; R0–R2, L4 and R4 use the recommended
            // one. Terminals are looked up on this node by name, not on the node argument.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup{get { return "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot".NotLocalized(); }}
        /// <summary>
        /// Namespace-qualified name of this class, so the sub-ID changes if the class is renamed or
        /// moved.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(AmplitudeMeasurementsACDCAndRMSSingleShotSingleChannelNode).ToString(); } }
        /// <summary>
        /// Plain auto-property that neither constructor here assigns, so a fresh node or clone
        /// starts with it null.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
}
