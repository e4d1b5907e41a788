/*
 * Compiler-side graph node whose overload group is the elliptic highpass filter and whose subgroup
 * id is this single-channel class. The public constructor gives the base class only the source
 * call's Target. CopyNodeInto uses the protected constructor so that copies stay this type. Type
 * propagation awaits the base pass and then checks nine named terminals: one as required and eight
 * as recommended, the same set as the multiple-channel node.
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
    /// Declares no fields of its own apart from OriginalNode; it adds copy support, wiring checks
    /// and IOverloadGroup members to BaseAnalysisNode.
    /// </summary>
    internal class EllipticHighpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        //**********************************************
        #region Constructors

        public EllipticHighpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Used by CopyNodeInto; it forwards everything to the base copy constructor.
        /// </summary>
        protected EllipticHighpassFilterSingleChannelNode(NationalInstruments.Dfir.Node parentNode, EllipticHighpassFilterSingleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        //**********************************************
        #region Copy

        protected override NationalInstruments.Dfir.Node CopyNodeInto(
            NationalInstruments.Dfir.Node newParentNode,
            NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Constructing this concrete type keeps the copy on the same checks and overload ids.
            return new EllipticHighpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************
        #region Semantic Analysis
          
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass completes before any terminal is looked up by its literal name.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Test that required terminals are wired up
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // B0 is not checked here, matching the multiple-channel node and unlike the CDB, DBL
            // and 2D highpass nodes.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            // Same recommended check; the second block is only visual grouping.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        #endregion

        #region IOverloadGroup

        /// <summary>
        /// Identical across the highpass nodes; the subgroup id below separates them.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Highpass Filter");

        /// <summary>
        /// Yields
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterSingleChannelNode,
        /// so renaming or moving the class alters it.
        /// </summary>
        public string OverloadGroupSubId => typeof(EllipticHighpassFilterSingleChannelNode).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
        #endregion
    }
}
