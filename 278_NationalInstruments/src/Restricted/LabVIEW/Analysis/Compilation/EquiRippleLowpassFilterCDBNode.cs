/*
 * Wraps a source-model call of the same class name as a compiler node, passing its Target, the
 * parent and the terminal info to BaseAnalysisNode. Once the base type-propagation pass has been
 * awaited, nine named terminals are checked for wiring, with L0 as the only required one. Copying
 * goes through CopyNodeInto and the protected copying constructor. IOverloadGroup returns a shared
 * group string plus a sub id derived from this type.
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
    /// Equi-Ripple Lowpass Filter (CDB) Node.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", @"SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = @"MethodInformation requires this name.")]
    internal class EquiRippleLowpassFilterCDBNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilterCDBNode class.
        /// </summary>
        /// <param name="viMethodCall">The method to base the node on.</param>
        /// <param name="parentNode">The new parent's node.</param>
        /// <param name="terminalInfo">The terminal info common to mapping information and fixed positions in front end IO.</param>
        public EquiRippleLowpassFilterCDBNode(NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterCDBNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilterCDBNode class.
        /// </summary>
        protected EquiRippleLowpassFilterCDBNode(Node parentNode, EquiRippleLowpassFilterCDBNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy is built from this instance under newParentNode, and the base copying
            // constructor carries the state over; OriginalNode is not set on this path.
            return new EquiRippleLowpassFilterCDBNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type propagation for EquiRippleLowpassFilterCDBNode.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The checks that follow wait for the base pass to complete, and an exception from
            // that pass leaves them all unrun.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // Only L0 uses the required test; the eight terminals below use the recommended test,
            // in the order written.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            // B0 is part of this node's recommended checks, placed between R0 and L4.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

        #region AUTO-GENERATED
        /// <inheritdoc/>
        public string OverloadGroup
        {
            // The constant is wrapped in NotLocalized and matches the group string of the other
            // equi-ripple lowpass nodes.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter"); }
        }

        /// <inheritdoc/>
        public string OverloadGroupSubId
        {
            // Type.ToString returns the qualified name
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilterCDBNode,
            // the value that separates this node within its shared group.
            get { return typeof(EquiRippleLowpassFilterCDBNode).ToString(); }
        }

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        #endregion
    }
}
