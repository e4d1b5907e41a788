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
    /// Compiler node for the multiple-channel on/off controller; it is the strictest on/off
    /// variant.
    /// </summary>
    internal class OnOffControllerMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Uses the same group as the other on/off controllers; the type name in OverloadGroupSubId
        /// keeps them apart.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Control:OnOffController");

        public string OverloadGroupSubId => typeof(OnOffControllerMultipleChannelNode).ToString();

        public Node OriginalNode { get; set; }

        public OnOffControllerMultipleChannelNode(
            NationalInstruments.Analysis.SourceModel.OnOffControllerMultipleChannelNode viMethodCall,
            Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo) { }

        protected OnOffControllerMultipleChannelNode(
            Node parentNode,
            OnOffControllerMultipleChannelNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo) { }

        /// <summary>
        /// Returns the concrete type so a copied node keeps its required-terminal set.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) =>
            new OnOffControllerMultipleChannelNode(newParentNode, this, copyInfo);

        public override async Task DoTypePropagationAsync(Node node,
            ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Base propagation comes first so the function dependency is registered before the
            // checks report.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0, L1 and L3 are all required here, whereas the SP variant only recommends L3.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L3"));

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
