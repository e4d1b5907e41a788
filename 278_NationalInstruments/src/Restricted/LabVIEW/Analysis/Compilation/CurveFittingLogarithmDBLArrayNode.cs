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
    /// Represents the Logarithm DBL Array instance node.
    /// </summary>
    internal class CurveFittingLogarithmDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="viMethodCall">The node in source model corresponding to this node.</param>
        /// <param name="parentNode">The parent node in which this node resides.</param>
        /// <param name="terminalInfo">Contains information about the terminals of this node.</param>
        public CurveFittingLogarithmDBLArrayNode(
            NationalInstruments.Analysis.SourceModel.CurveFittingLogarithmDBLArrayNode viMethodCall,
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
        protected CurveFittingLogarithmDBLArrayNode(Node parentNode, CurveFittingLogarithmDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            // The copy keeps this concrete type, staying in the Logarithm Fit overload group with
            // the same checks.
            return new CurveFittingLogarithmDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass must complete first so the terminals tested below exist with their
            // types.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 and L1 are required and give errors when unwired; all later terminals give
            // warnings only.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            // T1 is checked here but T0 is not, so an unwired T0 on this node raises no warning.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Math:Logarithm Fit");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(CurveFittingLogarithmDBLArrayNode).ToString();

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }
    }
}
