/*
 * Compiler node for the Chebyshev bandstop filter call whose class name carries DBLArray. It is
 * constructed from the source-model call's target, and after base type propagation it checks that
 * L0 is wired and that nine further terminals are wired where recommended. Like the other bandstop
 * nodes, it sits in the bandstop overload group under its own type-name sub-id.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    #region BaseAnalysisNode derived node class.
    internal class ChebyshevBandstopFilterDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The as cast to MethodCall gives null for a non-matching object, and reading Target on
        /// that null throws a NullReferenceException.
        /// </summary>
        public ChebyshevBandstopFilterDBLArrayNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevBandstopFilterDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as global::NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        { }
        protected ChebyshevBandstopFilterDBLArrayNode(Node parentNode, ChebyshevBandstopFilterDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Keeps the concrete type on copy, so the copied node still runs the checks below and
            // reports this class's sub-id.
            return new ChebyshevBandstopFilterDBLArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The wiring tests come only after the awaited base pass. L0 is required, and the
            // remaining nine, B0 among them, are recommended.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup
        {
            // The four bandstop node classes all return this same string, which is what groups
            // them as overloads.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter"); }
        }
        public string OverloadGroupSubId
        {
            // The namespace-qualified type name is unique to this class, so it identifies this
            // member within the group.
            get { return typeof(ChebyshevBandstopFilterDBLArrayNode).ToString(); }
        }
        /// <summary>
        /// Nothing in this class sets it; it remains null until assigned from outside.
        /// </summary>
        public Node OriginalNode { get; set; }  
    }
    #endregion
}
