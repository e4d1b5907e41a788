/*
 * Compiler-side graph node whose overload group is the elliptic highpass filter and whose subgroup
 * id is this DBL class. It is constructed from the Target of a source-model method call and cloned
 * through CopyNodeInto when the graph is copied. Its type-propagation step awaits the base pass,
 * then checks ten terminals by name: one as required and nine as recommended.
 */
using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Declares no fields of its own apart from OriginalNode; the class only adds copy support,
    /// wiring checks and IOverloadGroup members to BaseAnalysisNode.
    /// </summary>
    internal class EllipticHighpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        //**********************************************
        #region Constructors

        public EllipticHighpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterDBLNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Invoked from CopyNodeInto; it delegates the whole copy to the base constructor.
        /// </summary>
        protected EllipticHighpassFilterDBLNode(NationalInstruments.Dfir.Node parentNode, EllipticHighpassFilterDBLNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        //**********************************************
        #region Copy

        protected override NationalInstruments.Dfir.Node CopyNodeInto(
            NationalInstruments.Dfir.Node newParentNode,
            NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Creating this concrete type, not a base node, keeps the copy's checks and overload
            // ids the same.
            return new EllipticHighpassFilterDBLNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************
        #region Semantic Analysis
          
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited first; the terminal names that follow are exact string
            // literals tied to the terminal info.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Test that required terminals are wired up
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Uses the same nine recommended names as the CDB and 2D highpass nodes; L2 is not
            // checked here.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            // Same recommended check as above; the separate block has no effect.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        #endregion

        #region IOverloadGroup

        /// <summary>
        /// Shared by all highpass nodes in the document, so the group string alone does not pick
        /// this variant.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Highpass Filter");

        /// <summary>
        /// Gives the namespace-qualified name, e.g.
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterDBLNode,
        /// so a rename or namespace change alters the id.
        /// </summary>
        public string OverloadGroupSubId => typeof(EllipticHighpassFilterDBLNode).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
        #endregion
    }
}
