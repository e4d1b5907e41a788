/*
 * Turns a multiple-channel amplitude-levels analysis call into a Dfir node. The public constructor
 * builds it from the source-model call's Target, and CopyNodeInto clones it.
 * DoTypePropagationAsync checks terminal wiring once base propagation has finished. The overload
 * group is shared with the single-channel variant, and OverloadGroupSubId tells the two apart.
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
    internal class AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Hands the base viMethodCall.Target rather than the call itself. The parameter type is
        /// fully qualified because the source-model class has this class's simple name.
        /// </summary>
        public AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode(NationalInstruments.Analysis.SourceModel.AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo) : 
                base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }
        protected AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode(Node parentNode, AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Builds through the protected copy constructor, so the copy stays this concrete type
            // and keeps these terminal checks and overload ids.
            return new AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaited first, so the terminal checks below run only after base propagation
            // completes.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only terminal given the required test. The six that follow go through the
            // recommended test.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        /// <summary>
        /// Returns the same string as AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode, which
        /// puts both nodes in one group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Amplitude Measurements Amplitude Levels");
        /// <summary>
        /// Yields the namespace-qualified type name, which ends in
        /// AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode and so differs from the
        /// single-channel sub-id.
        /// </summary>
        public string OverloadGroupSubId => typeof(AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode).ToString();
        public Node OriginalNode { get; set; }
        }
} // end namespace
