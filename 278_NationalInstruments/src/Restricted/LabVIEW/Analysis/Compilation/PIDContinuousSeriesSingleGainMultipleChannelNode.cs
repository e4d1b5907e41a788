using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Compiler node for the series PID block with multiple channels; it only adds wiring checks on
    /// top of the shared base behavior.
    /// </summary>
    internal class PIDContinuousSeriesSingleGainMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Shares its overload group with other series PID nodes; the subId below tells this node
        /// apart within the group.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Control:PID:PID:Series");

        public string OverloadGroupSubId => typeof(PIDContinuousSeriesSingleGainMultipleChannelNode).ToString();

        public Node OriginalNode { get; set; }

        public PIDContinuousSeriesSingleGainMultipleChannelNode(
            NationalInstruments.Analysis.SourceModel.PIDContinuousSeriesSingleGainMultipleChannelNode viMethodCall,
            Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo) { }

        protected PIDContinuousSeriesSingleGainMultipleChannelNode(
            Node parentNode,
            PIDContinuousSeriesSingleGainMultipleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Copies must keep this concrete type so the overrides still apply on the copy.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) =>
            new PIDContinuousSeriesSingleGainMultipleChannelNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base call must run first because it registers the function dependency before the
            // terminal checks report anything.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0, L1, L2 and B0 are required and produce errors when unwired; every other terminal
            // checked here is only recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R2"));

            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T2"));
        }
    }
}
