using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataComms.VI.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.DataComms.DataTypes;
using NationalInstruments.Restricted.DataComms.Resources;

namespace NationalInstruments.Restricted.DataComms.VI.Dfir
{
    /// <summary>
    /// The StreamDestroyEndpointNode.
    /// </summary>
    internal class StreamDestroyEndpointNode : StreamBaseNode
    {
        /// <summary> Constructor of the node with terminals</summary>
        public StreamDestroyEndpointNode(Node parentNode, NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IEnumerable<DfirDependency> dependencies)
            : base(parentNode, terminalInfo, dependencies)
        {
        }

        /// <summary> The node constructor used for node copying. Do not use this constructor directly. </summary>
        /// <remarks> This constructor must be implemented for DIR code. </remarks>
        /// <param name="parentNode">Owning diagram the node will be copied to.</param>
        /// <param name="nodeToCopy">Node object we are copying.</param>
        /// <param name="nodeCopyInfo">Collection of information about copied nodes.</param>
        public StreamDestroyEndpointNode(
            Node parentNode,
            StreamDestroyEndpointNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary> Derived classes need to implement this function to create copies of themselves. </summary>
        /// <remarks> This implementation must be provided by the node designer. </remarks>
        /// <param name="newParentNode">New node to copy into.</param>
        /// <param name="copyInfo">Node copy info which might be used for nodes created and used with in node implementation.</param>
        /// <returns>New copy of node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamDestroyEndpointNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Implement this API to have additional semantic analysis done in FOT. This will be called during
        /// semantic analysis when current diagram will be considered for build and all nodes will be completely propagated.
        /// </summary>
        /// <remarks> This implementation must be provided node designer after visually validating GOO code.</remarks>
        /// <param name="diagram">Diagram which is being analyzed </param>
        /// <param name="terminalAssociator">Decomposition terminal associator</param>
        /// <param name="targetInfo">The target info for an SM pov call or null.</param>
        /// <param name="cancellationToken">Cancellation Token</param>
        /// <returns>Task.IsCompleted should be true if this node doesn't do async I/O in decomposition.</returns>
        public override Task DecomposeAsync(
            Diagram diagram, 
            DecompositionTerminalAssociator terminalAssociator, 
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Destroying decomposes into one delete-endpoint step. There is no reference output to
            // forward.
            DeleteEndpointNode deleteEndpointNode = NationalInstruments.DataComms.VI.Dfir.DeleteEndpointNode.Create(diagram);

            // The delete step takes the propagated reference type, so a specialized reference
            // reaches it unchanged.
            deleteEndpointNode.RefIn.DataType = this.GetTerminalByName(StreamBaseNode.ReferenceInTermName).DataType;

            // Only the reference and error terminals are rebound; the delete step consumes the
            // reference.
            terminalAssociator.AssociateTerminalByIdentifier(StreamBaseNode.ReferenceInTermName, deleteEndpointNode.RefIn);
            // The delete step's error in and error out become this node's error chain, reported
            // under the destroy node's name.
            ScriptErrorSourceGenerationHelper(diagram, terminalAssociator, deleteEndpointNode.ErrorIn, deleteEndpointNode.ErrorOut, ContextHelp_resources.StreamDestroyEndpoint_Name);

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The reference input is required; a missing wire is reported during propagation.
            Terminal refInTerm = ((StreamDestroyEndpointNode)node).GetTerminalByName(StreamBaseNode.ReferenceInTermName);
            SemanticAnalysisTools.TestRequiredTerminalConnected(refInTerm);

            // This is a static polymorphic VI but pulling input types on endpoint nodes does not cause problems.
            SemanticAnalysisTools.PullInputType(refInTerm);

            var streamType = refInTerm.DataType;
            // A wired endpoint type is kept as it is. Anything not based on the endpoint interface
            // is replaced with the generic stream reference type.
            if (!StreamInterfaces.IsStreamEndpointBaseInterface(refInTerm.DataType))
            {
                streamType = StreamReferenceDataType;
            }

            // Assigned on both paths. When the input is already an endpoint type, this writes back
            // the same type.
            refInTerm.DataType = streamType;

            return AsyncHelpers.CompletedTask;
        }
    }
}
