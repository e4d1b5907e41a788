/*
 * Compiler-side node for the double-precision single-shot AC/DC/RMS amplitude measurement. It is
 * built from the source-model call's target and can clone itself under a new parent. After base
 * type propagation it runs connection checks on six named terminals. It reports an overload group
 * string, which it shares with the single-channel variant, plus a sub-ID taken from its own type.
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
    internal class AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target is handed to the base constructor and nothing else from the
        /// source-model call is kept; a null viMethodCall throws before the base runs.
        /// </summary>
        public AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode(global::NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode(Node parentNode, AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Clones through the protected copy constructor, so the copy keeps this concrete type and
        /// therefore the same OverloadGroupSubId.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Every one of the six terminals, L0 included, gets the recommended-connection test,
            // so no terminal here goes through the required test. The checks run only once base
            // propagation has completed.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup{get { return "NI:Analysis:Signal Processing:Amplitude Measurements AC DC and RMS Single-shot".NotLocalized(); }}
        /// <summary>
        /// The namespace-qualified type name tells this overload apart from others that return the
        /// same OverloadGroup string.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(AmplitudeMeasurementsACDCAndRMSSingleShotDBLNode).ToString(); } }
        public Node OriginalNode { get; set; }
    }
}
