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
    /// Represents the Linear Fit DBL Scalar instance node.
    /// </summary>
    internal class CurveFittingLinearDBLScalarNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="viMethodCall">The node in source model corresponding to this node.</param>
        /// <param name="parentNode">The parent node in which this node resides.</param>
        /// <param name="terminalInfo">Contains information about the terminals of this node.</param>
        public CurveFittingLinearDBLScalarNode(
            NationalInstruments.Analysis.SourceModel.CurveFittingLinearDBLScalarNode viMethodCall,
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
        protected CurveFittingLinearDBLScalarNode(Node parentNode, CurveFittingLinearDBLScalarNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            // Returning this concrete type keeps the copy in the Linear Fit overload group and
            // keeps its terminal checks.
            return new CurveFittingLinearDBLScalarNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Terminal checks must follow the base pass, which settles the terminals and their
            // types.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 and L1 are required: leaving either unwired is reported as an error, while the
            // remaining terminals only warn. Moving a name between the two kinds changes whether
            // existing diagrams still compile.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Math:Linear Fit");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(CurveFittingLinearDBLScalarNode).ToString();

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }
    }
}
