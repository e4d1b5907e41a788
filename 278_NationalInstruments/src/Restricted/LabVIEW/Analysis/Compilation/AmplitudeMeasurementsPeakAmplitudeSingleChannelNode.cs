/*
 * Compiler-side node for the single-channel peak amplitude measurement. It is constructed from the
 * source-model call's target, and CopyNodeInto clones it under a new parent as the same type. Type
 * propagation awaits the base, then holds L0 to the required-connection test and R0–R2, L4 and R4
 * to the recommended one. The overload group string is shared with the other peak amplitude nodes;
 * the sub-ID is the type name.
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
    internal class AmplitudeMeasurementsPeakAmplitudeSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is forwarded to the base; a null viMethodCall throws at that
        /// access.
        /// </summary>
        public AmplitudeMeasurementsPeakAmplitudeSingleChannelNode(global::NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsPeakAmplitudeSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected AmplitudeMeasurementsPeakAmplitudeSingleChannelNode(Node parentNode, AmplitudeMeasurementsPeakAmplitudeSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The protected copy constructor keeps the clone's runtime type, so OverloadGroupSubId
            // stays the same.
            return new AmplitudeMeasurementsPeakAmplitudeSingleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // After the base finishes, L0 is the one terminal checked as required, and the
            // following five are checked as recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup{get { return "NI:Analysis:Signal Processing:Amplitude Measurements Peak Amplitude".NotLocalized(); }}
        /// <summary>
        /// Namespace-qualified class name, distinct for each class sharing the peak amplitude
        /// OverloadGroup.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(AmplitudeMeasurementsPeakAmplitudeSingleChannelNode).ToString(); } }
        public Node OriginalNode { get; set; }
    }
}
