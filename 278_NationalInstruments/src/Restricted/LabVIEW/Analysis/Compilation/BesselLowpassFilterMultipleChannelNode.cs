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
    /// Compile-time node for the multiple-channel Bessel lowpass overload. Only the signal input on
    /// L0 is required; the other inputs only draw a recommendation when left unwired.
    /// </summary>
    internal class BesselLowpassFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        /// <param name="viMethodCall">The method call from the DFIR for this instance.</param>
        /// <param name="parentNode">The parent node of this instance.</param>
        /// <param name="terminalInfo">The terminal info for the menu item associated with this instance.</param>
        public BesselLowpassFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.BesselLowpassFilterMultipleChannelNode viMethodCall, NationalInstruments.Dfir.Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance during cloning.
        /// </summary>
        /// <param name="parentNode">The node that contains this instance.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about what is being cloned.</param>
        protected BesselLowpassFilterMultipleChannelNode(NationalInstruments.Dfir.Node parentNode, BesselLowpassFilterMultipleChannelNode nodeToCopy, NationalInstruments.Dfir.NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NationalInstruments.Dfir.NodeCopyInfo copyInfo)
        {
            // Must construct this exact type so the clone keeps this class's terminal checks and
            // overload identity; the base copy constructor carries the copied state.
            return new BesselLowpassFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        /// <returns>Artificial task that holds semantic analysis.</returns>
        async public override System.Threading.Tasks.Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // The base pass runs first, so the terminal checks below see the node after the base
            // type propagation has finished.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            // L0 is the only required terminal; leaving it unwired is reported as an error rather
            // than a recommendation.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName("L0"))
                ;
            // The remaining terminals are only recommended, so leaving any of them unwired does
            // not stop the check from going on to the next one.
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
                // This text is a fixed identifier that must match across every Bessel lowpass
                // variant, so it is marked as not localized and must not be translated or reworded
                // in one class alone.
                return LocalizationHelpers.NotLocalized(@"NI:Analysis:Signal Processing:Bessel Lowpass Filter")
                    ;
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
                // The full type name tells this overload apart within the shared group, so
                // renaming or moving the class changes the identifier.
                return typeof(BesselLowpassFilterMultipleChannelNode).ToString();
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
