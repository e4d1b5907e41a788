using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// Plug-in node that closes a TCP connection. It has connection ID, error in and abort as
    /// inputs, and error out as its only output.
    /// </summary>
    internal sealed class TcpCloseConnectionNode : PluginNode
    {
        #region TerminalNames

        /// <summary>"error out" Terminal Name</summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>"error in" Terminal Name</summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>"abort" Terminal Name</summary>
        public const string AbortTerminalName = "abort";

        /// <summary>"connection ID" Terminal Name</summary>
        public const string ConnectionIDTerminalName = "connection ID";

        #endregion

        /// <summary>
        /// Constructor for node.
        /// </summary>
        /// <param name="parentNode">The new parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        public TcpCloseConnectionNode(Node parentNode, PluginNodeTerminalInfo terminalInfo) : base(parentNode, terminalInfo)
        {
        }

        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="parentNode">The new parent node.</param>
        /// <param name="nodeToCopy">The original node.</param>
        /// <param name="nodeCopyInfo">The copy information.</param>
        public TcpCloseConnectionNode(Node parentNode, TcpCloseConnectionNode nodeToCopy, NodeCopyInfo nodeCopyInfo) : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Creates a copy of this node.
        /// </summary>
        /// <param name="newParentNode">Parent node.</param>
        /// <param name="copyInfo">Copy information passed from above.</param>
        /// <returns>The copied node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new TcpCloseConnectionNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Decomposes this node into primitives.
        /// </summary>
        /// <param name="diagram">Diagram to which decomposed primitives are added.</param>
        /// <param name="terminalAssociator">Terminal associator for associating node terminal to primitive terminals.</param>
        /// <param name="targetInfo">Holds target specific information used for decomposition.</param>
        /// <param name="cancellationToken">Cancellation Token for the compile.</param>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The primitive's reference input takes the connection ID. No connection ID output is
            // associated, so nothing from the connection flows on past this node.
            TcpCloseConnectionPrimitiveWrapper tcpCloseConnectionPrimitiveWrapper = TcpCloseConnectionPrimitiveWrapper.Create(diagram);
            
            // Associate Input terminals with the primitive's terminals
            terminalAssociator.AssociateTerminalByIdentifier(ConnectionIDTerminalName, tcpCloseConnectionPrimitiveWrapper.RefInTerm);
            terminalAssociator.AssociateTerminalByIdentifier(ErrorInTerminalName, tcpCloseConnectionPrimitiveWrapper.ErrorInTerm);
            // Abort is passed straight through to the primitive without any conversion or default.
            terminalAssociator.AssociateTerminalByIdentifier(AbortTerminalName, tcpCloseConnectionPrimitiveWrapper.AbortTerminal);

            // Associate Output terminals with the primitive's terminals
            terminalAssociator.AssociateTerminalByIdentifier(ErrorOutTerminalName, tcpCloseConnectionPrimitiveWrapper.ErrorOutTerm);

            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Determines if and when this node will decompose.
        /// </summary>
        /// <param name="targetInfo">Holds target specific information used for decomposition.</param>
        public override DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // Always decomposed exhaustively into the close primitive wrapper.
            return DecomposeStrategy.DecomposeExhaustively;
        }
        
        /// <summary>
        /// Does the type propagation for this node.
        /// </summary>
        /// <param name="node">The node to do type propagation on.</param>
        /// <param name="typePropagationAccessor">ITypePropagationAccessor given from the TypePropagation algorithm</param>
        /// <param name="cancellationToken">Cancellation Token for the compile.</param>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Connection ID is required, while error in is only recommended.
            SemanticAnalysisTools.TestRequiredTerminalConnected(this.GetTerminalByName(ConnectionIDTerminalName));
            // Terminal usage and the declared terminal types are applied after the connection
            // checks.
            SemanticAnalysisTools.TestRecommendedTerminalConnected(this.GetTerminalByName(ErrorInTerminalName));

            ((PluginNode)this).TestTerminalUsage();
            ((PluginNode)this).SetTerminalTypes();

            return AsyncHelpers.CompletedTask;
        }
    }
}
