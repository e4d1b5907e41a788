using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler.SemanticAnalysis;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Compile-time node for the single-channel Bessel highpass overload. Unlike the other highpass
    /// variants it does not check B0, so its checks match the lowpass node's.
    /// </summary>
    internal class BesselHighpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="viMethodCall">The method call from the DFIR for this instance.</param>
        /// <param name="parentNode">The parent node of this instance.</param>
        /// <param name="terminalInfo">The terminal info for the menu item associated with this instance.</param>
        public BesselHighpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.BesselHighpassFilterSingleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance during cloning.
        /// </summary>
        /// <param name="parentNode">The node that contains this instance.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about what is being cloned.</param>
        protected BesselHighpassFilterSingleChannelNode(NationalInstruments.Dfir.Node parentNode, BesselHighpassFilterSingleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Must construct this exact type so the clone keeps this class's terminal checks and
            // overload identity.
            return new BesselHighpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        /// <returns>Artificial task that holds semantic analysis.</returns>
        async public override System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base pass runs before the terminal checks below.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // Only L0 is required; every other terminal checked here is only recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"))
                ;
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L1"))
                ;
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L3"))
                ;
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("T0"))
                ;
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R0"))
                ;
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("L4"))
                ;
            // B0 is not checked in this variant, so leaving it unwired gives no recommendation
            // here.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName("R4"))
                ;
        }

        // IOverloadGroup
        /// <summary>
        /// Group of overload methods
        /// </summary>
        public string OverloadGroup
        {
            get
            {
                // This fixed identifier must match the other Bessel highpass variants exactly, so
                // it is not localized.
                return LocalizationHelpers.NotLocalized(@"NI:Analysis:Signal Processing:Bessel Highpass Filter");
            }
        }

        // IOverloadGroup
        /// <summary>
        /// Unique string idenitfying the specific overload methods within a group and
        /// the unique group. The string can be user facing.
        /// </summary>
        public string OverloadGroupSubId
        {
            get
            {
                // The full type name keeps this overload distinct inside the shared highpass
                // group.
                return typeof(BesselHighpassFilterSingleChannelNode).ToString();
            }
        }

        /// <summary>
        /// Back reference to the VIMethodCall that generated this node
        /// </summary>
        public Node OriginalNode
        {
            get;
            set;
        }
    }
}
