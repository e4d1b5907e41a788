/*
 * Turns a single-channel amplitude-levels analysis call into a Dfir node that can be cloned into
 * another parent. After base type propagation it tests L0 as a required terminal, and R0, R1, R2,
 * B1, L4 and R4 as recommended ones. It shares its overload group string with the multiple-channel
 * variant and differs only in OverloadGroupSubId.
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
    internal class AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Only viMethodCall.Target reaches the base constructor. The fully qualified parameter
        /// type avoids a clash with this class's own name.
        /// </summary>
        public AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode(NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode(Node parentNode, AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The clone is created as this same type, so it keeps the overrides below instead of
            // the base behaviour.
            return new AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation must finish before the connection tests run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // This is the only required-terminal test here, and the rest of the list is
            // recommended. The set is identical to the multiple-channel amplitude-levels node.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        /// <summary>
        /// The same group string as the multiple-channel amplitude-levels node.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements Amplitude Levels");
        /// <summary>
        /// Each class's own type name keeps the sub-id unique within the shared group.
        /// </summary>
        public string OverloadGroupSubId => typeof(AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode).ToString();
        public Node OriginalNode { get; set; }
        }
} // end namespace
