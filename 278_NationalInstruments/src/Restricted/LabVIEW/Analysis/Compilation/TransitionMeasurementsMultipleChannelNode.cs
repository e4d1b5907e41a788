/*
 * Compiler-side node for the multiple-channel transition measurement. It is created from a
 * source-model call's target and clones itself into new parents as the same type. Once base type
 * propagation is done, it checks fourteen named terminals. L0 is held to the required-connection
 * test, and L1–L4, T1, T2, R0–R4, B1 and B2 are held only to the recommended test. It reports the
 * transition measurements overload group and uses its type name as the sub-ID.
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
    internal class TransitionMeasurementsMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The base constructor gets viMethodCall.Target and nothing else from the call; a null
        /// viMethodCall throws before the base runs.
        /// </summary>
        public TransitionMeasurementsMultipleChannelNode(global::NationalInstruments.Analysis.SourceModel.TransitionMeasurementsMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected TransitionMeasurementsMultipleChannelNode(Node parentNode, TransitionMeasurementsMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Cloning through the protected copy constructor keeps this concrete type, which keeps
            // OverloadGroupSubId the same for the copy.
            return new TransitionMeasurementsMultipleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // The checks start only after the awaited base propagation. They look up terminals on
            // this node by name, not on the node argument. L0 is the only terminal checked as
            // required.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // The thirteen terminals from here on are recommended only. Their order follows the
            // sequence L1–L3, T1, R0–R3, B1, L4, T2, R4, B2 and has no dependency between checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }

        public string OverloadGroup{get { return "NI:Analysis:Signal Processing:Transition Measurements".NotLocalized(); }}
        /// <summary>
        /// typeof(...).ToString() yields the namespace-qualified class name, which separates this
        /// overload from the single-channel one that returns the same OverloadGroup.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(TransitionMeasurementsMultipleChannelNode).ToString(); } }
        /// <summary>
        /// Auto-property that the constructors here never assign, so new nodes and clones start
        /// with it null.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
}
