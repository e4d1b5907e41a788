using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataComms.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;
using System.Threading.Tasks;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.DataComms.DataTypes;
using Diagram = NationalInstruments.Dfir.Diagram;
using Node = NationalInstruments.Dfir.Node;
using Terminal = NationalInstruments.Dfir.Terminal;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// DFIR plugin node for the Network Streams Flush node.
    /// </summary>
    internal class NetworkStreamsFlushNode : NetworkStreamsBaseNode
    {
        /// <summary>
        /// The Wait Condition terminal.
        /// </summary>
        public Terminal WaitConditionTerminal
        {
            // This is looked up by name like the base accessors. It exists only on the flush node.
            get { return GetTerminalByName(WaitConditionInTerminalName); }
        }

        /// <summary>
        /// Creates a new NetworkStreamsFlushNode.
        /// </summary>
        /// <param name="parentNode">The node's parent.</param>
        /// <param name="terminalInfo">Terminal information for the node.</param>
        /// <param name="networkStreamsElementAllocationModeDataType">Allocation mode datatype.</param>
        /// <param name="networkStreamsFlushAndWaitDataType">Flush and wait datatype.</param>
        /// <param name="dependencies">This node's dependencies.</param>
        public NetworkStreamsFlushNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor networkStreamsElementAllocationModeDataType, ValriTor networkStreamsFlushAndWaitDataType, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, networkStreamsElementAllocationModeDataType, networkStreamsFlushAndWaitDataType, dependencies)
        {
        }

        /// <summary>
        /// Constructor that allows you to copy a node over.
        /// </summary>
        /// <param name="parentNode">The node that should become the copied node's parent.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about the copy process, such as a dictionary linking the old and new terminals. This parameter is optional - if you don't need it, don't pass it in.</param>
        public NetworkStreamsFlushNode(Node parentNode, NetworkStreamsFlushNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Create a new instance of this type that's associated with the given parent node.
        /// </summary>
        /// <param name="newParentNode">The new parent node.</param>
        /// <param name="copyInfo">Information about the reparenting operation.</param>
        /// <returns></returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NetworkStreamsFlushNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Performs type inference on a node, if the node requires type inference.
        /// </summary>
        /// <param name="node">Node, that needs to perform type inference.</param>
        /// <param name="typePropagationAccessor">The type propagation accessor.</param>
        /// <param name="cancellationToken">The cancellation token.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            var flushNode = ((NetworkStreamsFlushNode)node);
            // The wait condition type always comes from the flush-and-wait type given at
            // construction, never from the wire.
            flushNode.WaitConditionTerminal.DataType = NetworkStreamsFlushAndWaitDataType;
            SemanticAnalysisTools.TestRequiredTerminalConnected(flushNode.RefInTerminal);
            SemanticAnalysisTools.PullInputType(flushNode.RefInTerminal);
            // A reference that is not an accepted write type is replaced with the generic write
            // reference, whose element parameter is Double. Flushing therefore always propagates a
            // write-capable reference.
            if (!NetworkStreamsRefnumDataType.IsNetworkStreamsAcceptedWriteDataType(flushNode.RefInTerminal.DataType))
            {
                flushNode.RefInTerminal.DataType = WriteNetworkStreamsGenericReferenceType;
            }
            // The output copies the input after any reset, so both ends carry the same reference
            // type.
            flushNode.RefOutTerminal.DataType = flushNode.RefInTerminal.DataType;
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Decomposes the node when it is being compiled.
        /// </summary>
        /// <param name="diagram">Diagram that will contain the primitives used to decompose this node.</param>
        /// <param name="terminalAssociator">The terminal associator.</param>
        /// <param name="targetInfo">Provides information about the compile target.</param>
        /// <param name="cancellationToken">Canellation token.</param>
        /// <returns>A task that represents the asynchronous operation.</returns>

        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var refInTermType = RefInTerminal.DataType;
            // The primitive gets the same flush-and-wait type that propagation assigned to the
            // wait condition, so the two agree.
            var flushStream = NetworkStreamsFlushStreamPrimitiveWrapper.Create(diagram, refInTermType, NetworkStreamsFlushAndWaitDataType);

            // Reference in and out both map to the primitive, so the reference continues through
            // the flush.
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.ReferenceInTerminalName, flushStream.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.ReferenceOutTerminalName, flushStream.RefOut);

            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.ErrorInTerminalName, flushStream.ErrIn);
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.ErrorOutTerminalName, flushStream.ErrOut);

            // Timeout is associated directly. No default constant is wired here, unlike the
            // timeout on the message send node.
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.TimeoutTerminalName, flushStream.Timeout);
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.TimedOutTerminalName, flushStream.TimedOut);

            // The wait condition maps straight to the primitive and already carries the
            // flush-and-wait type.
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.WaitConditionInTerminalName, flushStream.WaitCondition);

            return AsyncHelpers.CompletedTask;
        }
    }
}
