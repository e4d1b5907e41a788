/*
 * Compiler-side graph node whose overload group is the elliptic highpass filter and whose subgroup
 * id is this 2D DBL-array class. It is built from a source-model method call, whose Target alone
 * is passed to the base. During graph transforms it is cloned through CopyNodeInto. Type
 * propagation awaits the base pass and then checks ten named terminals: one as required and nine
 * as recommended.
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
    /// Declares no fields of its own apart from OriginalNode; behaviour comes from BaseAnalysisNode
    /// plus the overrides and IOverloadGroup members below.
    /// </summary>
    internal class EllipticHighpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        //**********************************************
        #region Constructors

        public EllipticHighpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.EllipticHighpassFilter2DDBLArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Reached only through CopyNodeInto here; it hands the original and the copy info to the
        /// base constructor without copying anything itself.
        /// </summary>
        protected EllipticHighpassFilter2DDBLArrayNode(NationalInstruments.Dfir.Node parentNode, EllipticHighpassFilter2DDBLArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        //**********************************************
        #region Copy

        protected override NationalInstruments.Dfir.Node CopyNodeInto(
            NationalInstruments.Dfir.Node newParentNode,
            NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Creating this concrete type keeps the copy on the same terminal checks and overload
            // ids as the original.
            return new EllipticHighpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************
        #region Semantic Analysis
          
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited first, so the named terminals are read only after it
            // finishes. The names are plain literals, so they must match the terminal info
            // exactly.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Test that required terminals are wired up
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Recommended checks cover L1, L3, T0, R0, B0, B1, L4, R4 and B2; unlike the bandpass
            // node, L2 is not checked.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            // Same check as the block above; the blank-line split has no effect.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        #endregion

        #region IOverloadGroup

        /// <summary>
        /// The same group string is returned by every highpass node in the document; only
        /// OverloadGroupSubId tells them apart.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Highpass Filter");

        /// <summary>
        /// Yields the namespace-qualified class name, e.g.
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticHighpassFilter2DDBLArrayNode,
        /// so renaming or moving the class changes it.
        /// </summary>
        public string OverloadGroupSubId => typeof(EllipticHighpassFilter2DDBLArrayNode).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
        #endregion
    }
}
