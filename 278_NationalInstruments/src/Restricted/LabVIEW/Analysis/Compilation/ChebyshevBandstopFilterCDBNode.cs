/*
 * Compiler node for the Chebyshev bandstop filter call named with CDB. It forwards the
 * source-model call's target to the base node and checks terminal wiring once base type
 * propagation has run. It joins the bandstop overload group and uses its own type name to stand
 * apart within it.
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
    internal class ChebyshevBandstopFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Relies on an as cast to MethodCall. A failed cast leaves null, and the Target access
        /// then throws a NullReferenceException.
        /// </summary>
        public ChebyshevBandstopFilterCDBNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevBandstopFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as global::NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        { }
        protected ChebyshevBandstopFilterCDBNode(Node parentNode, ChebyshevBandstopFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Returning this type rather than a generic node keeps the copy's wiring checks and
            // overload sub-id intact.
            return new ChebyshevBandstopFilterCDBNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks run after the awaited base pass. L0 must be wired; L1, L2, L3, T0, R0,
            // B0, B1, L4 and R4 are recommended, ten terminals in all.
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
            // This group string is shared with ChebyshevBandstopFilterCDBArrayNode and both DBL
            // bandstop nodes.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandstop Filter"); }
        }
        public string OverloadGroupSubId
        {
            // Because it is the namespace-qualified class name, this sub-id is distinct from every
            // other class in the bandstop group.
            get { return typeof(ChebyshevBandstopFilterCDBNode).ToString(); }
        }
        /// <summary>
        /// This class leaves it unset; any value comes from a caller.
        /// </summary>
        public Node OriginalNode { get; set; }  
    }
    #endregion
}
