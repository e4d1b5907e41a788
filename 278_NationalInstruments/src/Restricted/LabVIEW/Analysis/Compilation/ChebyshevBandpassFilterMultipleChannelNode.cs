/*
 * Compiler node for a multiple-channel Chebyshev bandpass filter call. It is built from the
 * source-model call's target and, after the base type propagation, reports which of its named
 * terminals are left unwired. Its overload properties put it in the same group as the
 * single-channel bandpass node and tell the two apart by type name.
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
    internal class ChebyshevBandpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// The call is cast to MethodCall with as. If that cast yields null, reading Target throws
        /// a NullReferenceException before the base constructor runs.
        /// </summary>
        public ChebyshevBandpassFilterMultipleChannelNode(global::NationalInstruments.Analysis.SourceModel.ChebyshevBandpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base((viMethodCall as global::NationalInstruments.SourceModel.MethodCall).Target, parentNode, terminalInfo)
        { }
        protected ChebyshevBandpassFilterMultipleChannelNode(Node parentNode, ChebyshevBandpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        { }
        /// <summary>
        /// Returns this same concrete type, so a copied graph keeps the terminal checks and
        /// overload identity below.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ChebyshevBandpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited first, so the connection checks run only after it
            // completes. L0 is checked as required; the other eight terminals are checked as
            // recommended.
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

        /// <summary>
        /// This string matches ChebyshevBandpassFilterSingleChannelNode's, so both nodes share one
        /// overload group.
        /// </summary>
        public string OverloadGroup
        {
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Chebyshev Bandpass Filter"); }
        }
        public string OverloadGroupSubId
        {
            // Type.ToString yields the namespace-qualified name, which is unique per class and so
            // separates this node within its group.
            get { return typeof(ChebyshevBandpassFilterMultipleChannelNode).ToString(); }
        }
        /// <summary>
        /// Nothing in this class assigns it, so it stays null until some caller sets it.
        /// </summary>
        public Node OriginalNode { get; set; }  
    }
    #endregion
}
