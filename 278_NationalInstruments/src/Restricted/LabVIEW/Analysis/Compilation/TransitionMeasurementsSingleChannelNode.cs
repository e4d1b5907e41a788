/*
 * Compiler-side node for the single-channel transition measurement. It takes the source-model
 * call's target at construction and can be copied under a new parent without losing its concrete
 * type. Type propagation awaits the base, then runs fourteen terminal checks. L0 is held to the
 * required test, and the other thirteen terminals (L1–L4, T1, T2, R0–R4, B1, B2) are held to the
 * recommended test. It shares the transition measurements overload group string and is told apart
 * by its type name.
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
    internal class TransitionMeasurementsSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Forwards only viMethodCall.Target to the base; a null viMethodCall throws on that member
        /// access.
        /// </summary>
        public TransitionMeasurementsSingleChannelNode(global::NationalInstruments.Analysis.SourceModel.TransitionMeasurementsSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected TransitionMeasurementsSingleChannelNode(Node parentNode, TransitionMeasurementsSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The protected copy constructor makes the clone this same class rather than a bare
            // base node.
            return new TransitionMeasurementsSingleChannelNode(newParentNode, this, copyInfo);
        }

        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // All checks follow completion of the awaited base propagation. L0 is the single
            // required terminal, so leaving it unwired is treated differently from any other
            // terminal below.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            // Every terminal from L1 through B2 gets only the recommended-connection test, and
            // each is fetched from this node by its string name.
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
        /// The namespace-qualified class name, unique to this class among the nodes sharing the
        /// transition measurements group.
        /// </summary>
        public string OverloadGroupSubId { get { return typeof(TransitionMeasurementsSingleChannelNode).ToString(); } }
        /// <summary>
        /// Plain auto-property not set by either constructor here, so it is null until something
        /// assigns it.
        /// </summary>
        public Node OriginalNode { get; set; }
    }
}
