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

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// DFIR plugin node for the Network Streams Destroy Endpoint node.
    /// </summary>
    internal class NetworkStreamsDestroyEndpointNode : NetworkStreamsBaseNode
    {
        /// <summary>
        /// Creates a new NetworkStreamsDestroyEndpointNode.
        /// </summary>
        /// <param name="parentNode">The node's parent.</param>
        /// <param name="terminalInfo">Terminal information for the node.</param>
        /// <param name="networkStreamsElementAllocationModeDataType">Allocation mode datatype.</param>
        /// <param name="networkStreamsFlushAndWaitDataType">Flush and wait datatype.</param>
        /// <param name="dependencies">This node's dependencies.</param>
        public NetworkStreamsDestroyEndpointNode(Node parentNode, PluginNodeTerminalInfo terminalInfo, ValriTor networkStreamsElementAllocationModeDataType, ValriTor networkStreamsFlushAndWaitDataType, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, networkStreamsElementAllocationModeDataType, networkStreamsFlushAndWaitDataType, dependencies)
        {
        }

        /// <summary>
        /// Constructor that allows you to copy a node over.
        /// </summary>
        /// <param name="parentNode">The node that should become the copied node's parent.</param>
        /// <param name="nodeToCopy">The node to copy.</param>
        /// <param name="nodeCopyInfo">Information about the copy process, such as a dictionary linking the old and new terminals. This parameter is optional - if you don't need it, don't pass it in.</param>
        public NetworkStreamsDestroyEndpointNode(Node parentNode, NetworkStreamsDestroyEndpointNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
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
            // This keeps the copy a destroy-endpoint node rather than the base type.
            return new NetworkStreamsDestroyEndpointNode(newParentNode, this, copyInfo);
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
            var networkStreamsDestroyEndpointNode = (NetworkStreamsDestroyEndpointNode)node;
            // A missing reference is reported, but the type is still settled below so
            // decomposition has one.
            SemanticAnalysisTools.TestRequiredTerminalConnected(networkStreamsDestroyEndpointNode.RefInTerminal);
            SemanticAnalysisTools.PullInputType(networkStreamsDestroyEndpointNode.RefInTerminal);
            // Any type that is not a network streams type is replaced with the plain network
            // streams reference, which is neither generic nor access-specific.
            if (!NetworkStreamsRefnumDataType.IsNetworkStreamsType(networkStreamsDestroyEndpointNode.RefInTerminal.DataType))
            {
                networkStreamsDestroyEndpointNode.RefInTerminal.DataType = NetworkStreamsReferenceType;
            }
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
            // The primitive is built from the propagated reference type, so propagation must run
            // before decomposition.
            var refInTermType = RefInTerminal.DataType;
            var destroyEndpoint = NetworkStreamsDestroyEndpointPrimitiveWrapper.Create(diagram, refInTermType);

            // Only reference in and the error pair are associated. The reference ends at this
            // node, and no reference output is mapped.
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.ReferenceInTerminalName, destroyEndpoint.RefIn);
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.ErrorInTerminalName, destroyEndpoint.ErrIn);
            terminalAssociator.AssociateTerminalByIdentifier(NetworkStreamsBaseNode.ErrorOutTerminalName, destroyEndpoint.ErrOut);
            
            return AsyncHelpers.CompletedTask;
        }
    }
}
