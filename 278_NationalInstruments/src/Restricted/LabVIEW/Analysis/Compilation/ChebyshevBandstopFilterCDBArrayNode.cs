/*
 * Compiler node for a Chebyshev bandstop filter call whose class name carries CDBArray. It is
 * built from the source-model call's target, and after base type propagation it reports which of
 * ten named terminals are unwired. It shares its overload group with the other Chebyshev bandstop
 * nodes and is distinguished from them by its type name.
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
    internal class ChebyshevBandstopFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Passes the call's Target, reached through an as cast to MethodCall. If the cast yields
        /// null, the Target read throws a NullReferenceException.
        /// </summary>
        public ChebyshevBandstopFilterCDBArrayNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevBandstopFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as global::NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        { }
        protected ChebyshevBandstopFilterCDBArrayNode(Node parentNode, ChebyshevBandstopFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Creates the copy as this concrete type, so the copy keeps the ten-terminal check and
            // its overload sub-id.
            return new ChebyshevBandstopFilterCDBArrayNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited before the checks. L0 is required; nine terminals are
            // recommended, including B0, which the bandpass nodes do not check.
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
            // This matches the group string of ChebyshevBandstopFilterCDBNode,
            // ChebyshevBandstopFilterDBLArrayNode and ChebyshevBandstopFilterDBLNode, so all four
            // share one overload group.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter"); }
        }
        public string OverloadGroupSubId
        {
            // Each bandstop class returns its own namespace-qualified type name here, so members
            // of the shared group never collide.
            get { return typeof(ChebyshevBandstopFilterCDBArrayNode).ToString(); }
        }
        /// <summary>
        /// Not assigned anywhere in this class, so it is null unless set externally.
        /// </summary>
        public Node OriginalNode { get; set; }  
    }
    #endregion
}
