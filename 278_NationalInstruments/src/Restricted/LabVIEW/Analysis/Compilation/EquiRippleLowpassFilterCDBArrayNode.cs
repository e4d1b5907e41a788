/*
 * Wraps a source-model call of the same class name as a compiler node, forwarding the call's
 * Target, the parent and the terminal info to BaseAnalysisNode. Type propagation awaits the base
 * pass and then checks nine named terminals: L0 with the required test and the rest with the
 * recommended test. CopyNodeInto makes copies through the protected copying constructor.
 * IOverloadGroup exposes a group string shared with sibling equi-ripple nodes and a sub id unique
 * to this type.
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
    /// Equi-Ripple Lowpass Filter (CDB) Array Node.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", @"SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = @"MethodInformation requires this name.")]
    internal class EquiRippleLowpassFilterCDBArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilterCDBArrayNode class.
        /// </summary>
        /// <param name="viMethodCall">The method to base the node on.</param>
        /// <param name="parentNode">The new parent's node.</param>
        /// <param name="terminalInfo">The terminal info common to mapping information and fixed positions in front end IO.</param>
        public EquiRippleLowpassFilterCDBArrayNode(NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterCDBArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilterCDBArrayNode class.
        /// </summary>
        protected EquiRippleLowpassFilterCDBArrayNode(Node parentNode, EquiRippleLowpassFilterCDBArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This instance is passed as the copy source and newParentNode as the new parent; the
            // base copying constructor moves all state, as this class keeps none besides the
            // OriginalNode property.
            return new EquiRippleLowpassFilterCDBArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type propagation for EquiRippleLowpassFilterCDBArrayNode.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass must finish before the terminal checks start; if it throws, none of
            // them run.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 is the only terminal checked as required here; the following eight are checked as
            // recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            // B0 is included for this node, checked after R0 and before L4 and R4.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

        #region AUTO-GENERATED
        /// <inheritdoc/>
        public string OverloadGroup
        {
            // This group string is the same constant that the other equi-ripple lowpass nodes
            // return, wrapped in NotLocalized.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter"); }
        }

        /// <inheritdoc/>
        public string OverloadGroupSubId
        {
            // Type.ToString gives
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilterCDBArrayNode,
            // which tells this node apart from others in the same group and changes if the class
            // is renamed or moved.
            get { return typeof(EquiRippleLowpassFilterCDBArrayNode).ToString(); }
        }

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        #endregion
    }
}
