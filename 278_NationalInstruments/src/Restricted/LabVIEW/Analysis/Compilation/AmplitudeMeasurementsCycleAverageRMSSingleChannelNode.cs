/*
 * Turns a single-channel cycle-average RMS analysis call into a Dfir node. The public constructor
 * wraps the source-model call's Target, and CopyNodeInto clones the node as the same type.
 * DoTypePropagationAsync completes base propagation, then tests L0 as required and eight terminals
 * as recommended. It shares its overload group with the multiple-channel variant, and
 * OverloadGroupSubId holds this class's type name.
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
    internal class AmplitudeMeasurementsCycleAverageRMSSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Takes the source-model node of the same simple name and forwards only its Target to the
        /// base.
        /// </summary>
        public AmplitudeMeasurementsCycleAverageRMSSingleChannelNode(NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsCycleAverageRMSSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected AmplitudeMeasurementsCycleAverageRMSSingleChannelNode(Node parentNode, AmplitudeMeasurementsCycleAverageRMSSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returns this concrete type, so a copied node keeps the terminal checks and overload
            // ids defined here.
            return new AmplitudeMeasurementsCycleAverageRMSSingleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base first means the connection tests see the node after base
            // propagation.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only required terminal. The eight recommended checks are one more than the
            // multiple-channel node runs, because L2 is added here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        /// <summary>
        /// Identical to the multiple-channel cycle-average RMS group string, so both nodes fall in
        /// one overload group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements Cycle Average RMS");
        /// <summary>
        /// This class's namespace-qualified type name keeps the sub-id distinct from the
        /// multiple-channel one.
        /// </summary>
        public string OverloadGroupSubId => typeof(AmplitudeMeasurementsCycleAverageRMSSingleChannelNode).ToString();
        public Node OriginalNode { get; set; }
        }
} // end namespace
