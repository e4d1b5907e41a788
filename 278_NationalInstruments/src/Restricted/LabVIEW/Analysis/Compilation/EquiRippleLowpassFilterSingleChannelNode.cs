/*
 * Wraps a source-model call of the same class name as a compiler node, passing its Target, the
 * parent and the terminal info to BaseAnalysisNode. After the base type-propagation pass has been
 * awaited, eight named terminals are checked: L0 as required and seven as recommended.
 * CopyNodeInto makes copies via the protected copying constructor. The IOverloadGroup members
 * return the equi-ripple lowpass group string and a sub id built from this type.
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
    /// Equi-Ripple Lowpass Filter Single Channel Node.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", @"SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = @"MethodInformation requires this name.")]
    internal class EquiRippleLowpassFilterSingleChannelNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilterSingleChannelNode class.
        /// </summary>
        /// <param name="viMethodCall">The method to base the node on.</param>
        /// <param name="parentNode">The new parent's node.</param>
        /// <param name="terminalInfo">The terminal info common to mapping information and fixed positions in front end IO.</param>
        public EquiRippleLowpassFilterSingleChannelNode(NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterSingleChannelNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilterSingleChannelNode class.
        /// </summary>
        protected EquiRippleLowpassFilterSingleChannelNode(Node parentNode, EquiRippleLowpassFilterSingleChannelNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy uses this instance as its source under newParentNode; the base copying
            // constructor carries the state, and this path leaves OriginalNode unset.
            return new EquiRippleLowpassFilterSingleChannelNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type propagation for EquiRippleLowpassFilterSingleChannelNode.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass is awaited before the checks, so they start only after it completes,
            // and none run if it throws.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only required terminal; the next seven lines use the recommended test.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            // Unlike the other equi-ripple lowpass nodes, this one has no B0 check, so eight
            // terminals are checked in all.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

        #region AUTO-GENERATED
        /// <inheritdoc/>
        public string OverloadGroup
        {
            // The group string is the constant shared by every equi-ripple lowpass node, wrapped
            // in NotLocalized.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter"); }
        }

        /// <inheritdoc/>
        public string OverloadGroupSubId
        {
            // Type.ToString yields
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilterSingleChannelNode,
            // which distinguishes this node within the shared group.
            get { return typeof(EquiRippleLowpassFilterSingleChannelNode).ToString(); }
        }

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        #endregion
    }
}
