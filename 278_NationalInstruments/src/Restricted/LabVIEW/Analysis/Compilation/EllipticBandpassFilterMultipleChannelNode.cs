using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Compiler-side node for one data-type variant of the elliptic bandpass filter. It joins the
    /// other variants through the shared OverloadGroup string below. Its terminals are looked up by
    /// name, so the names here must match the terminal info the node was built with.
    /// </summary>
    internal class EllipticBandpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Construct node from VI Model method call.
        /// </summary>
        public EllipticBandpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.EllipticBandpassFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }


        /// <summary>
        /// Construct node from another node for graph related copy operations.
        /// </summary>
        /// <param name="parentNode">Parent node of new copy.</param>
        /// <param name="nodeToCopy">Node to copy.</param>
        /// <param name="nodeCopyInfo">Information about existing node copy operation.</param>
        protected EllipticBandpassFilterMultipleChannelNode(Node parentNode, EllipticBandpassFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }


        /// <summary>
        /// Copies this node to a new parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">The copy info object, ignore it if you don't copy procedures.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy must be this exact type, not the base class, so that OverloadGroupSubId and
            // the terminal checks stay the same after graph copies.
            return new EllipticBandpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Perform basic type checking semantics to validate a node.  This method is called on all nodes in the DFIR graph.
        /// </summary>
        /// <param name="node">Node being analyzed as part of semantic analysis</param>
        /// <param name="typePropagationAccessor">Accessor class for terminal types.</param>
        /// <param name="cancellationToken">Compile cancellation token</param>
        public async override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base type propagation runs first, so the terminal checks below work on terminals
            // the base has already processed.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only required terminal; leaving it unwired is reported as an error rather
            // than a recommendation.
            this.GetTerminalByName("L0").TestRequiredTerminalConnected();
            // The remaining terminals are only recommended. As in the single-channel variant, this
            // list has no B0 check, so an unwired B0 is not flagged here.
            this.GetTerminalByName("L1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L2").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L3").TestRecommendedTerminalConnected();
            this.GetTerminalByName("T0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R0").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B1").TestRecommendedTerminalConnected();
            this.GetTerminalByName("L4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("R4").TestRecommendedTerminalConnected();
            this.GetTerminalByName("B2").TestRecommendedTerminalConnected();

        }

        #region IOverloadGroup Members

        /// <summary>
        /// The overload group that this node belongs to.
        /// All nodes that return the same string are considered to be in the
        /// same overload group and are candidates to be overloads of each other.
        /// </summary>
        public string OverloadGroup
        {
            // This string must be identical, character for character, across every variant, or the
            // variant drops out of the overload group. It is deliberately not localized, so it
            // stays the same in every language.
            get { return NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Elliptic Bandpass Filter"); }
        }

        /// <summary>
        /// Overload group subid for sorting order of nodes in the overload group.
        /// </summary>
        public string OverloadGroupSubId
        {
            // The full type name keeps this sub-id unique within the group and gives a stable sort
            // key. Renaming or moving the class changes the sort order.
            get { return typeof(EllipticBandpassFilterMultipleChannelNode).ToString(); }
        }

        /// <summary>
        /// The original node the overload group uses to display documentation and to sort the nodes in the overload group.
        /// </summary>
        public Node OriginalNode
        {
            // The overload group sets this property; the node itself never assigns it.
            get;
            set;
        }
        #endregion
    }
}
