using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Restricted;
using NationalInstruments.Analysis.SourceModel;
using TerminalInfo = NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Represents the Power Fit DBL Array instance node.
    /// </summary>
    internal class CurveFittingPowerDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="viMethodCall">The node in source model corresponding to this node.</param>
        /// <param name="parentNode">The parent node in which this node resides.</param>
        /// <param name="terminalInfo">Contains information about the terminals of this node.</param>
        public CurveFittingPowerDBLArrayNode(
            NationalInstruments.Analysis.SourceModel.CurveFittingPowerDBLArrayNode viMethodCall,
            Node parentNode,
            TerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// A copy constructor used only as part of the node copy process.
        /// </summary>
        /// <param name="parentNode">The parent node in which the copy of this node should reside.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="nodeCopyInfo">Contains information about which elements of the diagram are to be copied.</param>
        protected CurveFittingPowerDBLArrayNode(Node parentNode, CurveFittingPowerDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of the current node.
        /// </summary>
        /// <param name="newParentNode">The parent node in which the copy of this node should reside.</param>
        /// <param name="copyInfo">Contains information about which elements of the diagram are to be copied.</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this concrete type keeps the copy in the Power Fit overload group with the
            // same terminal checks.
            return new CurveFittingPowerDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Connection checks come after the base pass, since that pass sets up the terminals
            // looked up by name.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only L0 and L1 are required and raise errors when unwired; the rest raise warnings.
            // Names are plain strings, so a terminal renamed elsewhere would no longer match here.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Math:Power Fit");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(CurveFittingPowerDBLArrayNode).ToString();

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }
    }
}
