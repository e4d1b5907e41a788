/*
 * Compiler-side graph node whose overload group is the elliptic highpass filter and whose subgroup
 * id is this multiple-channel class. It is created from the Target of a source-model method call
 * and cloned through CopyNodeInto during graph copies. Type propagation awaits the base pass and
 * then checks nine terminals by name: one as required and eight as recommended.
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
    /// Declares no fields of its own apart from OriginalNode; it relies on BaseAnalysisNode for
    /// state and adds copying, wiring checks and IOverloadGroup members.
    /// </summary>
    internal class EllipticHighpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        //**********************************************
        #region Constructors

        public EllipticHighpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Called by CopyNodeInto; all copying is done by the base constructor.
        /// </summary>
        protected EllipticHighpassFilterMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, EllipticHighpassFilterMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        //**********************************************
        #region Copy

        protected override NationalInstruments.Dfir.Node CopyNodeInto(
            NationalInstruments.Dfir.Node newParentNode,
            NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Building this type keeps the copy's terminal checks and overload ids matching the
            // original.
            return new EllipticHighpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************
        #region Semantic Analysis
          
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited first; the terminal names below are literals that must
            // match the terminal info exactly.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Test that required terminals are wired up
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Unlike the CDB, DBL and 2D highpass nodes, this recommended set leaves out B0, and
            // like them it has no L2 check.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            // Same recommended check continued; the blank-line split does not change behaviour.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        #endregion

        #region IOverloadGroup

        /// <summary>
        /// Same string as every other highpass node here, so only the subgroup id distinguishes
        /// this variant.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Highpass Filter");

        /// <summary>
        /// Evaluates to
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterMultipleChannelNode,
        /// which changes if the class is renamed or moved.
        /// </summary>
        public string OverloadGroupSubId => typeof(EllipticHighpassFilterMultipleChannelNode).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
        #endregion
    }
}
