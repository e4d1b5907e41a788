/*
 * Wraps a source-model call of the same class name as a compiler node, handing the call's Target,
 * the parent and the terminal info to BaseAnalysisNode. Type propagation awaits the base pass and
 * then checks nine named terminals. L0 is tested as required and the other eight as recommended.
 * CopyNodeInto duplicates the node through the protected copying constructor. The IOverloadGroup
 * members return a group string and a type-based sub id.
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
    /// Equi-Ripple Lowpass Filter (2D DBL) Array Node.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.DocumentationRules", @"SA1649:FileHeaderFileNameDocumentationMustMatchTypeName", Justification = @"MethodInformation requires this name.")]
    internal class EquiRippleLowpassFilter2DDBLArrayNode : BaseAnalysisNode, IOverloadGroup
    {
        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilter2DDBLArrayNode class.
        /// </summary>
        /// <param name="viMethodCall">The method to base the node on.</param>
        /// <param name="parentNode">The new parent's node.</param>
        /// <param name="terminalInfo">The terminal info common to mapping information and fixed positions in front end IO.</param>
        public EquiRippleLowpassFilter2DDBLArrayNode(NationalInstruments.Analysis.SourceModel.EquiRippleLowpassFilter2DDBLArrayNode viMethodCall, Node parentNode, PluginNodeTerminalInfo terminalInfo)
            : base(viMethodCall.Target, parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the EquiRippleLowpassFilter2DDBLArrayNode class.
        /// </summary>
        protected EquiRippleLowpassFilter2DDBLArrayNode(Node parentNode, EquiRippleLowpassFilter2DDBLArrayNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The copy uses this instance as its source under newParentNode; the base copying
            // constructor does all the state transfer, since this class keeps only the
            // OriginalNode property, which this path never assigns.
            return new EquiRippleLowpassFilter2DDBLArrayNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Type propagation for EquiRippleLowpassFilter2DDBLArrayNode.
        /// </summary>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Awaiting the base pass first means the checks below run only after it finishes; an
            // exception from it skips every check.
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            // L0 alone goes through the required test, while the next eight lines use the
            // recommended test.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName("L0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L1"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L2"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L3"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("T0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R0"));
            // B0 sits between R0 and L4 in the recommended list, making nine terminals checked in
            // all for this node.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("B0"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("L4"));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName("R4"));
        }

        #region AUTO-GENERATED
        /// <inheritdoc/>
        public string OverloadGroup
        {
            // Five other equi-ripple lowpass nodes in this namespace return this same group
            // string, so the group alone does not tell them apart.
            get { return LocalizationHelpers.NotLocalized("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter"); }
        }

        /// <inheritdoc/>
        public string OverloadGroupSubId
        {
            // The sub id is what separates this node from the others in its group: Type.ToString
            // yields the full name,
            // NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilter2DDBLArrayNode.
            get { return typeof(EquiRippleLowpassFilter2DDBLArrayNode).ToString(); }
        }

        /// <inheritdoc/>
        public Node OriginalNode { get; set; }

        #endregion
    }
}
