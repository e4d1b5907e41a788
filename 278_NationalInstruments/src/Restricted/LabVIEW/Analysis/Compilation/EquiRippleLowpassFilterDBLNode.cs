/*
 * Wraps a source-model call of the same class name as a compiler node, forwarding its Target, the
 * parent and the terminal info to BaseAnalysisNode. Type propagation first awaits the base pass
 * and then checks nine named terminals, L0 with the required test and the rest with the
 * recommended test. CopyNodeInto duplicates the node through the protected copying constructor.
 * Via IOverloadGroup the node reports the equi-ripple lowpass group string and a sub id taken from
 * its type.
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
    /// Equi-Ripple Lowpass Filter (DBL) Node.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", @"SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = @"MethodInformation requires this name.")]
    internal class EquiRippleLowpassFilterDBLNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilterDBLNode class.
        /// </summary>
        /// <param name="viMethodCall">The method to base the node on.</param>
        /// <param name="parentNode">The new parent's node.</param>
        /// <param name="terminalInfo">The terminal info common to mapping information and fixed positions in front end IO.</param>
        public EquiRippleLowpassFilterDBLNode(NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilterDBLNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilterDBLNode class.
        /// </summary>
        protected EquiRippleLowpassFilterDBLNode(Node parentNode, EquiRippleLowpassFilterDBLNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // This instance is the copy source and newParentNode the new parent; the base copying
            // constructor handles all state, and OriginalNode is not copied on this path.
            return new EquiRippleLowpassFilterDBLNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type propagation for EquiRippleLowpassFilterDBLNode.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base pass runs to completion before any terminal check below; an exception from
            // it ends the method first.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 gets the required test, and the eight lines after it get the recommended test.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            // B0 is among the recommended checks for this node, between R0 and L4.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

        #region AUTO-GENERATED
        /// <inheritdoc/>
        public string OverloadGroup
        {
            // The same group constant is returned by the other equi-ripple lowpass nodes, so only
            // the sub id tells them apart.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter"); }
        }

        /// <inheritdoc/>
        public string OverloadGroupSubId
        {
            // Type.ToString gives
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilterDBLNode;
            // moving or renaming the class changes this id.
            get { return typeof(EquiRippleLowpassFilterDBLNode).ToString(); }
        }

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        #endregion
    }
}
