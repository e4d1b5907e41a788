using System;
using NationalInstruments.Core;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Compiler node for the multiple-channel on/off controller with the SP variant.
    /// </summary>
    internal class OnOffControllerSPMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Shares the on/off controller overload group, so OverloadGroupSubId must stay distinct.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Control:OnOffController");

        public string OverloadGroupSubId => typeof(OnOffControllerSPMultipleChannelNode).ToString();

        public Node OriginalNode { get; set; }

        public OnOffControllerSPMultipleChannelNode(
            NationalInstruments.Analysis.SourceModel.OnOffControllerSPMultipleChannelNode viMethodCall,
            Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo) { }

        protected OnOffControllerSPMultipleChannelNode(
            Node parentNode,
            OnOffControllerSPMultipleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Returns the concrete type so a copy keeps these checks.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) =>
            new OnOffControllerSPMultipleChannelNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation comes first so the function dependency is registered before the
            // checks run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only L0 and L1 are required; L3 is only recommended, and there is only one R
            // terminal, unlike the other on/off nodes.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T1"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));

            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
    }
}
