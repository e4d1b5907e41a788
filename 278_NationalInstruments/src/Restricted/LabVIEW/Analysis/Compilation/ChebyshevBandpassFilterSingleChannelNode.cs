/*
 * Compiler node for a single-channel Chebyshev bandpass filter call. It takes the source-model
 * call's target as its source and, once base type propagation finishes, reports which of nine
 * named terminals are unwired. Its overload group string is shared with the multiple-channel
 * bandpass node, and its sub-id, the class name, tells the two apart.
 */
using System.Runtime.CompilerServices;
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
    internal class ChebyshevBandpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The call is cast to MethodCall with as. A null cast result makes the Target read throw a
        /// NullReferenceException, so the base constructor never runs.
        /// </summary>
        public ChebyshevBandpassFilterSingleChannelNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevBandpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as global::NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        { }
        protected ChebyshevBandpassFilterSingleChannelNode(Node parentNode, ChebyshevBandpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // Copies are created as this same type rather than a plain base node, so they keep the
            // checks and overload identity defined here.
            return new ChebyshevBandpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The connection tests follow the awaited base pass. L0 alone is checked as required,
            // and L1 through R4 as recommended, so an unwired L0 is reported with more weight than
            // the rest.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("B1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }

        public string OverloadGroup
        {
            // This is the same group string as ChebyshevBandpassFilterMultipleChannelNode, which
            // places both in one overload group.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"); }
        }
        public string OverloadGroupSubId
        {
            // The full namespace-qualified type name keeps this sub-id distinct from the other
            // member of the group.
            get { return typeof(ChebyshevBandpassFilterSingleChannelNode).ToString(); }
        }
        /// <summary>
        /// This class never writes it; its value comes only from outside callers.
        /// </summary>
        public Node OriginalNode { get; set; }  
    }
    #endregion
}
