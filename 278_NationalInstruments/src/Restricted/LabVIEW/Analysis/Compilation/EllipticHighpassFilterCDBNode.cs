/*
 * Compiler-side graph node whose overload group is the elliptic highpass filter and whose subgroup
 * id is this CDB class. The public constructor hands only the source call's Target to
 * BaseAnalysisNode. CopyNodeInto and the protected constructor keep the concrete type when the
 * graph is copied. Type propagation awaits the base pass and then runs one required and nine
 * recommended connection checks by terminal name.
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
    /// Declares no fields of its own apart from OriginalNode; it overrides only copying and type
    /// propagation and implements IOverloadGroup.
    /// </summary>
    internal class EllipticHighpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        //**********************************************
        #region Constructors

        public EllipticHighpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.EllipticHighpassFilterCDBNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Used by CopyNodeInto; it passes the original and the copy info straight to the base
        /// constructor and copies nothing itself.
        /// </summary>
        protected EllipticHighpassFilterCDBNode(NationalInstruments.Dfir.Node parentNode, EllipticHighpassFilterCDBNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        //**********************************************
        #region Copy

        protected override NationalInstruments.Dfir.Node CopyNodeInto(
            NationalInstruments.Dfir.Node newParentNode,
            NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Building this type keeps the copy's terminal checks and overload ids the same as the
            // original's.
            return new EllipticHighpassFilterCDBNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************
        #region Semantic Analysis
          
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before the checks, so terminals are examined after
            // the base pass. Each is fetched by a string literal that must match the terminal
            // info.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Test that required terminals are wired up
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Same recommended set as the 2D and DBL highpass nodes; no L2 check, and B0 is
            // included.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            // Continues the recommended checks; the blank-line split does not change behaviour.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        #endregion

        #region IOverloadGroup

        /// <summary>
        /// Same group string as the other highpass nodes; the subgroup id below is what separates
        /// this CDB variant.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Highpass Filter");

        /// <summary>
        /// Evaluates to the namespace-qualified name, e.g.
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilterCDBNode,
        /// so it follows any rename or namespace move.
        /// </summary>
        public string OverloadGroupSubId => typeof(EllipticHighpassFilterCDBNode).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
        #endregion
    }
}
