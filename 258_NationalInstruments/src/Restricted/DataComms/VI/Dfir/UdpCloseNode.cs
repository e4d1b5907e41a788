using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.ExecutionFramework;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    ///  Main Dfir Node Implementation for the UDP Close node.
    /// </summary>
    internal sealed class UdpCloseNode : PluginNode
    {
        /// <summary>
        /// Terminal name constants.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        public const string ErrorInTerminalName = "error in";
        public const string ConnectionIDTerminalName = "connection ID";

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpCloseNode"/> class.
        /// </summary>
        /// <param name="parentNode">The node that owns this node.</param>
        /// <param name="terminalInfo">The <see cref="PluginNodeTerminalInfo"/> for this node.</param>
        public UdpCloseNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UdpCloseNode"/> class.
        /// </summary>
        /// <param name="parentNode">The node that owns this node.</param>
        /// <param name="nodeToCopy">The node being copied.</param>
        /// <param name="nodeCopyInfo">The <see cref="NodeCopyInfo"/> for the copy operation.</param>
        public UdpCloseNode(Node parentNode, UdpCloseNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a copy of this node
        /// </summary>
        /// <param name="newParentNode">The parent node that will own the new copy.</param>
        /// <param name="copyInfo">The node copy info</param>
        /// <returns>A copy of the node</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new UdpCloseNode(newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The node decomposes very early, so later build stages see only the close primitive
            // wrapper.
            return DecomposeStrategy.Early;
        }

        /// <inheritdoc />
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // Terminals map one to one onto the wrapper. The node's connection ID feeds the
            // wrapper's reference input, and no conversion is inserted.
            UdpClosePrimitiveWrapper primitive = UdpClosePrimitiveWrapper.Create(diagram);
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIDTerminalName, primitive.RefInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, primitive.ErrorInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, primitive.ErrorOutTerm);
            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc />
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Connection ID is the only required input. A missing error in only raises a
            // recommended-connection check.
            SemanticAnalysisTools.TestRequiredTerminalConnected(GetTerminalByName(ConnectionIDTerminalName));
            SemanticAnalysisTools.TestRecommendedTerminalConnected(GetTerminalByName(ErrorInTerminalName));
            // Unlike the other nodes here, this node also runs terminal-usage checks and sets its
            // terminal types through these helpers. It does so after the connection checks.
            this.TestTerminalUsage();
            this.SetTerminalTypes();

            return AsyncHelpers.CompletedTask;
        }
    }
}
