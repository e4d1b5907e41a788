/*
 * Turns a multiple-channel cycle-average RMS analysis call into a Dfir node. It is built from the
 * source-model call's Target and cloned through CopyNodeInto. During type propagation it awaits
 * the base pass and then tests L0 as required and seven other terminals as recommended. It shares
 * its overload group with the single-channel cycle-average RMS node and is told apart by type
 * name.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Compiler.SemanticAnalysis;
using Node = NationalInstruments.Dfir.Node;


namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    internal class AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Passes the source-model call's Target, not the call, to the base. The source-model type
        /// is written out in full because its simple name matches this class.
        /// </summary>
        public AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode(NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode(Node parentNode, AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Cloning goes through the protected copy constructor, so the new node keeps this
            // class's overrides.
            return new AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first, and the terminal tests only follow once it has completed.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is required. L3, R0, R1, B1, L4, R4 and B2 are recommended. Unlike the
            // single-channel node, there is no L2 check here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        /// <summary>
        /// The same string as AmplitudeMeasurementsCycleAverageRMSSingleChannelNode, which groups
        /// the two as overloads.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements Cycle Average RMS");
        /// <summary>
        /// The namespace-qualified name of this class separates it from the single-channel overload
        /// in the same group.
        /// </summary>
        public string OverloadGroupSubId => typeof(AmplitudeMeasurementsCycleAverageRMSMultipleChannelNode).ToString();
        public Node OriginalNode { get; set; }
        }
} // end namespace
