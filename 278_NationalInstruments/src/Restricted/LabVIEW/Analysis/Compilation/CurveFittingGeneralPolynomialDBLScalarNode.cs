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
    /// Represents the General Polynomial Fit DBL Scalar instance node.
    /// </summary>
    internal class CurveFittingGeneralPolynomialDBLScalarNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Creates a new node.
        /// </summary>
        /// <param name="viMethodCall">The node in source model corresponding to this node.</param>
        /// <param name="parentNode">The parent node in which this node resides.</param>
        /// <param name="terminalInfo">Contains information about the terminals of this node.</param>
        public CurveFittingGeneralPolynomialDBLScalarNode(
            NationalInstruments.Analysis.SourceModel.CurveFittingGeneralPolynomialDBLScalarNode viMethodCall,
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
        protected CurveFittingGeneralPolynomialDBLScalarNode(Node parentNode, CurveFittingGeneralPolynomialDBLScalarNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            // The copy keeps this concrete type, so it stays in the General Polynomial Fit
            // overload group with the same checks.
            return new CurveFittingGeneralPolynomialDBLScalarNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc/>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs first so the named terminals exist and carry their types before
            // they are tested.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 and L1 are required and give errors when unwired; every other terminal below only
            // gives a warning.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B2"));
        }

        /// <inheritdoc/>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Math:General Polynomial Fit");

        /// <inheritdoc/>
        public string OverloadGroupSubId => typeof(CurveFittingGeneralPolynomialDBLScalarNode).ToString();

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }
    }
}
