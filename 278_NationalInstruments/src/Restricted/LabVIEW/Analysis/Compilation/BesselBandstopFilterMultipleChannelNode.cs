/*
 * Wraps a source-model call of the same class name as a compiler node, passing the call's Target,
 * the parent and the terminal info to BaseAnalysisNode. Type propagation awaits the base pass and
 * then checks the wiring of eight named terminals. L0 is the only one checked as required. Copies
 * come from CopyNodeInto through the protected copying constructor. Through IOverloadGroup the
 * node reports a fixed group string and a sub id built from its own type.
 */
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.LabVIEW.Analysis.Compilation
{
    /// <summary>
    /// Bessel Bandstop Filter Multiple Channel Node.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", @"SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = @"MethodInformation requires this name.")]
    internal class BesselBandstopFilterMultipleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the BesselBandstopFilterMultipleChannelNode class.
        /// </summary>
        /// <param name="viMethodCall">The method to base the node on.</param>
        /// <param name="parentNode">The new parent's node.</param>
        /// <param name="terminalInfo">The terminal info common to mapping information and fixed positions in front end IO.</param>
        public BesselBandstopFilterMultipleChannelNode(NationalInstruments.Analysis.SourceModel.BesselBandstopFilterMultipleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the BesselBandstopFilterMultipleChannelNode class.
        /// </summary>
        protected BesselBandstopFilterMultipleChannelNode(Node parentNode, BesselBandstopFilterMultipleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new node takes this instance as its source and attaches to newParentNode; the
            // base copying constructor carries all state, because this class sets none of its own.
            return new BesselBandstopFilterMultipleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type propagation for BesselBandstopFilterMultipleChannelNode.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited first, so the terminal checks below run only after it
            // completes; if it throws, no check runs.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Only L0 gets the required test; the seven lines after it use the recommended test,
            // so a terminal's wiring rule is changed by moving it between these two calls.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            // The recommended checks run in a fixed order: L1 to L3, then T0, R0, L4 and R4, with
            // no B0 check for this node.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

        #region AUTO-GENERATED
        /// <inheritdoc/>
        public string OverloadGroup
        {
            // The group string is a constant passed through NotLocalized and depends on no
            // instance state.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Bessel Bandstop Filter"); }
        }

        /// <inheritdoc/>
        public string OverloadGroupSubId
        {
            // Type.ToString gives the namespace-qualified name, e.g.
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselBandstopFilterMultipleChannelNode,
            // so renaming or moving the class changes this id.
            get { return typeof(BesselBandstopFilterMultipleChannelNode).ToString(); }
        }

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        #endregion
    }
}
