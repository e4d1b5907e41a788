/*
 * Compiler node for the Chebyshev bandstop filter call named with DBL. It hands the source-model
 * call's target to the base node and, once base type propagation finishes, reports unwired
 * terminals: L0 as required and nine others as recommended. It belongs to the shared bandstop
 * overload group and uses its type name as its sub-id.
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
    internal class ChebyshevBandstopFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Reaches Target through an as cast to MethodCall. A null result from that cast raises a
        /// NullReferenceException here.
        /// </summary>
        public ChebyshevBandstopFilterDBLNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevBandstopFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as global::NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        { }
        protected ChebyshevBandstopFilterDBLNode(Node parentNode, ChebyshevBandstopFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies are made as this exact type, so their terminal checks and overload sub-id
            // match the source node.
            return new ChebyshevBandstopFilterDBLNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass must finish, by await, before these tests run. Only L0 is checked as
            // required; all nine others, including B0, are checked as recommended.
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
            // This string is identical to the other three bandstop nodes' group string, which ties
            // the four together as one overload group.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter"); }
        }
        public string OverloadGroupSubId
        {
            // Each class supplies its namespace-qualified name here, so this sub-id differs from
            // the others in the group.
            get { return typeof(ChebyshevBandstopFilterDBLNode).ToString(); }
        }
        /// <summary>
        /// This class never assigns it; external code must set it.
        /// </summary>
        public Node OriginalNode { get; set; }  
    }
    #endregion
}
