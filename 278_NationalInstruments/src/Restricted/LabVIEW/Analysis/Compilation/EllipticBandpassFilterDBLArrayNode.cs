/*
 * Compiler-side graph node whose overload group is the elliptic bandpass filter and whose subgroup
 * id is this DBL-array class. It is created from a source-model method call and copied into new
 * parents when the graph is transformed. During type propagation it first awaits the base pass,
 * then looks up eleven terminals by name: one goes through the required check and ten through the
 * recommended check.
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
    /// Declares no fields of its own apart from the OriginalNode auto-property; it only overrides
    /// copying and type propagation and supplies the three IOverloadGroup members.
    /// </summary>
    internal class EllipticBandpassFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        //**********************************************
        #region Constructors

        public EllipticBandpassFilterDBLArrayNode(NationalInstruments.Analysis.SourceModel.EllipticBandpassFilterDBLArrayNode viMethodCall, NationalInstruments.Dfir.Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Called from CopyNodeInto; it forwards the parent, the original node and the copy info to
        /// BaseAnalysisNode and does no copying itself.
        /// </summary>
        protected EllipticBandpassFilterDBLArrayNode(NationalInstruments.Dfir.Node parentNode, EllipticBandpassFilterDBLArrayNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo) : base (parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        #endregion

        //**********************************************
        #region Copy

        protected override NationalInstruments.Dfir.Node CopyNodeInto(
            NationalInstruments.Dfir.Node newParentNode,
            NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Building this concrete type, rather than a base node, keeps the copy's terminal
            // checks and overload ids the same as the original's.
            return new EllipticBandpassFilterDBLArrayNode(newParentNode, this, copyInfo);
        }
        #endregion

        //**********************************************
        #region Semantic Analysis
          
        public async override Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base propagation is awaited before any terminal is looked up. Terminals are
            // found by string literal, so renaming a terminal in the terminal info needs the
            // matching literal changed here.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Test that required terminals are wired up
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));

            // Only L0 uses the required check; the rest use the recommended check. This bandpass
            // node is the only one in the document that also checks L2.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));

            // Same recommended check as the block above; splitting it into a second block does not
            // change behaviour.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B2"));
        }
        #endregion

        #region IOverloadGroup

        /// <summary>
        /// Differs from the highpass nodes' group string only in the filter word.
        /// </summary>
        public string OverloadGroup => LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Bandpass Filter");

        /// <summary>
        /// Type.ToString gives the namespace-qualified name, e.g.
        /// NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticBandpassFilterDBLArrayNode,
        /// so renaming or moving the class changes this id.
        /// </summary>
        public string OverloadGroupSubId => typeof(EllipticBandpassFilterDBLArrayNode).ToString();

        public NationalInstruments.Dfir.Node OriginalNode { get; set; }
        #endregion
    }
}
