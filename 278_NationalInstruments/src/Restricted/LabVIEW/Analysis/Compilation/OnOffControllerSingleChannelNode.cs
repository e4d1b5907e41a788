using System;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Compiler node for the single-channel on/off controller; only L1 is required.
    /// </summary>
    internal class OnOffControllerSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// All three on/off controller nodes share this overload group, so OverloadGroupSubId must
        /// stay unique per class.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Control:OnOffController");

        public string OverloadGroupSubId => typeof(OnOffControllerSingleChannelNode).ToString();

        public Node OriginalNode { get; set; }

        public OnOffControllerSingleChannelNode(
            NationalInstruments.Analysis.SourceModel.OnOffControllerSingleChannelNode viMethodCall,
            Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo) { }

        protected OnOffControllerSingleChannelNode(
            Node parentNode,
            OnOffControllerSingleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Returns the concrete type so the copy keeps these terminal checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) =>
            new OnOffControllerSingleChannelNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Runs the base propagation first so the dependency is registered before the wiring
            // checks run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Unlike the multiple-channel variants, L0 is only recommended here, and there is no
            // L2 terminal.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }
}
