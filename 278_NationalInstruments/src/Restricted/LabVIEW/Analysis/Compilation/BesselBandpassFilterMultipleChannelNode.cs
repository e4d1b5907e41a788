/*
 * Represents the Bessel bandpass filter multiple channel call as a node in the compiler's dataflow
 * graph and checks its wiring during type propagation. The public constructor casts the
 * source-model node to MethodCall and passes its Target to BaseAnalysisNode along with the parent
 * and terminal info. CopyNodeInto rebuilds the node through the protected copy constructor when a
 * graph is copied. DoTypePropagationAsync runs the base propagation and then tests terminal
 * connections. The IOverloadGroup members give a fixed group key and this type's full name as the
 * sub-identifier.
 */
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// The compilation node for Berssel Bandpass Filter Multiple Channel.
    /// </summary>
    internal class BesselBandpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance of a compilation node for the bessel bandpass filter multiple channel node.
        /// </summary>
        public BesselBandpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.BesselBandpassFilterMultipleChannelNode viMethodCall, Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo) :
                    base(((NationalInstruments.SourceModel.MethodCall)viMethodCall).Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="parentNode">Node containing this one.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Node copy information.</param>
        protected BesselBandpassFilterMultipleChannelNode(Node parentNode, BesselBandpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
                    base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }
        /// <summary>
        /// Building the copy through the protected constructor keeps the concrete type, so the copy
        /// still runs this class's terminal checks and reports the same overload members.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BesselBandpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }
        #endregion

        #region Type Propagation
        /// <summary>
        /// Only L0 goes through the required-terminal test; the other seven (L1, L2, L3, T0, R0,
        /// L4, R4) go through the recommended test, and this variant has no B0 check.
        /// </summary>
        public override async Task DoTypePropagationAsync(
           Node node,
           NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor,
           CompileCancellationToken cancellationToken)
        {
            // Awaited before the checks, so the base propagation has finished before any terminal
            // is tested.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"));
        }
        #endregion

        #region IOverloadGroup
        public string OverloadGroup
        {
            // The key is a fixed string marked as not localized; it differs from the Bessel
            // Bandstop Filter key returned by the bandstop nodes here.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Bessel Bandpass Filter"); }
        }

        public string OverloadGroupSubId
        {
            // Type.ToString yields the namespace-qualified name,
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandpassFilterMultipleChannelNode;
            // because typeof is used instead of GetType, a subclass would report this same name.
            get { return typeof(BesselBandpassFilterMultipleChannelNode).ToString(); }
        }

        /// <summary>
        /// Nothing in this class reads or assigns it; any value comes through the public setter.
        /// </summary>
        public Node OriginalNode { get; set; }
        #endregion
    }
}
